using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects as its scene file would, with the inspector fields set. A field
/// that the inspector fills and no scene object below is named for gets a new object named after
/// the field. The conversations and snack rules are placeholder data, and there is no art.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Host.Run finds earlier stations by this exact name, so Station has to keep using it.
    /// </summary>
    public const string StationName = "Gas Station(Clone)";

    /// <summary>
    /// The buttons whose onClick the inspector wires to a method, where the scripts lock them.
    /// </summary>
    public static readonly Dictionary<string, Button> Buttons = new();

    public static void Register()
    {
        Engine.Scenes["SplashScreen"] = SplashScreen;
        Engine.Scenes["MainMenu"] = MainMenu;
        Engine.Scenes["SampleScene"] = SampleScene;
        Engine.Scenes["Ending"] = () => Fill(Make<EndingSequence>("EndingSequence"));
    }

    public static GameObject Station()
    {
        GameObject station = OnRoad<GasStationLogic>(StationName);
        // Both scripts are queued and get their Awake together at the next frame.
        station.AddComponent<GasStationMover>();
        return station;
    }

    public static GameObject Hazard()
    {
        return OnRoad<HazardLogic>("Hazard(Clone)");
    }

    /// <summary>
    /// Something that comes up the road: a script, a rigidbody to scroll and a trigger collider.
    /// </summary>
    private static GameObject OnRoad<T>(string name) where T : Component
    {
        GameObject thing = Make<T>(name).gameObject;
        thing.AddComponent<Rigidbody>();
        // Engine.Trigger hands the other object's Collider to OnTriggerEnter; without one the
        // script would receive null.
        thing.AddComponent<Collider>();
        return thing;
    }

    private static void SplashScreen()
    {
        SplashScreenLogic splash = Make<SplashScreenLogic>("SplashScreenLogic");
        Fill(splash);
        // These objects are set hidden during the build, so no "hidden" line is printed.
        splash.KeyboardMouse.SetActive(false);
        splash.ContentWarning.SetActive(false);
    }

    private static void MainMenu()
    {
        Fill(Make<OpeningSequence>("OpeningSequence"));
        foreach (GameObject panel in Engine.Objects)
        {
            // Goes over every object made so far, including the OpeningSequence's own, and hides
            // those whose names, given by Fill after their fields, start with ArgumentPanel or
            // Panel.
            panel.SetActive(!panel.name.StartsWith("ArgumentPanel") && !panel.name.StartsWith("Panel"));
        }
    }

    private static void SampleScene()
    {
        Spawner spawner = Make<Spawner>("Spawner");
        // Set before Awake, which copies SpeedMax and SpeedPushing into the starting values that
        // the snack effects take shares of.
        spawner.SpeedMax = 60;
        spawner.SpeedPushing = 15;
        spawner.HazardCooldown = 2;
        Fill(spawner);
        spawner.DrivingSound.Play();

        RunnerController player = Make<RunnerController>("Player");
        player.gameObject.tag = "Player";
        player.gameObject.AddComponent<Collider>();
        // Fuel is in hundredths: 2000 of 4500 shows as 20 of 45, and a hazard costs 500, shown as
        // 5.
        player.MaxFuel = 4500;
        player.CurrentFuel = 2000;
        player.FuelLossScaler = 1;
        player.HazardFuelLoss = 500;
        player.StrafeSpeedBase = 10;

        UIManager ui = Make<UIManager>("UIManager");
        ui.Spawner = spawner;
        ui.Player = player;
        // Made before Fill, which fills only null fields, so these objects keep their given names.
        ui.GasCurrent = Make<TextMeshProUGUI>("gasdisplaycurrent");
        ui.GasMax = Make<TextMeshProUGUI>("gasdisplaymax");
        ui.PanelRefuel = new GameObject("PanelRefillGas");
        ui.PanelSnack = new GameObject("PanelChooseSnack");
        Fill(ui);
        ui.PausePanel.SetActive(false);
        ui.ConfirmPanelQuit.SetActive(false);
        ui.ConfirmPanelMenu.SetActive(false);
        // Set after Fill has made the buttons, so Host.Click can report them as locked.
        Buttons["UIManager.ChooseSnack1"] = ui.Snack1Button;
        Buttons["UIManager.ChooseSnack2"] = ui.Snack2Button;

        RadioLogic radio = Make<RadioLogic>("RadioLogic");
        radio.Spawner = spawner;
        radio.UI = ui;
        Fill(radio);
        Fill(Make<AudioManager>("AudioManager"));

        // Eleven snacks, each an Upgrade asset holding a single effect of the named type.
        Make<UpgradeLogic>("UpgradeLogic").UpgradePool = new List<Upgrade>
        {
            Snack<BigGuzzler>("Big Guzzler", "Speed +30%, fuel use +20%"),
            Snack<BreakfastBurrito>("Breakfast Burrito", "Breakfast burrito effect"),
            Snack<CrabCrackers>("Crab Crackers", "Strafe speed x2"),
            Snack<DinnerBurrito>("Dinner Burrito", "Dinner burrito effect"),
            Snack<EnergyDrink>("Energy Drink", "Speed +30%, max fuel x0.8, refuel"),
            Snack<HotDog>("Hot Dog", "Speed +10%, the horn barks"),
            Snack<LongJim>("Long Jim", "Long Jim effect"),
            Snack<PushPop>("Push Pop", "Push speed +100%"),
            Snack<RockPops>("Rock Pops", "Rock Pops effect"),
            Snack<ScratchTicket>("Scratch Ticket", "Speed +20%, hazards cost 4 more fuel"),
            Snack<Water>("Water", "Hazards come 0.5 s further apart"),
        };

        DialogueManager dialogue = Make<DialogueManager>("DialogueManager");
        // Shares the UI's refuel panel object instead of getting one of its own from Fill.
        dialogue.PanelRefuel = ui.PanelRefuel;
        Speaker clerk = ScriptableObject.CreateInstance<Speaker>();
        Speaker me = ScriptableObject.CreateInstance<Speaker>();
        me.IsPlayer = true;
        // Two conversations of three lines each, with the speakers alternating.
        dialogue.Conversations = new List<Conversation>
        {
            Talk(Line(me, "Visit 1, line 1.", first: true), Line(clerk, "Visit 1, line 2: the clerk gives his name.", wallace: true), Line(me, "Visit 1, line 3.")),
            Talk(Line(clerk, "Visit 2, line 1.", first: true), Line(me, "Visit 2, line 2."), Line(clerk, "Visit 2, line 3.")),
        };
        Fill(dialogue);
        dialogue.DialoguePanel.SetActive(false);
        // Six sources named "1" to "6".
        for (int clip = 1; clip <= 6; clip++)
        {
            Make<AudioSource>(clip.ToString());
        }

        // Named so that Host.Run finds it with GameObject.Find; without it the station and hazard
        // commands say there is no road.
        Make<KillboxLogic>("Killbox");
        for (int star = 1; star <= 3; star++)
        {
            Make<StarLogic>("Star" + star).gameObject.AddComponent<Animator>();
        }
    }

    private static T Make<T>(string name) where T : Component
    {
        // The new GameObject adds itself to Engine.Objects, and AddComponent queues a script for
        // Awake.
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Gives each unset object, engine component or fader field of a component a new object named
    /// after the field (a part's part after both); a script's links to other scripts are set by
    /// the scene above.
    /// </summary>
    private static void Fill(Component component, string prefix = "")
    {
        foreach (FieldInfo field in component.GetType().GetFields())
        {
            Type type = field.FieldType;
            // GetFields returns only public fields, so non-public ones are never filled; fields
            // already set and static fields are skipped.
            if (field.GetValue(component) != null || field.IsStatic)
            {
                continue;
            }
            if (type == typeof(GameObject))
            {
                field.SetValue(component, new GameObject(prefix + field.Name));
            }
            else if (typeof(Component).IsAssignableFrom(type) && (type.Namespace != null || type == typeof(FaderLogic)))
            {
                Component part = new GameObject(prefix + field.Name).AddComponent(type);
                // The part's fields take only this field's name as prefix: a field A whose part
                // has a GameObject field B gets "A.B", and that part's own parts drop the "A.".
                Fill(part, field.Name + ".");
                field.SetValue(component, part);
            }
        }
    }

    private static Upgrade Snack<T>(string name, string rules) where T : Effect, new()
    {
        Upgrade snack = ScriptableObject.CreateInstance<Upgrade>();
        snack.Name = name;
        snack.Rules = rules;
        snack.Effects.Add(ScriptableObject.CreateInstance<T>());
        return snack;
    }

    private static DialogueLine Line(Speaker speaker, string text, bool first = false, bool wallace = false)
    {
        return new DialogueLine { speaker = speaker, dialogue = text, IsFirstLine = first, IsWallaceIntroduction = wallace };
    }

    private static Conversation Talk(params DialogueLine[] lines)
    {
        Conversation conversation = ScriptableObject.CreateInstance<Conversation>();
        // allLines is non-public, so it is set by reflection; if it were renamed, GetField would
        // return null and SetValue would throw NullReferenceException.
        typeof(Conversation).GetField("allLines", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(conversation, lines);
        return conversation;
    }
}
