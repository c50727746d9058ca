/*
 * Sets a random Offset float from 0 to 1 on the star's Animator once at start.
 */
using UnityEngine;

public class StarLogic : MonoBehaviour
{
    void Start()
    {
        GetComponent<Animator>().SetFloat("Offset", Random.Range(0.0f, 1.0f));
    }
}
