using UnityEngine;

public class Shot : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(0f, speed, 0f));
        // Once past y 700 the shot counts as gone and the player may fire again.
        if (transform.position.y > 700)
        {
            Player_script.canShoot = true;
            Destroy(this);
        }
    }
}
