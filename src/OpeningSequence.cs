/*
 * Drives the main menu and the opening cutscene. Start fades in from black, and the menu buttons
 * play sounds and toggle the credits, quit and how-to-play panels. StartOpeningSequence fades the
 * menu out and schedules several steps by method name: the argument audio, sixteen captions shown
 * one after another, the engine start, a fade to black and loading the game scene. Once the
 * argument audio has begun, pressing Escape loads the game scene straight away.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpeningSequence : MonoBehaviour
{
    /// <summary>
    /// These are times in seconds after StartOpeningSequence is called. The argument audio and the
    /// first caption both start at 1 second.
    /// </summary>
    public float Timestamp_ArgumentStart = 1;
    public float Timestamp_A1 = 1;
    public float Timestamp_A2 = 3.631f;
    public float Timestamp_A3 = 4.571f;
    public float Timestamp_A4 = 6.199f;
    public float Timestamp_A5 = 7.515f;
    public float Timestamp_A6 = 9.708f;
    public float Timestamp_A7 = 10.836f;
    public float Timestamp_A8 = 15.785f;
    public float Timestamp_A9 = 18.854f;
    public float Timestamp_A10 = 20.17f;
    public float Timestamp_A11 = 21.611f;
    public float Timestamp_A12 = 23.929f;
    public float Timestamp_A13 = 28.002f;
    public float Timestamp_A14 = 30.194f;
    public float Timestamp_A15 = 34.796f;
    public float Timestamp_A16 = 44.103f;
    /// <summary>
    /// The engine starts at 48 seconds, the fade to black at 54 and the game scene loads at 56.
    /// </summary>
    public float Timestamp_CarStart = 48;
    public float Timestamp_LoadGameScene = 56;
    public AudioSource Hover;
    public AudioSource Click;
    public AudioSource Argument;
    public AudioSource CarStart;
    public GameObject ArgumentPanel1;
    public GameObject ArgumentPanel2;
    public GameObject ArgumentPanel3;
    public GameObject ArgumentPanel4;
    public GameObject ArgumentPanel5;
    public GameObject ArgumentPanel6;
    public GameObject ArgumentPanel7;
    public GameObject ArgumentPanel8;
    public GameObject ArgumentPanel9;
    public GameObject ArgumentPanel10;
    public GameObject ArgumentPanel11;
    public GameObject ArgumentPanel12;
    public GameObject ArgumentPanel13;
    public GameObject ArgumentPanel14;
    public GameObject ArgumentPanel15;
    public GameObject ArgumentPanel16;
    public Animator Fader;
    public Animator Driver;
    public FaderLogic BlackoutFader;
    public GameObject PanelCredits;
    public GameObject PanelConfirmQuit;
    public GameObject PanelHowToPlay;
    /// <summary>
    /// Set when the argument audio starts, and read by the Escape skip so that pressing Escape on
    /// the plain menu does nothing.
    /// </summary>
    public bool HasArgumentStarted = false;

    void Start()
    {
        Cursor.lockState = CursorLockMode.Confined;
        BlackoutFader.FadeIn();
        Cursor.visible = true ;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && HasArgumentStarted)
        {
            LoadGameScene();
        }
    }

    public void PlayButtonHover()
    {
        Hover.Play();
    }

    public void PlayCarStart()
    {
        CarStart.Play();
    }

    public void PlayArgument()
    {
        Argument.Play();
        HasArgumentStarted = true;
        // Hides the cursor for the cutscene after Start showed it for the menu.
        Cursor.visible = false;
    }

    public void FadeOut()
    {
        BlackoutFader.FadeOut();
    }

    public void StartEngine()
    {
        PlayCarStart();
        // The last caption is hidden here, because no later caption call hides it.
        ArgumentPanel16.SetActive(false);
        Driver.SetTrigger("MenuDrive");
    }

    public void PlayButtonClick()
    {
        Click.Play();
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void LoadGameScene()
    {
        HasArgumentStarted = false;
        SceneManager.LoadScene("SampleScene");
    }

    public void StartOpeningSequence()
    {
        // Invoke finds each target by name, so renaming any of these methods breaks its step.
        Fader.SetTrigger("FadeOut");
        Invoke("PlayArgument", Timestamp_ArgumentStart);
        Invoke("ShowCaption1", Timestamp_A1);
        Invoke("ShowCaption2", Timestamp_A2);
        Invoke("ShowCaption3", Timestamp_A3);
        Invoke("ShowCaption4", Timestamp_A4);
        Invoke("ShowCaption5", Timestamp_A5);
        Invoke("ShowCaption6", Timestamp_A6);
        Invoke("ShowCaption7", Timestamp_A7);
        Invoke("ShowCaption8", Timestamp_A8);
        Invoke("ShowCaption9", Timestamp_A9);
        Invoke("ShowCaption10", Timestamp_A10);
        Invoke("ShowCaption11", Timestamp_A11);
        Invoke("ShowCaption12", Timestamp_A12);
        Invoke("ShowCaption13", Timestamp_A13);
        Invoke("ShowCaption14", Timestamp_A14);
        Invoke("ShowCaption15", Timestamp_A15);
        Invoke("ShowCaption16", Timestamp_A16);
        Invoke("StartEngine", Timestamp_CarStart);
        // Starts the fade two seconds before the scene load, so 56 - 2 gives 54 seconds.
        Invoke("FadeOut", Timestamp_LoadGameScene - 2);
        Invoke("LoadGameScene", Timestamp_LoadGameScene);
    }

    public void ToggleCredits()
    {
        // Toggling from activeInHierarchy means a panel whose parent is inactive reads as hidden
        // and gets switched on.
        PanelCredits.SetActive(!PanelCredits.activeInHierarchy);
    }

    public void ToggleConfirmQuit()
    {
        PanelConfirmQuit.SetActive(!PanelConfirmQuit.activeInHierarchy);
    }

    public void ToggleHowToPlay()
    {
        PanelHowToPlay.SetActive(!PanelHowToPlay.activeInHierarchy);
    }

    public void ShowCaption1()
    {
        // The captions form a chain in which each later ShowCaption hides the one before, so if
        // they run in order, only one panel is visible at a time.
        ArgumentPanel1.SetActive(true);
    }

    public void ShowCaption2()
    {
        ArgumentPanel1.SetActive(false);
        ArgumentPanel2.SetActive(true);
    }

    public void ShowCaption3()
    {
        ArgumentPanel2.SetActive(false);
        ArgumentPanel3.SetActive(true);
    }

    public void ShowCaption4()
    {
        ArgumentPanel3.SetActive(false);
        ArgumentPanel4.SetActive(true);
    }

    public void ShowCaption5()
    {
        ArgumentPanel4.SetActive(false);
        ArgumentPanel5.SetActive(true);
    }

    public void ShowCaption6()
    {
        ArgumentPanel5.SetActive(false);
        ArgumentPanel6.SetActive(true);
    }

    public void ShowCaption7()
    {
        ArgumentPanel6.SetActive(false);
        ArgumentPanel7.SetActive(true);
    }

    public void ShowCaption8()
    {
        ArgumentPanel7.SetActive(false);
        ArgumentPanel8.SetActive(true);
    }

    public void ShowCaption9()
    {
        ArgumentPanel8.SetActive(false);
        ArgumentPanel9.SetActive(true);
    }

    public void ShowCaption10()
    {
        ArgumentPanel9.SetActive(false);
        ArgumentPanel10.SetActive(true);
    }

    public void ShowCaption11()
    {
        ArgumentPanel10.SetActive(false);
        ArgumentPanel11.SetActive(true);
    }

    public void ShowCaption12()
    {
        ArgumentPanel11.SetActive(false);
        ArgumentPanel12.SetActive(true);
    }

    public void ShowCaption13()
    {
        ArgumentPanel12.SetActive(false);
        ArgumentPanel13.SetActive(true);
    }

    public void ShowCaption14()
    {
        ArgumentPanel13.SetActive(false);
        ArgumentPanel14.SetActive(true);
    }

    public void ShowCaption15()
    {
        ArgumentPanel14.SetActive(false);
        ArgumentPanel15.SetActive(true);
    }

    public void ShowCaption16()
    {
        ArgumentPanel15.SetActive(false);
        ArgumentPanel16.SetActive(true);
    }

}
