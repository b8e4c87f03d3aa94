/*
 * Moves a centipede segment sideways between minX and maxX, reversing when it reaches a bound or
 * touches a Junk-tagged collider. Each reversal drops the segment and mirrors its sprite. When a
 * shot hits it, it spawns junk in its place, adds 10 points and one defeat to Player_script's
 * shared counters, hides itself, destroys the shot and lets the player fire again.
 */
using UnityEngine;

public class Centipede_script : MonoBehaviour
{
    public string direction = "right";
    public float speed = 0.5f;
    public float maxX = 140;
    public float minX = 60;
    public GameObject Junk;
    public static bool moving = false;

    // Start is called before the first frame update
    void Start()
    {
        moving = true;
    }

    // Update is called once per frame
    void Update()
    {
        // The && pairs bind before ||, so this reverses either when moving right past maxX or when
        // moving left below minX.
        if (direction == "right" && transform.position.x >= maxX || direction == "left" && transform.position.x <= minX)
        {
            changeDirection();
        }

        // The static flag is shared by every segment and set to true in Start.
        if (moving)
        {
            if (direction == "right")
            {
                transform.Translate(new Vector3(speed, 0f, 0f));
            }
            else
            {
                transform.Translate(new Vector3(-speed, 0f, 0f));
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {

        if (collider.gameObject.tag == "Junk")
        {
            changeDirection();
        }
        if (collider.gameObject.tag == "Shot")
        {
            Instantiate(Junk, transform.position, transform.rotation);
            Player_script.numberDefeated += 1;
            Player_script.scoreValue += 10;
            // The segment is deactivated rather than destroyed.
            this.gameObject.SetActive(false);
            Destroy(collider.gameObject);
            Player_script.canShoot = true;
        }
    }


    void changeDirection()
    {
        if (direction == "right")
        {
            direction = "left";
        }
        else
        {
            direction = "right";
        }
        // The drop of 25 units happens on every reversal, including reversals caused by junk.
        transform.Translate(new Vector3(0f, -25f, 0f));
        Vector2 temp = transform.localScale;
        temp.x *= -1;
        transform.localScale = temp;
    }

    public void kill()
    {
        Destroy(gameObject);
    }
}
