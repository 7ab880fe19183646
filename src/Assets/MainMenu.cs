/*
 * Handles the main menu buttons: it toggles the menu, choice and controls panels, loads game
 * scenes by path, or quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject Menu;
    public GameObject Choice;
    public GameObject Controls;


    // Start is called before the first frame update
    void Start()
    {
        // Fixes the window size while keeping the current full-screen state.
        Screen.SetResolution(1113, 606, Screen.fullScreen);
    }

    public void ToChoice()
    {
        Menu.SetActive(false);
        Choice.SetActive(true);
    }

    public void ToMennu()
    {
        Menu.SetActive(true);
        Choice.SetActive(false);
        Controls.SetActive(false);
    }

    public void ToControls()
    {
        // Shown on top of the current panel; ToMennu hides it again.
        Controls.SetActive(true);
    }

    public void ToHorror()
    {
        SceneManager.LoadScene("Scenes/Horror");
    }

    public void ToGame()
    {
        SceneManager.LoadScene("Scenes/Level");
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
