// The start: plays the engine's part for the scripts in src/. It builds each scene they load
// (Scenes), runs a frame of 1/60 s for each line of standard input, and prints what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    static readonly Dictionary<string, string> Keys = new Dictionary<string, string>
    {
        ["w"] = "w", ["a"] = "a", ["s"] = "s", ["d"] = "d", ["shift"] = "left shift", ["1"] = "1", ["2"] = "2", ["3"] = "3",
        ["space"] = "space", ["esc"] = "escape", ["fire"] = "mouse 0", ["rmb"] = "mouse 1",
    };
    static Transform tracked;
    static Vector3 shownAt;

    public static void Main() => Run(Console.In);

    /// <summary>Loads the title, then runs the lines of input until they end or the game quits.</summary>
    public static void Run(TextReader input)
    {
        var quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        SceneManager.sceneLoaded += Scenes.Build;
        try
        {
            SceneManager.LoadScene("title");
            for (string line; !quit && (line = input.ReadLine()) != null;)
            {
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
                var times = 1;
                if (words.Count > 0 && int.TryParse(words[0], out var count))
                {
                    times = count;
                    words.RemoveAt(0);
                }
                if (!Read(words, out var held, out var mouse, out var press)) continue;
                for (var i = 0; i < times && !quit; i++)
                {
                    EventSystem.Pending = press;
                    Host.Hold(held, mouse.x, mouse.y);
                    Host.Frame(1f / 60f);
                    Report();
                }
            }
            if (quit) Console.WriteLine("quit");
        }
        finally
        {
            Application.quitting -= onQuit;
            SceneManager.sceneLoaded -= Scenes.Build;
        }
    }

    /// <summary>One line: keys held and mouse axes, or a click or slide; false, after saying so, on a word it doesn't know.</summary>
    static bool Read(List<string> words, out List<string> held, out Vector2 mouse, out Action press)
    {
        (held, mouse, press) = (new List<string>(), Vector2.zero, null);
        if (words.Count > 0 && (words[0] == "click" || words[0] == "slide"))
        {
            var value = 0f;
            if (words.Count < 2 || !Scenes.Controls.TryGetValue(words[0] + " " + words[1], out var control)
                || (words[0] == "slide" && (words.Count < 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value))))
            {
                Console.WriteLine("unknown: " + string.Join(" ", words));
                return false;
            }
            press = () =>
            {
                if (control.On.activeInHierarchy) control.Press(value);
                else Console.WriteLine(words[1] + " is not shown");
            };
            return true;
        }
        foreach (var word in words)
        {
            if (Keys.TryGetValue(word, out var key)) held.Add(key);
            else if (word.StartsWith("mx=") && float.TryParse(word.Substring(3), NumberStyles.Float, CultureInfo.InvariantCulture, out var x)) mouse.x = x;
            else if (word.StartsWith("my=") && float.TryParse(word.Substring(3), NumberStyles.Float, CultureInfo.InvariantCulture, out var y)) mouse.y = y;
            else
            {
                Console.WriteLine("unknown word: " + word);
                return false;
            }
        }
        return true;
    }

    /// <summary>Prints each watched value that changed, and the player's position when it moved 1 or more.</summary>
    static void Report()
    {
        foreach (var watch in Scenes.Watches)
        {
            var now = watch.Read();
            if (now != watch.Last) Console.WriteLine(watch.Name + ": " + now);
            watch.Last = now;
        }
        var player = Scenes.PlayerTransform;
        if (player == null || (player == tracked && Vector3.Distance(player.position, shownAt) < 1f)) return;
        (tracked, shownAt) = (player, player.position);
        Console.WriteLine("position: " + shownAt);
    }
}
