/*
 * Runs the built scene through the stub engine loop and renders it as text. The constructor runs
 * four frames before the first screen, so every active behaviour has had its Start and Update. Do
 * turns one command into queued input, a direct button click or a frame count. It then runs the
 * frames and returns Screen's listing.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UI = UnityEngine.UI;

/// <summary>
/// Plays the scene as the engine would: runs frames, feeds the typed keys and clicks, and prints what
/// the screen shows.
/// </summary>
public class Session
{
    /// <summary>Frames run after each command, enough for the GUI to show its effect.</summary>
    public const int framesPerCommand = 4;

    /// <summary>
    /// The field initializer builds the scene before the constructor body runs its frames.
    /// </summary>
    public readonly Scene scene = Scene.Build();

    public Session() => Frames(framesPerCommand);

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++) { PlayerLoop.RunFrame(); }
    }

    /// <summary>Runs one typed command and returns the screen after it.</summary>
    public string Do(string command)
    {
        // Splits at the first space only, so "rightclick 3 4" gives the command and "3 4".
        string[] words = command.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        int frames = framesPerCommand;
        switch (words[0])
        {
            // Case is ignored. A name that fails to parse fails the guard and gets the
            // unknown-command reply.
            case "key" when Enum.TryParse(argument, true, out KeyCode key):
                PlayerLoop.TypeKey(key);
                break;
            case "click":
                // Caption text is tried first, then the object name, so unlabelled options can be
                // clicked as "Option 1".
                UI.Button button = UnityEngine.Object.FindObjectsOfType<UI.Button>().FirstOrDefault(b => Label(b) == argument)
                    ?? UnityEngine.Object.FindObjectsOfType<UI.Button>().FirstOrDefault(b => b.name == argument);
                if (button == null) { return "no button " + argument + "\n"; }
                // A throwing listener is logged, and the frames still run.
                try { button.onClick.Invoke(); }
                catch (Exception e) { Debug.LogException(e); }
                break;
            // Exactly two words must follow; anything else is an unknown command.
            case "rightclick" when argument.Split(' ') is [string x, string y]:
                PlayerLoop.MouseUp(1, new Vector3(Number(x), Number(y), 0));
                break;
            case "scroll":
                PlayerLoop.Scroll(Number(argument));
                break;
            case "frames":
                frames = int.Parse(argument);
                break;
            default:
                return "unknown command: " + command + "\n";
        }
        Frames(frames);
        return Screen();
    }

    public string Screen()
    {
        var screen = new StringBuilder();
        foreach (TextMeshProUGUI text in UnityEngine.Object.FindObjectsOfType<TextMeshProUGUI>())
        {
            // Skips button captions, which the buttons line lists.
            if (text.transform.parent.gameObject.GetComponent<UI.Button>() == null)
            {
                screen.AppendLine(text.name + ": " + text.text.TrimEnd().Replace("\n", "\n  "));
            }
        }
        screen.AppendLine("buttons: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<UI.Button>().Select(b => "[" + Label(b) + "]")));
        // A missing or destroyed token tests false.
        screen.AppendLine("hero token: " + (scene.board.heroToken ? scene.board.heroToken.transform.position.ToString() : "off the map"));
        screen.AppendLine("camera: " + scene.camera.transform.position + " zoom " + Camera.main.orthographicSize);
        return screen.ToString();
    }

    static string Label(UI.Button button) => button.GetComponentInChildren<TextMeshProUGUI>()?.text;

    /// <summary>
    /// Invariant culture, so "1.5" parses the same in every locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
}
