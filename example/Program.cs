/*
 * Main picks a scene builder by its first argument; Run then splits each input line into at most
 * four words and routes it to Engine, Input, SendMessage on an active object found by name, or
 * AndroidJavaObject.installedPackages, with Argument typing a message's argument.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part. It builds the scene named on the command line, then reads
/// the engine's events from standard input, one a line, and prints every active Text after each.
/// </summary>
public class Program
{
    public static void Main(string[] args)
    {
        Context.Init();
        // With no arguments the empty string falls to the usage branch, and Main returns before
        // any scene exists.
        switch (args.Length > 0 ? args[0] : "")
        {
            case "endless":
                Scenes.Endless();
                break;
            case "play":
                // This is set before building because LevelDataAssetManager.Start shows
                // levels[currentLevel - 1], so play 2 selects the second level.
                GameData.Instance.currentLevel = int.Parse(args[1]);
                Scenes.Play();
                break;
            case "moregames":
                Scenes.MoreGames(File.ReadAllText(args[1]));
                break;
            default:
                Console.Error.WriteLine("usage: example endless | play LEVEL | moregames FILE");
                return;
        }
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
            PrintTexts();
        }
        // Unity saves PlayerPrefs when the app quits.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// frames N, tap, click OBJECT METHOD [ARG], touch OBJECT, focus, install PACKAGE.
    /// </summary>
    public static void Run(string line)
    {
        // The split keeps at most four parts, so the last keeps its inner spaces: click A B two
        // words gives A, B and two words.
        var words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "frames":
                Engine.Frames(int.Parse(words[1]));
                break;
            case "tap":
                Input.Tap();
                break;
            case "click":
                // Argument converts the optional fourth word; a missing object prints a notice,
                // and the ?. skips the call.
                Find(words[1])?.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
                break;
            case "touch":
                // This sends the first Player-tagged object's collider to the named object, as a
                // trigger hit would; Endless and Play both tag their ball Player.
                var ball = GameObject.FindGameObjectsWithTag("Player")[0];
                Find(words[1])?.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
                break;
            case "focus":
                Engine.Focus();
                break;
            case "install":
                // Later PackageUtils.CheckInstalled calls then report this package as installed.
                AndroidJavaObject.installedPackages.Add(words[1]);
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    static GameObject Find(string name)
    {
        var found = GameObject.Find(name);
        if (found == null)
        {
            Console.WriteLine("no active object " + name);
        }
        return found;
    }

    static object Argument(string word)
    {
        bool flag;
        float number;
        // Booleans are tried first, so true stays a bool; 2 and 1.5 both become floats, never
        // ints, and anything else stays a string.
        if (bool.TryParse(word, out flag))
        {
            return flag;
        }
        if (float.TryParse(word, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
        {
            return number;
        }
        return word;
    }

    static void PrintTexts()
    {
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine(text.gameObject.name + ": " + text.text);
        }
    }
}
