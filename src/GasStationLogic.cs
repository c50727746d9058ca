/*
 * Handles a gas station stop. In Start, it draws two different upgrades out of the shared pool.
 * When the player enters the trigger, it halts the spawner, pauses a playing radio, shows the
 * station canvas and starts the current conversation. Refuel then fills the tank and offers both
 * snacks. Choosing a snack applies its effects, records it for the player and returns the other
 * one to the pool.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GasStationLogic : MonoBehaviour
{
    /// <summary>
    /// Start replaces these Inspector values with FindObjectOfType lookups, so the scene needs an
    /// instance of each type.
    /// </summary>
    public UIManager UI;
    public UpgradeLogic Upgrade;
    public RunnerController Player;
    public Spawner Spawner;
    public AudioManager Audio;
    public Upgrade Snack1;
    public Upgrade Snack2;
    public RadioLogic Radio;


    // Start is called before the first frame update
    void Start()
    {
        Player = FindObjectOfType<RunnerController>();
        Audio = FindObjectOfType<AudioManager>();
        UI = FindObjectOfType<UIManager>();
        Spawner = FindObjectOfType<Spawner>();
        Upgrade = FindObjectOfType<UpgradeLogic>();
        Radio = FindObjectOfType<RadioLogic>();

        // The first pick is removed before the second draw, which keeps the two snacks different.
        // The pool needs at least two entries.
        int pick1 = Random.Range(0, Upgrade.UpgradePool.Count);
        Snack1 = Upgrade.UpgradePool[pick1];
        Upgrade.UpgradePool.RemoveAt(pick1);

        int pick2 = Random.Range(0, Upgrade.UpgradePool.Count);
        Snack2 = Upgrade.UpgradePool[pick2];
        Upgrade.UpgradePool.RemoveAt(pick2);

        // Resets the snack buttons and markers that a choice at an earlier station left disabled
        // or shown.
        UI.Snack1Button.interactable = true;
        UI.Snack2Button.interactable = true;
        UI.Snack1X.gameObject.SetActive(false);
        UI.Snack2X.gameObject.SetActive(false);
        UI.Snack1Check.gameObject.SetActive(false);
        UI.Snack2Check.gameObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            VisitGasStation();
        }
    }

    private void VisitGasStation()
    {
        Cursor.visible = true;
        // Putting the radio on hold records that it was playing before the stop.
        if (Radio.IsRadioOn)
        {
            Radio.Radio.Pause();
            Radio.IsRadioOnHold = true;
        }
        Audio.PlayDoorJingle();
        UI.PanelSnack.SetActive(false);
        UI.PanelLeave.SetActive(false);
        UI.CanvasUI.SetActive(false);
        UI.CanvasGasStation.SetActive(true);
        // A speed of zero stops the station and the hazards, which set their velocity from
        // SpeedCurrent on every physics step.
        Spawner.SpeedCurrent = 0;
        Spawner.IsParked = true;
        // Fuel is shown in hundreds with no decimals, so 2430 becomes 24.
        UI.GasCurrent.text = (Player.CurrentFuel / 100f).ToString("f0");
        UI.GasMax.text = (Player.MaxFuel / 100f).ToString("f0");
        DialogueManager.StartConversation(DialogueManager.instance.Conversations[DialogueManager.instance.CurrentConvoNumber]);
    }

    public void Refuel()
    {
        Player.Refuel();
        UI.GasCurrent.text = (Player.CurrentFuel / 100f).ToString("f0");
        // The snack panel is filled and shown only after refuelling.
        UI.Snack1Name.text = Snack1.Name;
        UI.Snack1Rules.text = Snack1.Rules;
        UI.Snack2Name.text = Snack2.Name;
        UI.Snack2Rules.text = Snack2.Rules;
        UI.PanelSnack.SetActive(true);
    }

    public void ChooseSnack1()
    {
        foreach (Effect e in Snack1.Effects)
        {
            e.Resolve();
        }
        Upgrade.PlayerUpgrades.Add(Snack1);
        // Returning the unchosen snack means the pool loses one entry per completed stop: a pool
        // of 5 drops to 3 in Start and goes back to 4 here.
        Upgrade.UpgradePool.Add(Snack2);
        UI.Snack1Button.interactable = false;
        UI.Snack2Button.interactable = false;
        UI.Snack2X.gameObject.SetActive(true);
        UI.Snack1Check.gameObject.SetActive(true);
        UI.PanelLeave.SetActive(true);
    }

    public void ChooseSnack2()
    {
        foreach (Effect e in Snack2.Effects)
        {
            e.Resolve();
        }
        Upgrade.PlayerUpgrades.Add(Snack2);
        Upgrade.UpgradePool.Add(Snack1);
        UI.Snack1Button.interactable = false;
        UI.Snack2Button.interactable = false;
        UI.Snack1X.gameObject.SetActive(true);
        UI.Snack2Check.gameObject.SetActive(true);
        UI.PanelLeave.SetActive(true);
    }
}
