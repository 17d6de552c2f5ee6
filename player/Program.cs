using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The console player: does the engine's part. It starts on "Main Menu", takes one command a line,
/// runs frames, and prints what changed on screen and what the stand-ins printed.
/// </summary>
public class Player
{
    Dictionary<object, string> shown = new Dictionary<object, string>();

    public static void Main()
    {
        var player = new Player();
        player.Start().ForEach(Console.WriteLine);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
                Console.WriteLine("> " + line);
            player.Do(line).ForEach(Console.WriteLine);
        }
    }

    public List<string> Start()
    {
        Engine.SceneBuilder = scene =>
        {
            Scenes.Build(scene);
            Engine.Print("scene: " + scene);
        };
        Engine.SceneBuilder("Main Menu");
        Engine.Frame();
        return Screen();
    }

    /// <summary>Runs one command, then the frames it needs, and returns what was printed.</summary>
    public List<string> Do(string command)
    {
        var words = command.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        if (words[0] == "")
            return new List<string>();
        if (words[0] == "load")
            Load(rest);
        else if (words[0] == "wait" && double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
        {
            for (long frames = (long)Math.Round(seconds / Engine.FrameLength); frames > 0; frames--)
            {
                if (Engine.Frame() && frames == 1)
                    Engine.Frame();
            }
        }
        else if (Press(words[0], rest) && Engine.Frame())
            Engine.Frame();
        return Screen();
    }

    void Load(string rest)
    {
        var match = Regex.Match(rest, @"^(.*?)(?:\s+(\d+))?$");
        string scene = match.Groups[1].Value;
        if (!Scenes.Table.ContainsKey(scene))
        {
            Engine.Print("no scene named " + scene + "; the scenes: " + string.Join(", ", Scenes.Table.Keys));
            return;
        }
        if (match.Groups[2].Success)
            Levels.game = int.Parse(match.Groups[2].Value);
        SceneManager.LoadScene(scene);
        if (Engine.Frame())
            Engine.Frame();
    }

    /// <summary>Calls a public method of an active component, as a button or an input field does.</summary>
    bool Press(string name, string argument)
    {
        string component = name.Contains('.') ? name.Substring(0, name.LastIndexOf('.')) : null;
        string method = name.Substring(name.LastIndexOf('.') + 1);
        var targets = Engine.Running().OfType<MonoBehaviour>()
            .Where(c => c.enabled && (component == null || c.GetType().Name == component))
            .Select(c => (c, m: c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
            .Where(t => t.m != null).ToList();
        if (targets.Count != 1)
        {
            Engine.Print(targets.Count == 0 ? "no active component has " + name
                : name + " is on " + string.Join(" and ", targets.Select(t => t.c.GetType().Name)) + "; say which, as Component." + method);
            return false;
        }
        var (target, m) = targets[0];
        var parameters = m.GetParameters();
        try
        {
            var args = parameters.Select(p => p.ParameterType == typeof(string) ? argument
                : Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            m.Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            Engine.Print("error: " + name + ": " + e.InnerException);
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException)
        {
            Engine.Print(name + " takes " + string.Join(", ", parameters.Select(p => p.ParameterType.Name + " " + p.Name)));
        }
        return true;
    }

    /// <summary>A text as the screen shows it: rich-text tags are not shown.</summary>
    public static string Plain(string text) => Regex.Replace(text, "</?(color|size|b|i)(=[^>]*)?>", "");

    /// <summary>
    /// The lines the stand-ins printed, then each text of an active object whose content changed,
    /// each object shown or hidden, and each sprite swapped.
    /// </summary>
    List<string> Screen()
    {
        var lines = new List<string>(Engine.Output);
        Engine.Output.Clear();
        var now = new Dictionary<object, string>();
        foreach (var go in Engine.Objects)
        {
            now[go] = go.activeSelf ? "shown" : "hidden";
            if (shown.TryGetValue(go, out string was) && was != now[go])
                lines.Add(go.name + " " + now[go]);
            if (!go.activeInHierarchy)
                continue;
            foreach (var c in go.Components)
            {
                string value = c is Text text ? Plain(text.text)
                    : c is Image image && image.sprite != null ? "sprite " + image.sprite.name : null;
                if (value == null)
                    continue;
                now[c] = value;
                if (shown.TryGetValue(c, out was) ? was != value : value != "")
                    lines.Add(go.name + ": " + value.Replace("\n", "\n  "));
            }
        }
        shown = now;
        return lines;
    }
}
