/*
 * Moves the player with raw mouse axes inside fixed limits and fires one shot at a time, using the
 * static canShoot flag that shots, junk and centipede segments set back to true. It resets the
 * shared static score and counters when it starts, shows the score each frame, and loads "Win
 * screen" after 12 defeats. Each Centipede-tagged contact costs a life, and the lose screen loads
 * at zero lives.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player_script : MonoBehaviour
{
    public int leftLimit = 60;
    public int rightLimit = 140;
    public int upLimit = 60;
    public int downLimit = 140;
    public Transform ammo;
    public Transform obstacle;
    public Transform enemy;
    public GameObject Shot;
    public Text score;
    public Text livesText;
    private int lives = 3;
    public static bool playing = false;
    public static bool canShoot = true;
    public int nbObstacles = 10;
    public static int scoreValue = 0;
    public static int numberDefeated = 0; 

    // Start is called before the first frame update
    void Start()
    {
        // Static fields keep their values across scene loads, so they are reset here each time
        // Main starts.
        playing = true;
        numberDefeated = 0;
        canShoot = true;
        scoreValue = 0;
        score.text = scoreValue.ToString();
        SetLivesText();
    }

    // Update is called once per frame
    void Update()
    {
        score.text = scoreValue.ToString();
        // This check runs before the playing check.
        if (numberDefeated >= 12)
        {
             SceneManager.LoadScene("Win screen");
        }
        if (playing)
        {
            bool canHorizontalMove = true;
            bool canVerticalMove = true;
            // Each axis is blocked only in the direction that pushes past a limit, so the player
            // can still move back inside. upLimit bounds y from below and downLimit bounds y from
            // above.
            if ((Input.GetAxisRaw("Mouse X") < 0f) && (transform.position.x <= leftLimit)) {
                canHorizontalMove = false;
            }
            if ((Input.GetAxisRaw("Mouse X") > 0f) && (transform.position.x >= rightLimit))
            {
                canHorizontalMove = false;
            }

            if ((Input.GetAxisRaw("Mouse Y") < 0f) && (transform.position.y <= upLimit))
            {
                canVerticalMove = false;
            }
            if ((Input.GetAxisRaw("Mouse Y") > 0f) && (transform.position.y >= downLimit))
            {
                canVerticalMove = false;
            }

            if (canHorizontalMove)
            {
                // The raw mouse delta is applied directly as a translation in units.
                transform.Translate(new Vector3(Input.GetAxisRaw("Mouse X"), 0f, 0f));
            }

            if (canVerticalMove)
            {
                transform.Translate(new Vector3(0f, Input.GetAxisRaw("Mouse Y"), 0f));
            }
            if (Input.GetButton("Fire1") && canShoot)
            {
                // No further shot can be fired until something sets canShoot back to true.
                canShoot = false;
                Instantiate(Shot, ammo.position, ammo.rotation);
            }
            
        }
    }

    void SetLivesText()
    {
        livesText.text = "Lives: " + lives.ToString();
        // At zero lives the lose screen is loaded and the player is deactivated.
        if (lives <= 0)
        {
            SceneManager.LoadScene("Lose screen");

            gameObject.SetActive(false);

        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Centipede")
        {
            lives -= 1;
            SetLivesText();
        }

    }
}
