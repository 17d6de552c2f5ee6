using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the player, as a person starts it: a fresh process's statics, its own save folder,
/// the scene table and the typed commands.
/// </summary>
public class Session
{
    public readonly string Home;
    public readonly List<string> Lines = new List<string>();
    Player player = new Player();

    /// <summary>The statics of the game and the engine stand-in as a process starts with them.</summary>
    static List<(FieldInfo, object)> initial = typeof(Levels).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes())
        .Where(t => !t.IsGenericTypeDefinition)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null) is Array array ? array.Clone() : f.GetValue(null))).ToList();

    public Session(string home = null, string culture = "en-US")
    {
        // A new process starts with every static at its initial value.
        foreach (var (field, value) in initial)
            field.SetValue(null, value is Array array ? array.Clone() : value is string || value == null || value.GetType().IsValueType ? value : Activator.CreateInstance(value.GetType(), true));
        Home = home ?? Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        Lines.AddRange(player.Start());
    }

    public List<string> Do(params string[] commands)
    {
        var printed = commands.SelectMany(player.Do).ToList();
        Lines.AddRange(printed);
        return printed;
    }

    public string SaveFile => Path.Combine(Home, "game-saves", "GameData.dat");

    public GameObject Object(string name) => Engine.Objects.Last(o => o.name == name && o.parent == null);

    public string Text(string name) => Player.Plain(Object(name).GetComponentInChildren<Text>().text);

    /// <summary>Reads a question such as "12 : 4 = ? " and works out its result.</summary>
    public static int Solve(string question)
    {
        var m = Regex.Match(question, @"(\d+)\s*([-+x:])\s*(\d+)");
        int a = int.Parse(m.Groups[1].Value), b = int.Parse(m.Groups[3].Value);
        return m.Groups[2].Value == "+" ? a + b : m.Groups[2].Value == "-" ? a - b : m.Groups[2].Value == "x" ? a * b : a / b;
    }

    /// <summary>The index of the button, among buttons[0..3], that shows the question's result, or one that does not.</summary>
    public int Button(string question, string buttons, bool right = true) =>
        Enumerable.Range(0, 4).First(i => (Text(buttons + "[" + i + "]") == Solve(Text(question)).ToString()) == right);

    /// <summary>Whether a quad of a four-quad board shows a question whose buttons are open.</summary>
    public bool QuadOpen(int quad) => Text("UI_Text_mathQuestion[" + quad + "]") != "???"
        && Object("UI_Button_mathAnswersQuad" + (quad + 1) + "[0]").GetComponent<Button>().interactable;

    /// <summary>Presses the right answer, or a wrong one, on a quad of a four-quad board: GetButtonNumber quad x 4 + slot.</summary>
    public void AnswerQuad(int quad, bool right = true) =>
        Do("GetButtonNumber " + (quad * 4 + Button("UI_Text_mathQuestion[" + quad + "]", "UI_Button_mathAnswersQuad" + (quad + 1), right)));
}
