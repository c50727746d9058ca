/*
 * Checks rules the jobs depend on, where a break would leave the game running but wrong. These
 * are: caption order and when Escape may skip, pausing that freezes the road and is refused while
 * parked, a radio that keeps the state the player chose, conversations that advance and repeat the
 * last one, snacks that move between pool and player, and boosts that add up from starting values.
 * It reuses JobTests.Play and Visit, and strips time stamps where only order matters.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, where a slip would break a job without stopping it.
/// </summary>
public class RuleTests
{
    private static string Untimed(string line)
    {
        // Drops everything up to and including the first space, so "1.00 Argument: plays" becomes
        // "Argument: plays"; a line with no space comes back whole, because IndexOf gives -1.
        return line.Substring(line.IndexOf(' ') + 1);
    }

    [Fact]
    public void CaptionsComeInOrderAndEscapeSkipsOnlyOnceTheArgumentStarted()
    {
        // Escape at 0.52, before the argument starts at 1.00, must not skip to the game.
        List<string> lines = JobTests.Play("MainMenu", "click OpeningSequence.StartOpeningSequence", "wait 0.5", "key Escape");
        Assert.DoesNotContain(lines, line => line.Contains("SampleScene"));
        lines = Host.Run("wait 49");
        // Builds Panel1 shown, Panel1 hidden, Panel2 shown, and so on up to Panel16 shown and
        // Panel16 hidden. Skip(1) removes "ArgumentPanel0: hidden" from the i = 1 pair, and the
        // final hide is appended.
        IEnumerable<string> expected = Enumerable.Range(1, 16)
            .SelectMany(i => new[] { "ArgumentPanel" + (i - 1) + ": hidden", "ArgumentPanel" + i + ": shown" }).Skip(1)
            .Append("ArgumentPanel16: hidden");
        Assert.Equal(expected, lines.Where(line => line.Contains("ArgumentPanel")).Select(Untimed));
    }

    [Fact]
    public void PauseFreezesTheRoadAndIsIgnoredWhileParked()
    {
        JobTests.Play("SampleScene", "wait 0.1", "key Escape");
        UIManager ui = Object.FindObjectOfType<UIManager>();
        float distance = ui.DistanceFromDean;
        // While paused, waiting, steering and the horn log nothing, and the distance does not
        // move.
        Assert.Empty(new[] { "wait 1", "key A", "key Space" }.SelectMany(Host.Run));
        Assert.Equal(distance, ui.DistanceFromDean);

        JobTests.Visit();
        // Visit opens a fresh scene and parks, and Escape there must neither show the pause panel
        // nor change the time scale.
        Assert.DoesNotContain(Host.Run("key Escape"), line => line.Contains("PausePanel") || line.Contains("time scale"));
        Assert.False(Object.FindObjectOfType<UIManager>().IsPaused);
    }

    [Fact]
    public void RadioStaysAsThePlayerLeftIt()
    {
        List<string> lines = JobTests.Play("SampleScene", "station", "key R", "click UIManager.Refuel", "click UIManager.ChooseSnack1",
            "click UIManager.LeaveGasStation", "key Escape", "key Escape");
        // The leading space keeps "TutorialRadio" lines from matching. The radio is off at
        // arrival, and nothing across R at the station, leaving, pausing and resuming may log a
        // Radio line.
        Assert.DoesNotContain(lines, line => line.Contains(" Radio:"));
        Assert.False(Object.FindObjectOfType<RadioLogic>().IsRadioOn);
    }

    [Fact]
    public void DialogueRunsEachConversationToItsLastLine()
    {
        List<string> lines = JobTests.Visit("click DialogueManager.ReadNext", "click DialogueManager.ReadNext");
        Assert.True(DialogueManager.instance.DialoguePanel.activeInHierarchy);
        // Voice clips are the only lines whose untimed text starts with a digit, and each one
        // stops before the next plays.
        Assert.Equal(new[] { "1: plays", "1: stops", "2: plays", "2: stops", "3: plays" },
            lines.Select(Untimed).Where(line => char.IsDigit(line[0])));
        Host.Run("click DialogueManager.ReadNext");
        Assert.False(DialogueManager.instance.DialoguePanel.activeInHierarchy);

        lines = new[] { "click UIManager.Refuel", "click UIManager.ChooseSnack1", "click UIManager.LeaveGasStation", "station" }
            .SelectMany(Host.Run).ToList();
        // The second station starts the second conversation at its first line, with clip 4.
        Assert.Equal("Visit 2, line 1.", DialogueManager.instance.CurrentLine);
        Assert.Equal(new[] { "4: plays" }, lines.Select(Untimed).Where(line => char.IsDigit(line[0])));

        // After the last conversation, the next station tells it again with its own clips.
        lines = new[] { "click DialogueManager.ReadNext", "click DialogueManager.ReadNext", "click DialogueManager.ReadNext",
            "click UIManager.LeaveGasStation", "station", "click DialogueManager.ReadNext" }.SelectMany(Host.Run).ToList();
        Assert.Equal("Visit 2, line 2.", DialogueManager.instance.CurrentLine);
        // SkipWhile drops everything before the DoorJingle, so only the clips at the newest
        // station count.
        Assert.Equal(new[] { "4: plays", "4: stops", "5: plays" },
            lines.SkipWhile(line => !line.Contains("DoorJingle")).Select(Untimed).Where(line => char.IsDigit(line[0])));
    }

    [Fact]
    public void EachVisitOffersTwoSnacksAndTakesOne()
    {
        JobTests.Visit("click UIManager.Refuel");
        GasStationLogic station = Object.FindObjectOfType<GasStationLogic>();
        UpgradeLogic upgrades = Object.FindObjectOfType<UpgradeLogic>();
        // Both offered snacks are out of the pool while on offer, which leaves 9.
        Assert.Equal(9, upgrades.UpgradePool.Count);
        Host.Run("click UIManager.ChooseSnack1");
        // After one choice, the other button only reports that it is locked.
        Assert.Equal(new[] { "Snack2Button is locked" }, Host.Run("click UIManager.ChooseSnack2").Select(Untimed));
        Assert.Equal(new[] { station.Snack1 }, upgrades.PlayerUpgrades);
        // Only the rejected snack returns to the pool, which brings it to 10.
        Assert.Equal(10, upgrades.UpgradePool.Count);
        Assert.DoesNotContain(station.Snack1, upgrades.UpgradePool);
    }

    [Fact]
    public void SnackBoostsStackFromTheStartingValues()
    {
        JobTests.Play("SampleScene");
        ScriptableObject.CreateInstance<EnergyDrink>().Resolve();
        ScriptableObject.CreateInstance<EnergyDrink>().Resolve();
        // Two energy drinks each add 30% of the starting value: 60 * (1 + 0.3 + 0.3) = 96, not 60
        // * 1.3 * 1.3 = 101.4.
        Assert.Equal(60 * 1.6f, Spawner.Instance.SpeedMax, 3);
        Assert.Equal(15 * 1.6f, Spawner.Instance.SpeedPushing, 3);
        // Max fuel becomes 4500 * 0.64 = 2880, and current fuel follows it.
        Assert.Equal(4500 * 0.64f, RunnerController.Instance.MaxFuel, 3);
        Assert.Equal(RunnerController.Instance.MaxFuel, RunnerController.Instance.CurrentFuel);
    }
}
