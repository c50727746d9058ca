/*
 * Plays each feature of the game from start to finish through Host. Host opens a scene and runs
 * text commands such as "key R", "click Type.Method", "wait 1", "station" and "hazard", returning
 * the log lines each command caused, each stamped with game time to two decimals. Tests compare
 * those lines in full, as subsets or one by one, or they read state directly off scene objects and
 * singletons. Later Host.Run calls act on the scene the test last opened. Time scale, the pending
 * scene and the singletons are static, so the assembly runs its tests one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each job of the game, played through the example host as a player would.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Returns the lines from opening the scene, then each command's lines in the order given, so a
    /// test can check the whole session or pick lines out by position.
    /// </summary>
    public static List<string> Play(string scene, params string[] commands)
    {
        List<string> lines = Host.Open(scene);
        foreach (string command in commands)
        {
            lines.AddRange(Host.Run(command));
        }
        return lines;
    }

    public static List<string> Visit(params string[] commands)
    {
        // Turns the radio on before arriving, so a visit starts with the radio playing and parking
        // or pausing can be seen to pause it; by the expected stamps the car reaches the station
        // at 0.04.
        return Play("SampleScene", new[] { "key R", "station" }.Concat(commands).ToArray());
    }

    [Fact]
    public void SplashRunsItsScreensThenTheMenu()
    {
        // Each splash screen fades in, holds (3 s, 3 s, then 5 s for the content warning) and
        // takes 2 s to fade out before the next, which puts the menu at 5 + 5 + 7 = 17 s.
        Assert.Equal(new[]
        {
            "0.00 scene SplashScreen loaded", "0.00 cursor Locked", "0.00 Fade.Fade: trigger FadeIn",
            "3.00 Fade.Fade: trigger FadeOut", "5.00 Fade.Fade: trigger FadeIn", "5.00 KeyboardMouse: shown",
            "8.00 Fade.Fade: trigger FadeOut", "10.00 Fade.Fade: trigger FadeIn", "10.00 ContentWarning: shown",
            "15.00 Fade.Fade: trigger FadeOut", "17.00 scene MainMenu loaded", "17.00 cursor Confined",
            "17.00 BlackoutFader.Fade: trigger FadeIn",
        }, Play("SplashScreen", "wait 17"));
        // Q skips the splash; after 0.5 s of waiting, the keypress frame lands the menu at 0.52.
        Assert.Contains("0.52 scene MainMenu loaded", Play("SplashScreen", "wait 0.5", "key Q"));
    }

    [Fact]
    public void MainMenuTogglesItsPanelsAndQuits()
    {
        // Credits is toggled twice to show that a second toggle hides the open panel; the other
        // panels are opened once.
        List<string> lines = Play("MainMenu", "click OpeningSequence.PlayButtonHover", "click OpeningSequence.PlayButtonClick",
            "click OpeningSequence.ToggleCredits", "click OpeningSequence.ToggleCredits", "click OpeningSequence.ToggleHowToPlay",
            "click OpeningSequence.ToggleConfirmQuit", "click OpeningSequence.QuitGame");
        Assert.Equal(new[]
        {
            "0.00 scene MainMenu loaded", "0.00 cursor Confined", "0.00 BlackoutFader.Fade: trigger FadeIn",
            "0.00 Hover: plays", "0.00 Click: plays", "0.00 PanelCredits: shown", "0.00 PanelCredits: hidden",
            "0.00 PanelHowToPlay: shown", "0.00 PanelConfirmQuit: shown", "0.00 quit asked for",
        }, lines);
        // The menu leaves the cursor visible, and Escape logs nothing there.
        Assert.True(Cursor.visible);
        Assert.Empty(Host.Run("key Escape"));
    }

    [Fact]
    public void OpeningPlaysTheArgumentThenLoadsTheGame()
    {
        // The argument starts 1 s after the click, shows its last caption at 44.12 s, starts the
        // car at 48 s and fades at 54 s; the scene loads 2 s after that fade begins.
        List<string> lines = Play("MainMenu", "click OpeningSequence.StartOpeningSequence", "wait 56");
        foreach (string line in new[]
        {
            "0.00 Fader: trigger FadeOut", "1.00 Argument: plays", "1.00 cursor hidden", "1.00 ArgumentPanel1: shown",
            "44.12 ArgumentPanel16: shown", "48.00 CarStart: plays", "48.00 ArgumentPanel16: hidden",
            "48.00 Driver: trigger MenuDrive", "54.00 BlackoutFader.Fade: trigger FadeOut", "56.00 scene SampleScene loaded",
        })
        {
            // Contains is used rather than Equal, since the run also logs the caption changes in
            // between and other lines.
            Assert.Contains(line, lines);
        }
        // Escape once the argument is under way (2 s in) skips straight to the game, landing at
        // 2.02 because the key takes one frame.
        Assert.Contains("2.02 scene SampleScene loaded", Play("MainMenu", "click OpeningSequence.StartOpeningSequence", "wait 2", "key Escape"));
    }

    [Fact]
    public void HudShowsDistanceAndSpeed()
    {
        List<string> lines = Play("SampleScene", "wait 1");
        UIManager ui = Object.FindObjectOfType<UIManager>();
        // 49 * 60 / 2160 ≈ 1.3611, checked to four decimals; the display rounds it to "1.4".
        Assert.Equal(49 * 60 / 2160f, ui.DistanceFromDean, 4);
        Assert.Contains("1.00 DistanceDisplay: \"1.4\"", lines);
        Assert.Contains("1.00 MPHDisplay: \"60\"", lines);
        Assert.Contains("0.00 Fade.Fade: trigger FadeIn", lines);
        Assert.Contains("0.00 cursor hidden", lines);
        // P switches to pushing, and 0.1 s later the display reads 15, the starting pushing speed.
        Assert.Contains("1.12 MPHDisplay: \"15\"", Host.Run("key P").Concat(Host.Run("wait 0.1")));
        Assert.True(RunnerController.Instance.IsPushing);
    }

    [Fact]
    public void ControlKeysHideTheirHints()
    {
        // Escape twice pauses and then resumes, and resuming is what hides the pause hint.
        List<string> lines = Play("SampleScene", "key A", "key P", "key R", "key Space", "key Escape", "key Escape");
        foreach (string hint in new[] { "TutorialDrive", "TutorialPush", "TutorialRadio", "TutorialHonk", "TutorialPause" })
        {
            // Only the ending is matched, because each hint hides at its own stamp.
            Assert.Contains(lines, line => line.EndsWith(hint + ": hidden"));
        }
    }

    [Fact]
    public void RadioTogglesAndTheHornHonksOrBarks()
    {
        List<string> lines = Play("SampleScene", "key R", "key Space", "key R");
        // Only play and pause lines are kept: R turns the radio on at 0.02, the horn honks at 0.04
        // and the second R pauses the radio at 0.06.
        Assert.Equal(new[] { "0.02 Radio: plays", "0.04 Honk: plays", "0.06 Radio: pauses" }, lines.Where(l => l.Contains("plays") || l.Contains("pauses")));
        // Resolving a fresh HotDog makes the horn bark instead of honk.
        ScriptableObject.CreateInstance<HotDog>().Resolve();
        Assert.Contains("0.08 Bark: plays", Host.Run("key Space"));
    }

    [Fact]
    public void PauseMenuStopsAndResumesTheGame()
    {
        List<string> paused = Play("SampleScene", "key R", "key Escape");
        // Subset is used because only these lines of the pause are checked; every one of them
        // falls in the same 0.04 frame.
        Assert.Subset(paused.ToHashSet(), new HashSet<string>
        {
            "0.04 PausePanel: shown", "0.04 DrivingSound: pauses", "0.04 PauseAmbience: plays", "0.04 Radio: pauses",
            "0.04 cursor shown", "0.04 time scale 0",
        });
        // The stamps stay at 0.04 because time scale 0 stops game time.
        Assert.Equal(new[] { "0.04 ConfirmPanelQuit: shown", "0.04 ConfirmPanelMenu: shown" },
            Host.Run("click UIManager.ToggleConfirmQuit").Concat(Host.Run("click UIManager.ToggleConfirmMenu")));
        // One Escape closes both confirmation panels along with the pause panel, and restarts the
        // radio that was playing before the pause.
        Assert.Equal(new[]
        {
            "0.04 ConfirmPanelMenu: hidden", "0.04 ConfirmPanelQuit: hidden", "0.04 PausePanel: hidden", "0.04 DrivingSound: plays",
            "0.04 PauseAmbience: stops", "0.04 Radio: plays", "0.04 cursor hidden", "0.04 time scale 1", "0.04 TutorialPause: hidden",
        }, Host.Run("key Escape"));
        // QuitGame only logs the request, so the test process keeps running.
        Assert.Equal(new[] { "0.04 quit asked for" }, Host.Run("click UIManager.QuitGame"));
        List<string> toMenu = Host.Run("key Escape").Concat(Host.Run("click UIManager.MainMenu")).ToList();
        // Time scale must be back to 1 before the menu loads: it is static and carries into the
        // next scene, and at 0 the menu's Invokes and coroutines would wait.
        Assert.True(toMenu.IndexOf("0.06 time scale 1") < toMenu.IndexOf("0.06 scene MainMenu loaded"));
    }

    [Fact]
    public void StationParksTheCarAndStartsTheConversation()
    {
        List<string> lines = Play("SampleScene", "key R").Concat(Host.Run("station")).ToList();
        GasStationLogic station = Object.FindObjectOfType<GasStationLogic>();
        // The two snacks on offer must be different ones.
        Assert.NotEqual(station.Snack1, station.Snack2);
        Assert.True(Spawner.Instance.IsParked);
        Assert.Equal(0, Spawner.Instance.SpeedCurrent);
        Assert.True(Object.FindObjectOfType<RadioLogic>().IsRadioOnHold);
        // The tank reads 20 of 45 on arrival, and the first line has already typed its first
        // letter "V" in the arrival frame.
        Assert.Subset(lines.ToHashSet(), new HashSet<string>
        {
            "0.04 Radio: pauses", "0.04 DoorJingle: plays", "0.04 CanvasUI: hidden", "0.04 CanvasGasStation: shown",
            "0.04 DialoguePanel: shown", "0.04 gasdisplaycurrent: \"20\"", "0.04 gasdisplaymax: \"45\"", "0.04 dialogue: \"V\"",
        });
    }

    [Fact]
    public void DialogueTypesEachLineAndHandsOverToRefuel()
    {
        List<string> lines = Visit("wait 0.1", "click DialogueManager.ReadNext", "wait 3");
        Assert.Contains("0.14 dialogue: \"Vi\"", lines);
        Assert.Contains("3.14 dialogue: \"Visit 1, line 2: the clerk gives his name.\"", lines);
        Assert.Contains("0.14 ClerkName: \"WALLACE\"", lines);
        Assert.Contains("0.14 ClerkNameplate: shown", lines);
        Assert.Contains("0.14 ClerkAnim: IsClerkFocus = True", lines);
        Assert.Contains("0.14 2: plays", lines);
        // Two more clicks finish the first conversation, which hides the dialogue and shows the
        // refuel panel in the same frame.
        lines = Host.Run("click DialogueManager.ReadNext").Concat(Host.Run("click DialogueManager.ReadNext")).ToList();
        Assert.Contains("3.14 DialoguePanel: hidden", lines);
        Assert.Contains("3.14 PanelRefillGas: shown", lines);
        Assert.Equal(1, DialogueManager.instance.CurrentConvoNumber);

        DialogueManager first = DialogueManager.instance;
        // A second DialogueManager destroys itself in its first frame, and the first one stays the
        // instance.
        new GameObject("DialogueManager (2)").AddComponent<DialogueManager>();
        Assert.Equal(new[] { "3.16 DialogueManager (2): destroyed" }, Host.Run("wait 0.02").Where(l => l.Contains("DialogueManager")));
        Assert.Same(first, DialogueManager.instance);
    }

    [Fact]
    public void RefuelFillsTheTankAndOneSnackIsChosen()
    {
        List<string> lines = Visit("click UIManager.Refuel");
        GasStationLogic station = Object.FindObjectOfType<GasStationLogic>();
        // A full tank is 4500 units, shown as "45".
        Assert.Equal(4500, RunnerController.Instance.CurrentFuel);
        Assert.Contains("0.04 gasdisplaycurrent: \"45\"", lines);
        // The labels come from each snack's own Name and Rules, so the check holds for any pair
        // drawn.
        Assert.Contains("0.04 Snack1Name: \"" + station.Snack1.Name + "\"", lines);
        Assert.Contains("0.04 Snack2Rules: \"" + station.Snack2.Rules + "\"", lines);
        // Choosing locks both buttons, so only one snack can be taken per visit.
        Assert.Equal(new[]
        {
            "0.04 Snack1Button: locked", "0.04 Snack2Button: locked", "0.04 Snack1X: shown", "0.04 Snack2Check: shown", "0.04 PanelLeave: shown",
        }, Host.Run("click UIManager.ChooseSnack2"));
        UpgradeLogic upgrades = Object.FindObjectOfType<UpgradeLogic>();
        // Only the chosen snack is kept, and the other goes back to the pool for later stations.
        Assert.Equal(new[] { station.Snack2 }, upgrades.PlayerUpgrades);
        Assert.Contains(station.Snack1, upgrades.UpgradePool);
    }

    [Fact]
    public void SnackEffectsChangeTheRun()
    {
        Play("SampleScene");
        // Resolves every effect of every pooled snack once, so the values below are the totals of
        // all snack effects together.
        foreach (Upgrade snack in Object.FindObjectOfType<UpgradeLogic>().UpgradePool)
        {
            snack.Effects.ForEach(e => e.Resolve());
        }
        Spawner road = Spawner.Instance;
        RunnerController car = RunnerController.Instance;
        // Speed boosts add to the starting values: 60 + 18 + 18 + 6 + 12 = 114, and pushing 15 +
        // 4.5 + 4.5 + 1.5 + 15 + 3 = 43.5.
        Assert.Equal(60 + 18 + 18 + 6 + 12, road.SpeedMax, 3);
        Assert.Equal(15 + 4.5f + 4.5f + 1.5f + 15 + 3, road.SpeedPushing, 3);
        Assert.Equal(2.5f, road.HazardCooldown);
        Assert.True(road.HasBreakfastBurrito && road.HasDinnerBurrito && road.HasHotDog && road.HasLongJim && road.HasRockPops);
        Assert.Equal(1.2f, car.FuelLossScaler, 3);
        Assert.Equal(900, car.HazardFuelLoss);
        Assert.Equal(20, car.StrafeSpeedBase);
        Assert.False(car.IsPushing);
        // Max fuel ends at 3600 (4500 * 0.8), and current fuel is set to match it.
        Assert.Equal(3600, car.MaxFuel, 3);
        Assert.Equal(car.MaxFuel, car.CurrentFuel);
    }

    [Fact]
    public void LeavingTheStationDrivesOn()
    {
        // P puts the car into pushing before the stop, so the test can see that leaving clears it.
        Play("SampleScene", "key R", "key P", "station", "click UIManager.Refuel", "click UIManager.ChooseSnack1");
        Assert.Equal(new[]
        {
            "0.06 cursor hidden", "0.06 Radio: plays", "0.06 CanvasUI: shown", "0.06 PanelLeave: hidden", "0.06 CanvasGasStation: hidden",
        }, Host.Run("click UIManager.LeaveGasStation"));
        Assert.False(RunnerController.Instance.IsPushing);
        Assert.Equal(1, Spawner.Instance.GasStationsCompleted);
        // Speed is back to full one frame after leaving.
        Host.Run("wait 0.02");
        Assert.Equal(Spawner.Instance.SpeedMax, Spawner.Instance.SpeedCurrent);
    }

    [Fact]
    public void RoadObjectsScrollAtRoadSpeedAndTheKillboxTakesThem()
    {
        List<string> lines = Play("SampleScene", "wait 0.1", "hazard");
        // The hazard spawns moving at (0, 0, -60), which is Vector3.back times the road speed of
        // 60, and the killbox destroys it in the same frame.
        Assert.Equal(new[] { "0.12 Hazard(Clone): velocity (0, 0, -60)", "0.12 Hazard(Clone): destroyed" }, lines.Where(l => l.Contains("Hazard")));
        // Every logged offset, the number after " = ", stays between 0 and 1.
        Assert.All(lines.Where(l => l.Contains("Offset")), l => Assert.InRange(float.Parse(l.Split(" = ")[1]), 0, 1));
        Assert.Equal(3, lines.Count(l => l.Contains("Star")));
        lines = Host.Run("station").Concat(Host.Run("wait 1")).ToList();
        // The station spawns scrolling at road speed and stops one frame later, once the car has
        // parked.
        Assert.Equal(new[] { "0.14 Gas Station(Clone): velocity (0, 0, -60)", "0.16 Gas Station(Clone): velocity (0, 0, 0)" }, lines.Where(l => l.Contains("velocity")));
    }

    [Fact]
    public void EndingFadesSlowlyBackToTheMenu()
    {
        // The ending holds for 17 s, then the fade slows to speed 0.2, and the menu loads 10 s
        // later at 27.
        Assert.Equal(new[]
        {
            "0.00 scene Ending loaded", "0.00 cursor Confined", "0.00 Fader.Fade: trigger FadeIn", "0.00 cursor hidden",
            "17.00 Fader.Fade: speed 0.2", "17.00 Fader.Fade: trigger FadeOut", "27.00 scene MainMenu loaded",
            "27.00 BlackoutFader.Fade: trigger FadeIn", "27.00 cursor shown",
        }, Play("Ending", "wait 27"));
    }

    [Fact]
    public void UiSoundsPlay()
    {
        // Each AudioManager click plays its clip at 0.00, without waiting a frame.
        Assert.Equal(new[] { "0.00 ButtonHover: plays", "0.00 ButtonClick: plays", "0.00 DoorJingle: plays" },
            Play("SampleScene", "click AudioManager.PlayButtonHover", "click AudioManager.PlayButtonClick", "click AudioManager.PlayDoorJingle").Where(l => l.Contains("plays")));
    }
}
