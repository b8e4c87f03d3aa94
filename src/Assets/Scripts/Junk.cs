/*
 * Counts shot hits on a piece of junk, swapping in damage sprites for the first three hits and
 * destroying it on the fourth. Every hit scores one point, destroys the shot and re-enables
 * shooting.
 */
using UnityEngine;

public class Junk_script : MonoBehaviour
{
    public SpriteRenderer junkSprite;
    public Sprite JunkDamaged1;
    public Sprite JunkDamaged2;
    public Sprite JunkDamaged3;

    private int hits = 0;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Shot")
        {
            if (hits == 0)
            {
                junkSprite.sprite = JunkDamaged1;
            }
            if (hits == 1)
            {
                junkSprite.sprite = JunkDamaged2;
            }
            if (hits == 2)
            {
                junkSprite.sprite = JunkDamaged3;
            }
            hits += 1;
            // Example: hits go 0, 1, 2, 3 across four shots, and the fourth shot raises the count
            // to 4, which destroys the junk.
            if (hits == 4)
            {
                Destroy(gameObject);

            }
            Player_script.scoreValue += 1;

            Destroy(other.gameObject);
            Player_script.canShoot = true;
        }
    }
}
