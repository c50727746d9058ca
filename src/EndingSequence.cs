/*
 * Runs the ending when the scene loads: it fades in, starts a slow fade-out at 17 seconds and
 * loads the main menu at 27 seconds.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class EndingSequence : MonoBehaviour
{
    public FaderLogic Fader;

    private void Awake()
    {
        Cursor.lockState = CursorLockMode.Confined;
        Fader.FadeIn();
        // Invoke finds these methods by their name strings, so renaming either method breaks its
        // step.
        Invoke("FadeOut", 17f);
        Invoke("MainMenu", 27f);
        Cursor.visible = false;
    }

    public void FadeOut()
    {
        Fader.FadeOutSlow();
    }

    public void MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
