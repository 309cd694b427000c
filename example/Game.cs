/*
 * Runs the game from typed commands, with no real engine loop. Start hands both scene builders to
 * StandInEngine, loads scene 0 and runs one frame of Step seconds. Run splits a line into words,
 * checks the word count for its command, acts on a UI component found by its slash path, then runs
 * one frame. Wait runs its own frames instead, and blank, malformed or unknown lines run none.
 * Show walks the hierarchy and prints every Text it reaches.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads scene 0, runs the frames and takes typed commands as a player's
/// input, one a line. Each command but wait and quit is followed by one frame.
/// </summary>
public static class Game
{
    const float Step = 0.02f;

    public static void Start()
    {
        StandInEngine.SetScenes(Scenes.Build0, Scenes.Build1);
        SceneManager.LoadScene(0);
        StandInEngine.Frame(Step);
    }

    /// <summary>
    /// Carries out one command; false when it is quit.
    /// </summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length == 0 ? "" : words[0];
        float number = 0;
        // words[^1] is safe here because a non-empty command means at least one word. If the last
        // word is not an invariant-culture number, the command becomes "?" and ends in default.
        // Count checks come later: "wait 1 2" parses "2", then fails the length guard.
        if ((command == "slide" || command == "wait") && !float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            command = "?";
        }
        switch (command)
        {
            case "":
                return true;
            // Each guard counts words exactly, so a command with a word too many or too few prints
            // the unknown line.
            case "quit" when words.Length == 1:
                return false;
            case "click" when words.Length == 2:
                Find<Button>(words[1])?.onClick.Invoke();
                break;
            case "slide" when words.Length == 3:
                Slider slider = Find<Slider>(words[1]);
                if (slider != null)
                {
                    slider.value = number;
                }
                break;
            case "toggle" when words.Length == 3 && (words[2] == "on" || words[2] == "off"):
                Toggle toggle = Find<Toggle>(words[1]);
                if (toggle != null)
                {
                    toggle.isOn = words[2] == "on";
                }
                break;
            case "wait" when words.Length == 2:
                // The frame count is number / Step, rounded: "wait 1" gives about 50, so 50 frames
                // of 0.02 s. A zero or negative time runs no frames.
                for (int i = 0; i < Math.Round(number / Step); i++)
                {
                    StandInEngine.Frame(Step);
                }
                return true;
            case "show" when words.Length == 2:
                Show(Find<Transform>(words[1]), words[1]);
                break;
            // Pause and resume share one call; the command word picks the flag.
            case "pause" when words.Length == 1:
            case "resume" when words.Length == 1:
                StandInEngine.SendPause(command == "pause");
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                return true;
        }
        // Only acting commands reach this frame, which lets Update see what the click, slide or
        // toggle changed.
        StandInEngine.Frame(Step);
        return true;
    }

    /// <summary>
    /// Destroys every object, so that OnDestroy runs and the game saves.
    /// </summary>
    public static void Quit() => StandInEngine.Quit();

    static T Find<T>(string path) where T : Component
    {
        // GameObject.Find returns only active objects, so this reports an inactive object the same
        // way as a missing one, or one without a T.
        T found = GameObject.Find(path)?.GetComponent<T>();
        if (found == null)
        {
            Console.WriteLine($"no active {typeof(T).Name} at {path}");
        }
        return found;
    }

    static void Show(Transform transform, string path)
    {
        // Show stops at the first object that is itself inactive and skips its whole subtree. A
        // missing path has already been reported by Find.
        if (transform == null || !transform.gameObject.activeSelf)
        {
            return;
        }
        Text text = transform.GetComponent<Text>();
        if (text != null)
        {
            Console.WriteLine($"{path}: {text.text}");
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            // Each child's path extends the parent's path, so the printed paths can be typed
            // straight back into click or show.
            Show(transform.GetChild(i), path + "/" + transform.GetChild(i).gameObject.name);
        }
    }
}
