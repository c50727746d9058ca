using UnityEngine;

/// <summary>
/// Moves the station toward the player at the road speed. With speed 0 while parked, it stays
/// still.
/// </summary>
public class GasStationMover : MonoBehaviour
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
