using UnityEngine;
using UnityEngine.SceneManagement;
public class Win_screen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // R restarts Main, whose Player.Start resets the score and defeat count.
        if (Input.GetKeyDown("r"))
        {
            SceneManager.LoadScene("Main");
        }

        if (Input.GetKey("escape"))
        {
            Application.Quit();
        }
    }
}
