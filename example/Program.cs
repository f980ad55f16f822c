// The start: dotnet run --project example -- [channel] [games url]
// Plays Unity's part: launches the game, then reads one command a line from standard input
// ("OBJECT METHOD" sends METHOD to that object as its button would, "wait SECONDS" runs frames)
// and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Build order: index 0 is loaded at launch and LoadScene(int) counts in this list. The lambdas
// hand the same channel and url to every reload.
Scenes.Launch(args.ElementAtOrDefault(0), args.ElementAtOrDefault(1));
Host.Run(0.1f);
Show();
for (string line; (line = Console.ReadLine()) != null;)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    if (words.Length != 2) Console.WriteLine("commands: OBJECT METHOD, wait SECONDS");
    else if (words[0] == "wait") Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
    else if (GameObject.Find(words[0]) is GameObject target) target.SendMessage(words[1]);
    else Console.WriteLine("no object " + words[0] + " on the screen");
    // Five frames of 0.02 s, so a scene load the command asked for, which waits for the frame's
    // end, shows in the print.
    Host.Run(0.1f);
    Show();
}

static void Show()
{
    Console.WriteLine($"== scene {SceneManager.GetActiveScene().name}, time {Time.time:0.00}, timeScale {Time.timeScale}");
    foreach (var shown in Host.Objects.Where(o => o.activeSelf))
    {
        var sprite = shown.GetComponent<Image>()?.sprite;
        string what = shown.GetComponent<Text>()?.text?.Replace("\n", "\\n")
            ?? (sprite == null ? null : sprite.name ?? $"{sprite.texture.width}x{sprite.texture.height} image");
        Console.WriteLine("   " + shown.name + (what == null ? "" : ": " + what));
    }
}
