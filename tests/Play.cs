using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test a fresh launch of the example's scenes, driven as a player would.</summary>
public abstract class Play
{
    protected readonly StringWriter log = new StringWriter();
    /// <summary>The cross-promotion server stand-in, stubs/games-server, through a file:// url.</summary>
    protected static readonly string gamesServer = Path.Combine(AppContext.BaseDirectory, "games-server");

    /// <summary>A fresh launch on a device of its own: no saved preferences, an empty persistentDataPath; again: the same device.</summary>
    protected void Launch(string channel = "oppo", bool again = false)
    {
        // Each launch starts an empty log that captures Debug.Log, which writes to the console;
        // the tests share static engine state, so they run one at a time.
        log.GetStringBuilder().Clear();
        Console.SetOut(log);
        if (!again)
        {
            PlayerPrefs.DeleteAll();
            // A new directory per fresh device; again keeps the last one and the preferences.
            Application.persistentDataPath = Directory.CreateTempSubdirectory("liedetector").FullName;
        }
        // The trailing slash makes names resolve inside the folder.
        Scenes.Launch(channel, new Uri(gamesServer + "/").AbsoluteUri);
        Host.Run(0.1f);
    }

    /// <summary>From the health advice through the splash and the menu into the game.</summary>
    protected void ToGame(string channel = "oppo", bool again = false)
    {
        Launch(channel, again);
        Host.Run(3);
        Press("First", "goNext");
        Press("Menu", "goNext");
    }

    /// <summary>Sends the message as the object's button would, then a tenth of a second of frames.</summary>
    protected static void Press(string objectName, string method)
    {
        GameObject.Find(objectName).SendMessage(method);
        Host.Run(0.1f);
    }

    /// <summary>A round of the lie detector: held that long, let go, and the result waited for.</summary>
    protected static void Round(float held = 3)
    {
        Press("Game", "onButtonDown");
        Host.Run(held);
        Press("Game", "onButtonUp");
        Host.Run(8);
    }

    /// <summary>
    /// Find sees only active objects, so hidden ones count as not shown.
    /// </summary>
    protected static bool Shown(string objectName) => GameObject.Find(objectName) != null;

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static string TextOf(string objectName) => GameObject.Find(objectName).GetComponent<UnityEngine.UI.Text>().text;
}
