/*
 * Wraps three audio sources assigned in the Inspector, with public methods that start them so UI
 * events and other scripts can play them.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource ButtonHover;
    public AudioSource ButtonClick;
    public AudioSource DoorJingle;

    public void PlayButtonHover()
    {
        ButtonHover.Play();
    }

    public void PlayButtonClick()
    {
        ButtonClick.Play();
    }

    public void PlayDoorJingle()
    {
        DoorJingle.Play();
    }
}
