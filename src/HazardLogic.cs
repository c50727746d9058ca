using UnityEngine;

/// <summary>
/// Scrolls a hazard toward the player at the current road speed set by Spawner.
/// </summary>
public class HazardLogic : MonoBehaviour
{
    public Rigidbody RB;
    public Spawner Spawner;

    // Start is called before the first frame update
    void Start()
    {
        RB = GetComponent<Rigidbody>();
        Spawner = FindObjectOfType<Spawner>();
    }

    void FixedUpdate()
    {
        RB.velocity = Vector3.back * Spawner.SpeedCurrent;
    }
}
