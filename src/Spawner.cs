using UnityEngine;

/// <summary>
/// Owns the road: the speed that hazards and stations scroll at, the flags the snacks set, and the
/// count of stations passed. The snack effects add shares of the starting speeds, so those are
/// kept from the inspector values.
/// </summary>
public class Spawner : MonoBehaviour
{
    public static Spawner Instance;
    public float SpeedCurrent;
    public float SpeedMax;
    public float StartingSpeedMax;
    public float SpeedPushing;
    public float StartingSpeedPushing;
    public float HazardCooldown;
    public bool IsParked;
    public bool HasHotDog;
    public bool HasBreakfastBurrito;
    public bool HasDinnerBurrito;
    public bool HasLongJim;
    public bool HasRockPops;
    public int GasStationsCompleted;
    public AudioSource DrivingSound;

    private void Awake()
    {
        Instance = this;
        StartingSpeedMax = SpeedMax;
        StartingSpeedPushing = SpeedPushing;
    }

    private void Update()
    {
        // A station sets the speed to 0 while parked; leaving unparks, and driving resumes here.
        if (!IsParked)
        {
            SpeedCurrent = RunnerController.Instance.IsPushing ? SpeedPushing : SpeedMax;
        }
    }
}
