using UnityEngine;
using UnityEngine.SceneManagement;

public class ToMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Pressing Cancel in this scene goes back to the main menu.
        if(Input.GetButtonDown("Cancel"))
        {
            SceneManager.LoadScene("Scenes/MainMenu");
        }
    }
}
