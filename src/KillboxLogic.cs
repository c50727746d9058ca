/*
 * Destroys any object that enters its trigger collider, whatever its tag.
 */
using UnityEngine;

public class KillboxLogic : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        Destroy(other.gameObject);
    }
}
