using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the host's part: builds the scenes, starts on "menu", and turns typed commands into button
/// presses and game time. What happens is printed by the engine's stand-in.
/// </summary>
public static class Game
{
    static readonly List<(GameObject button, Action click)> clicks = new List<(GameObject, Action)>();
    static readonly List<(GameObject button, Action<bool> hold)> holds = new List<(GameObject, Action<bool>)>();

    static void Main()
    {
        Start();
        for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            Command(line);
        }
    }

    /// <summary>
    /// Registers both scenes and loads "menu".
    /// </summary>
    public static void Start()
    {
        SceneManager.Register("menu", () => Build(Scenes.Menu));
        SceneManager.Register("game", () => Build(Scenes.Island));
        SceneManager.LoadScene("menu");
        Engine.Frame();
    }

    static void Build(Action scene)
    {
        clicks.Clear();
        holds.Clear();
        scene();
    }

    /// <summary>
    /// A button that runs its action when pressed, as a UI button does.
    /// </summary>
    internal static GameObject Click(GameObject button, Action click)
    {
        clicks.Add((button, click));
        return button;
    }

    /// <summary>
    /// A button that reports being pushed down and let go.
    /// </summary>
    internal static void Hold(GameObject button, Action<bool> hold)
    {
        holds.Add((button, hold));
    }

    /// <summary>
    /// Plays one typed command: press, hold or release a button on screen, wait, or look.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        string name = words.Length == 2 ? words[1] : null;
        if (words.Length == 0)
        {
            return;
        }
        if (verb == "look" && words.Length == 1)
        {
            Console.Write(Engine.Screen());
        }
        else if (verb == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
        {
            Engine.Run(seconds);
        }
        else if (verb == "press" && name != null)
        {
            Press(clicks, name, click => click());
        }
        else if ((verb == "hold" || verb == "release") && name != null)
        {
            Press(holds, name, hold => hold(verb == "hold"));
        }
        else
        {
            Console.WriteLine("unknown command: " + line);
        }
    }

    /// <summary>
    /// Uses the button with that name that is on screen, in the next frame.
    /// </summary>
    static void Press<T>(List<(GameObject button, T action)> buttons, string name, Action<T> use)
    {
        foreach ((GameObject button, T action) in buttons)
        {
            if (button.name == name && button.activeInHierarchy)
            {
                Engine.Frame(() => use(action));
                return;
            }
        }
        Console.WriteLine(name + " is not on screen");
    }
}
