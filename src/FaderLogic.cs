/*
 * Drives a fade Animator by trigger, setting the playback speed before each fade so a slow
 * fade-out doesn't slow later fades.
 */
using UnityEngine;

public class FaderLogic : MonoBehaviour
{
    public Animator Fade;

    public void FadeOut()
    {
        Fade.speed = 1f;
        Fade.SetTrigger("FadeOut");
    }

    public void FadeOutSlow() {
        // A speed of 0.2 plays the fade at one fifth of normal speed.
        Fade.speed = 0.2f;
        Fade.SetTrigger("FadeOut");
    }

    public void FadeIn()
    {
        Fade.speed = 1f;
        Fade.SetTrigger("FadeIn");
    }
}
