/*
 * Drives the in-run HUD, the gas station canvas, the tutorial prompts and the pause menu. Start
 * looks up several UI objects by name and hides the gas station canvas. Update toggles pause on
 * Escape and hides each tutorial prompt when its key is pressed. FixedUpdate grows the distance
 * counter from the spawner's current speed. Pausing and leaving a gas station share the radio's
 * on-hold flag, so a radio held by pausing is resumed by whichever of them runs first.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public Spawner Spawner;
    public RunnerController Player;

    public AudioSource PauseAmbience;

    public TextMeshProUGUI DistanceDisplay;
    public TextMeshProUGUI MPHDisplay;

    public GameObject CanvasGasStation;
    public GameObject CanvasUI;

    public TextMeshProUGUI GasCurrent;
    public TextMeshProUGUI GasMax;

    public GameObject PanelRefuel;
    public GameObject PanelSnack;
    public GameObject PanelLeave;

    public float DistanceFromDean;
    public float DistanceTimer;

    public Button Snack1Button;
    public TextMeshProUGUI Snack1Name;
    public TextMeshProUGUI Snack1Rules;
    public Image Snack1Check;
    public Image Snack1X;

    public Button Snack2Button;
    public TextMeshProUGUI Snack2Name;
    public TextMeshProUGUI Snack2Rules;
    public Image Snack2Check;
    public Image Snack2X;

    public GasStationLogic GSL;

    public FaderLogic Fade;

    public RadioLogic Radio;

    public GameObject ConfirmPanelQuit;
    public GameObject ConfirmPanelMenu;
    public GameObject PausePanel;
    public bool IsPaused;

    public GameObject TutorialPause;
    public GameObject TutorialDrive;
    public GameObject TutorialPush;
    public GameObject TutorialRadio;
    public GameObject TutorialHonk;

    private void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;

        // These lookups overwrite any Inspector values, and GameObject.Find only returns active
        // objects, so each named object must be active when the scene starts.
        CanvasGasStation = GameObject.Find("CanvasGasStation");
        CanvasUI = GameObject.Find("CanvasUI");

        GasCurrent = GameObject.Find("gasdisplaycurrent").GetComponent<TextMeshProUGUI>();
        GasMax = GameObject.Find("gasdisplaymax").GetComponent<TextMeshProUGUI>();

        PanelRefuel = GameObject.Find("PanelRefillGas");
        PanelSnack = GameObject.Find("PanelChooseSnack");
        PanelLeave = GameObject.Find("PanelLeave");

        Radio = FindObjectOfType<RadioLogic>();

        // The canvas is hidden only after its panels are found, since inactive children could no
        // longer be found by name.
        CanvasGasStation.SetActive(false);
        Fade.FadeIn();

        Cursor.visible = false;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && Spawner.IsParked == false)
        {
            TogglePause();
        }

        // Escape that pauses sets IsPaused first and skips this block, so TutorialPause hides only
        // when Escape closes the pause menu or is pressed while parked.
        if (!IsPaused)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                TutorialPause.SetActive(false);
            }

            if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.D))
            {
                TutorialDrive.SetActive(false);
            }

            if (Input.GetKeyDown(KeyCode.P))
            {
                TutorialPush.SetActive(false);
            }

            if (Input.GetKeyDown(KeyCode.R))
            {
                TutorialRadio.SetActive(false);
            }

            if (Input.GetKeyDown(KeyCode.Space))
            {
                TutorialHonk.SetActive(false);
            }
        }
    }

    private void FixedUpdate()
    {
        // At speed 60 each fixed step adds 60 / 2160 ≈ 0.028, about 1.39 per second at Unity's
        // default 50 fixed steps. FixedUpdate stops while Time.timeScale is 0, so the distance is
        // frozen during pause.
        DistanceFromDean += Spawner.SpeedCurrent / 2160;
        DistanceDisplay.text = DistanceFromDean.ToString("f1");
        MPHDisplay.text = Spawner.SpeedCurrent.ToString("f0");
    }

    public void AddDistance()
    {
        // Adds one frame's time, so calling it every frame makes DistanceTimer a running count of
        // seconds.
        DistanceTimer += Time.deltaTime;
    }

    public void LeaveGasStation()
    {
        Cursor.visible = false;

        if (Radio.IsRadioOnHold == true)
        {
            Radio.Radio.Play();
            Radio.IsRadioOnHold = false;
        }

        CanvasUI.SetActive(true);
        PanelLeave.SetActive(false);
        CanvasGasStation.SetActive(false);

        Spawner.IsParked = false;
        if (Player.IsPushing == true)
        {
            // Pushing is switched off on leaving, so the run always resumes in the normal driving
            // state.
            Player.TogglePushing();
        }

        Spawner.GasStationsCompleted += 1;
    }

    public void Refuel()
    {
        // GSL is set only here among these methods, so ChooseSnack1 and ChooseSnack2 act on
        // whichever station Refuel last found.
        GSL = GameObject.Find("Gas Station(Clone)").GetComponentInChildren<GasStationLogic>();
        GSL.Refuel();
    }

    public void ChooseSnack1()
    {
        GSL.ChooseSnack1();
    }

    public void ChooseSnack2()
    {
        GSL.ChooseSnack2();
    }

    public void ToggleConfirmQuit()
    {
        ConfirmPanelQuit.SetActive(!ConfirmPanelQuit.activeInHierarchy);
    }

    public void ToggleConfirmMenu()
    {
        ConfirmPanelMenu.SetActive(!ConfirmPanelMenu.activeInHierarchy);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void MainMenu()
    {
        // Unpausing first restores Time.timeScale to 1, which otherwise carries over into the
        // loaded menu scene.
        if (IsPaused == true)
        {
            TogglePause();
        }

        SceneManager.LoadScene("MainMenu");
    }

    public void TogglePause()
    {
        ConfirmPanelMenu.SetActive(false);
        ConfirmPanelQuit.SetActive(false);

        if (IsPaused == true)
        {
            // The panel is flipped from its current state rather than set, so it must already
            // match IsPaused.
            PausePanel.SetActive(!PausePanel.activeInHierarchy);
            Spawner.DrivingSound.Play();
            PauseAmbience.Stop();

            if (Radio.IsRadioOnHold == true)
            {
                Radio.Radio.Play();
                Radio.IsRadioOnHold = false;
            }

            Cursor.visible = false;
            Time.timeScale = 1;
            IsPaused = false;
        }
        else
        {
            PausePanel.SetActive(!PausePanel.activeInHierarchy);
            Spawner.DrivingSound.Pause();
            PauseAmbience.Play();

            // The on-hold flag is set only if the radio was playing, so resuming never starts a
            // radio that was off.
            if (Radio.IsRadioOn == true)
            {
                Radio.Radio.Pause();
                Radio.IsRadioOnHold = true;
            }

            Cursor.visible = true;
            Time.timeScale = 0;
            IsPaused = true;
        }
    }
}
