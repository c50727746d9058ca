/*
 * Plays a timed splash sequence by scheduling calls with Invoke: it shows the keyboard-and-mouse
 * panel at 5 seconds and the content warning at 10, and loads the main menu at 17.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreenLogic : MonoBehaviour
{
    public FaderLogic Fade;
    public GameObject KeyboardMouse;
    public GameObject ContentWarning;

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;

        FadeIn();
        // Invoke finds methods by their name string, so renaming any scheduled method silently
        // breaks the schedule.
        Invoke("FadeOut", 3);

        Invoke("FadeIn", 5);
        Invoke("ShowKeyboardMouse", 5);
        Invoke("FadeOut", 8);

        Invoke("FadeIn", 10);
        Invoke("ShowContentWarning", 10);
        Invoke("FadeOut", 15);

        Invoke("StartGame", 17);
    }

    void Update()
    {
        // Any held key skips the rest of the schedule.
        if (Input.anyKey)
        {
            StartGame();
        }
    }

    public void FadeOut()
    {
        Fade.FadeOut();
    }

    public void FadeIn()
    {
        Fade.FadeIn();
    }

    public void StartGame()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void ShowContentWarning()
    {
        ContentWarning.SetActive(true);
    }

    public void ShowKeyboardMouse()
    {
        KeyboardMouse.SetActive(true);
    }
}
