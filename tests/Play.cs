using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example on "menu" and plays typed commands through its own command handling.
/// </summary>
static class Play
{
    static StringWriter printed;

    /// <summary>
    /// From the game: right for the rope and two logs, left for four more to the raft's shore,
    /// where the raft is built.
    /// </summary>
    public const string BuildRaft = "hold btnRight\nwait 2.6\nrelease btnRight\nhold btnLeft\nwait 3.5\nrelease btnLeft\npress btnCreateRaft\n";

    /// <summary>
    /// Then across the water on the raft: the castaway stands by the pistol.
    /// </summary>
    public const string ToCrashZone = BuildRaft + "hold btnLeft\nwait 5\nrelease btnLeft\n";

    /// <summary>
    /// Runs the commands from the menu in that language and returns what the stand-in printed.
    /// </summary>
    public static string Menu(string commands, SystemLanguage language = SystemLanguage.English)
    {
        Application.systemLanguage = language;
        printed = new StringWriter();
        Console.SetOut(printed);
        Game.Start();
        return Then(commands);
    }

    /// <summary>
    /// The same from the game, after the menu's play button.
    /// </summary>
    public static string Island(string commands, SystemLanguage language = SystemLanguage.English)
    {
        return Menu("press btnPlay\n" + commands, language);
    }

    /// <summary>
    /// Goes on playing, and returns all that was printed since the start.
    /// </summary>
    public static string Then(string commands)
    {
        foreach (string line in commands.Split('\n'))
        {
            Game.Command(line);
        }
        return printed.ToString();
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static PlayerController Player
    {
        get { return Get<PlayerController>("player"); }
    }

    public static List<string> Messages
    {
        get { return MsgController.Instance.msgs; }
    }

    public static int Count(string printed, string line)
    {
        return printed.Split(line).Length - 1;
    }
}
