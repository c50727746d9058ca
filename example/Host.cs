/*
 * Drives the game scripts from a console. The static constructor registers the scenes and routes
 * every engine change into a buffer that belongs to the current command. Main opens a scene, then
 * runs one command per input line, and Collect wraps each command so it returns the lines said
 * during it. Changes other than text are said at once with their source's name. Text changes are
 * held until the command ends and said only when the final value differs from the last one
 * printed, and every line carries the game time, so the output reads as a timeline.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for the scripts: opens a scene, plays it from typed commands, and prints
/// what a player would see and hear change, one line each, with the game time.
/// </summary>
public static class Host
{
    /// <summary>
    /// Reused by every command: Collect clears it first and returns a copy, so an earlier result is
    /// not changed by later commands.
    /// </summary>
    private static readonly List<string> said = new();
    /// <summary>
    /// Last value each text got during the current command, so several changes in one command
    /// collapse into one.
    /// </summary>
    private static readonly Dictionary<TextMeshProUGUI, string> texts = new();
    /// <summary>
    /// Last value printed for each text; it is kept across commands, so an unchanged text is not
    /// printed again.
    /// </summary>
    private static readonly Dictionary<TextMeshProUGUI, string> textsShown = new();

    static Host()
    {
        Scenes.Register();
        // A null source prints its message bare, as the cursor and "scene X loaded" changes do.
        Engine.Changed += (source, what) =>
        {
            if (source is TextMeshProUGUI text)
            {
                texts[text] = what;
            }
            else
            {
                Say(source is null ? what : source.name + ": " + what);
            }
        };
    }

    public static void Main(string[] args)
    {
        Print(Open(args.Length > 0 ? args[0] : "SplashScreen"));
        // Runs until standard input ends, when ReadLine returns null.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Print(Run(line));
        }
    }

    public static List<string> Open(string scene)
    {
        return Collect(() =>
        {
            if (Engine.Scenes.ContainsKey(scene))
            {
                Engine.Play(scene);
            }
            else
            {
                Say("no scene " + scene + "; try " + string.Join(", ", Engine.Scenes.Keys));
            }
        });
    }

    /// <summary>
    /// Runs one command: wait SECONDS, key NAME, click Type.Method, station or hazard.
    /// </summary>
    public static List<string> Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Looked up before the command runs, so it is the killbox of the scene that was current
        // when the command was typed; only SampleScene makes one.
        GameObject killbox = GameObject.Find("Killbox");
        return Collect(() =>
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                // For example, wait 1 runs round(1 / 0.02) = 50 frames, and negative seconds run
                // none; a bad number or extra words fall through to the unknown command message.
                case "wait" when words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds):
                    for (long frames = (long)Math.Round(seconds / Engine.Step); frames > 0; frames--)
                    {
                        Engine.Frame();
                    }
                    break;
                case "key" when words.Length == 2:
                    Engine.Frame(words[1]);
                    break;
                case "click" when words.Length == 2:
                    Click(words[1]);
                    break;
                // Has to stay before the plain station and hazard cases; the when guard covers
                // both words.
                case "station" or "hazard" when killbox == null:
                    Say("no road in this scene");
                    break;
                case "station":
                    // Stations already on the road reach the killbox first, as if they scrolled
                    // past; ToList takes a snapshot before any trigger runs.
                    foreach (GameObject passed in Engine.Objects.Where(o => o.name == Scenes.StationName).ToList())
                    {
                        Engine.Trigger(killbox, passed);
                    }
                    GameObject station = Scenes.Station();
                    // The frame runs the new station's Awake and Start before the player's
                    // collider enters it.
                    Engine.Frame();
                    Engine.Trigger(station, GameObject.FindObjectOfType<RunnerController>().gameObject);
                    break;
                case "hazard":
                    GameObject hazard = Scenes.Hazard();
                    // Awake and Start run on the hazard before the killbox receives it.
                    Engine.Frame();
                    Engine.Trigger(killbox, hazard);
                    break;
                default:
                    Say("unknown command: " + command + " (wait SECONDS, key NAME, click Type.Method, station, hazard)");
                    break;
            }
        });
    }

    /// <summary>
    /// What a button or hover event wired in the inspector does: calls the public method on the
    /// scene's component of that type, unless the button wired to it is locked.
    /// </summary>
    private static void Click(string target)
    {
        string[] parts = target.Split('.');
        // Type names are resolved in the assembly that holds UIManager.
        Type type = parts.Length == 2 ? typeof(UIManager).Assembly.GetType(parts[0]) : null;
        MonoBehaviour component = type == null ? null : Engine.Find(type) as MonoBehaviour;
        // GetMethod with EmptyTypes finds only a public method without parameters; an unknown
        // type, or a target like "a.b.c", leaves component null, and the null-conditional then
        // skips parts[1].
        if (component?.GetType().GetMethod(parts[1], Type.EmptyTypes) == null)
        {
            Say("no component in this scene has " + target);
            return;
        }
        // Only targets registered in Scenes.Buttons can be locked.
        if (Scenes.Buttons.TryGetValue(target, out Button button) && button != null && !button.interactable)
        {
            Say(button.name + " is locked");
            return;
        }
        Engine.Send(component, parts[1]);
        // Ends the frame as a real click would: the key is cleared, and a scene load the method
        // asked for takes effect.
        Engine.EndFrame();
    }

    private static List<string> Collect(Action command)
    {
        said.Clear();
        texts.Clear();
        command();
        foreach (var (text, value) in texts)
        {
            // The != uses Object's operator, so a text destroyed by a scene load during this
            // command is skipped; a text set to "3" and then "4" prints only "4", and nothing if
            // "4" was already shown.
            if (text != null && (!textsShown.TryGetValue(text, out string shown) || shown != value))
            {
                textsShown[text] = value;
                Say(text.name + ": \"" + value + "\"");
            }
        }
        return new List<string>(said);
    }

    private static void Say(string line)
    {
        // At 1.5 s of game time the line starts "1.50 ".
        said.Add(Engine.Now.ToString("0.00", CultureInfo.InvariantCulture) + " " + line);
    }

    private static void Print(List<string> lines)
    {
        lines.ForEach(Console.WriteLine);
    }
}
