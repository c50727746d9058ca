/*
 * Defines snack upgrades as assets. An Upgrade holds the display name, rules text, art and a list
 * of Effect assets. Each Effect subclass's Resolve changes values on the Spawner or
 * RunnerController singletons, or sets a flag on Spawner. Most speed bonuses are fractions of the
 * starting values, so repeat picks add linearly.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class Effect : ScriptableObject
{
    /// <summary>
    /// Does nothing by default; subclasses override it to apply their change.
    /// </summary>
    public virtual void Resolve()
    {
    }
}

[CreateAssetMenu]
public class Upgrade : ScriptableObject
{
    public string Name;

    [TextArea]
    public string Rules;

    public Sprite Art;

    public List<Effect> Effects = new();
}

[CreateAssetMenu]
public class BigGuzzler : Effect
{
    public override void Resolve()
    {
        // With StartingSpeedMax at 100, two picks add 30 each, raising SpeedMax by 60, while
        // FuelLossScaler grows 0.2 per pick.
        Spawner.Instance.SpeedMax += Spawner.Instance.StartingSpeedMax * 0.3f;
        Spawner.Instance.SpeedPushing += Spawner.Instance.StartingSpeedPushing * 0.3f;
        RunnerController.Instance.FuelLossScaler += 0.2f;
    }
}

[CreateAssetMenu]
public class BreakfastBurrito : Effect
{
    public override void Resolve()
    {
        Spawner.Instance.HasBreakfastBurrito = true;
    }
}

[CreateAssetMenu]
public class CrabCrackers : Effect
{
    public override void Resolve()
    {
        // This effect compounds: two picks make strafe speed four times its base.
        RunnerController.Instance.StrafeSpeedBase *= 2;
        // Toggling twice runs the pushing toggle logic but leaves the pushing state as it was.
        RunnerController.Instance.TogglePushing();
        RunnerController.Instance.TogglePushing();
    }
}

[CreateAssetMenu]
public class DinnerBurrito : Effect
{
    public override void Resolve()
    {
        Spawner.Instance.HasDinnerBurrito = true;
    }
}

[CreateAssetMenu]
public class EnergyDrink : Effect
{
    public override void Resolve()
    {
        Spawner.Instance.SpeedMax += Spawner.Instance.StartingSpeedMax * 0.3f;
        Spawner.Instance.SpeedPushing += Spawner.Instance.StartingSpeedPushing * 0.3f;
        // MaxFuel shrinks by a fifth per pick, for example 100 to 80 and then 64, before Refuel is
        // called.
        RunnerController.Instance.MaxFuel *= 0.8f;
        RunnerController.Instance.Refuel();
    }
}

[CreateAssetMenu]
public class HotDog : Effect
{
    public override void Resolve()
    {
        Spawner.Instance.SpeedMax += Spawner.Instance.StartingSpeedMax * 0.1f;
        Spawner.Instance.SpeedPushing += Spawner.Instance.StartingSpeedPushing * 0.1f;
        Spawner.Instance.HasHotDog = true;
    }
}

[CreateAssetMenu]
public class LongJim : Effect
{
    public override void Resolve()
    {
        Spawner.Instance.HasLongJim = true;
    }
}

[CreateAssetMenu]
public class PushPop : Effect
{
    public override void Resolve()
    {
        // Adds the whole starting push speed, a 100% bonus per pick.
        Spawner.Instance.SpeedPushing += Spawner.Instance.StartingSpeedPushing;
    }
}

[CreateAssetMenu]
public class RockPops : Effect
{
    public override void Resolve()
    {
        Spawner.Instance.HasRockPops = true;
    }
}

[CreateAssetMenu]
public class ScratchTicket : Effect
{
    public override void Resolve()
    {
        Spawner.Instance.SpeedMax += Spawner.Instance.StartingSpeedMax * 0.2f;
        Spawner.Instance.SpeedPushing += Spawner.Instance.StartingSpeedPushing * 0.2f;
        RunnerController.Instance.HazardFuelLoss += 400;
    }
}

[CreateAssetMenu]
public class Water : Effect
{
    public override void Resolve()
    {
        // Each pick adds half a second to the hazard cooldown.
        Spawner.Instance.HazardCooldown += 0.5f;
    }
}
