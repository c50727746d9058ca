using UnityEngine;

/// <summary>
/// The player's car: its fuel, kept in hundredths so 4500 shows as 45, and whether it is being
/// pushed.
/// </summary>
public class RunnerController : MonoBehaviour
{
    public static RunnerController Instance;
    public float CurrentFuel;
    public float MaxFuel;
    public float FuelLossScaler;
    public float HazardFuelLoss;
    public float StrafeSpeedBase;
    public bool IsPushing;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        // Pushing is a way of driving, so P does nothing while parked at a station.
        if (Input.GetKeyDown(KeyCode.P) && !Spawner.Instance.IsParked)
        {
            TogglePushing();
        }
    }

    public void Refuel()
    {
        CurrentFuel = MaxFuel;
    }

    public void TogglePushing()
    {
        IsPushing = !IsPushing;
    }
}
