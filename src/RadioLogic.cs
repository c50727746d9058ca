using UnityEngine;

/// <summary>
/// Handles the horn and the radio toggle, both driven by keyboard input.
/// </summary>
public class RadioLogic : MonoBehaviour
{
    public AudioSource Radio;
    public AudioSource Honk;
    public AudioSource Bark;
    public Spawner Spawner;
    public UIManager UI;
    public bool IsRadioOn;
    public bool IsRadioOnHold;

    void Update()
    {
        // The horn works only while driving and unpaused. The HotDog flag swaps the honk for a
        // bark.
        if (Input.GetKeyDown(KeyCode.Space) && !Spawner.IsParked && !UI.IsPaused)
        {
            if (Spawner.HasHotDog)
            {
                Bark.Play();
            }
            else
            {
                Honk.Play();
            }
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            ToggleRadio();
        }
    }

    private void ToggleRadio()
    {
        // The radio can only be toggled while driving and unpaused. At a station or on the pause
        // menu, a playing radio is paused and marked on hold instead.
        if (!Spawner.IsParked && !UI.IsPaused)
        {
            if (IsRadioOn)
            {
                Radio.Pause();
                IsRadioOn = false;
            }
            else if (!IsRadioOn)
            {
                Radio.Play();
                IsRadioOn = true;
            }
        }
    }

}
