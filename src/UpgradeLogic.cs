using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The snacks still on offer, which stations draw from and return the one not taken to, and the
/// ones the player has taken.
/// </summary>
public class UpgradeLogic : MonoBehaviour
{
    public List<Upgrade> UpgradePool = new();
    public List<Upgrade> PlayerUpgrades = new();
}
