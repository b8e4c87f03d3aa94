using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Lose_screen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only on the press frame, so R loads Main once.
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
