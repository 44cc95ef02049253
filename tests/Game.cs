using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in static fields, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through examples/Player's commands, as a new run of the program.</summary>
class Game
{
    readonly Player player;
    readonly StringWriter log = new StringWriter();

    /// <summary>The static fields of the game's scripts as a new run of the program has them.</summary>
    static readonly Dictionary<FieldInfo, object> fresh = typeof(tool).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly)
        .ToDictionary(field => field, field => field.GetValue(null));

    public Game(params string[] commands)
    {
        foreach (var (field, value) in fresh)
        {
            field.SetValue(null, value);
        }
        Console.SetOut(log);
        player = new Player();
        Run(commands);
    }

    /// <summary>A new game on level 1, its story closed and its tips open.</summary>
    public static Game Level1() => new Game("click start LvStart jiazailv1", "click close_storytips storyTips closeStorytips", "send storyTips opengametips");

    /// <summary>Runs the commands; each answer must be ok.</summary>
    public void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.Equal("ok", Answer(command));
        }
    }

    public string Answer(string command) => player.Run(command);

    public string Log => log.ToString();

    /// <summary>Points the mouse at a world point (world units are pixels, the origin mid-screen).</summary>
    public void Point(float x, float y) => Run($"mouse {x + 400} {y + 300}");

    /// <summary>Places a shape from its toolbar at a world point and drops it; answers its name.</summary>
    public string Place(string shape, float x, float y)
    {
        Point(x, y);
        Run($"click {shape} {shape} {shape}_fangfa", $"click {shape} {shape} {shape}_fangfaend");
        return EngineLoop.Objects.Last(o => o.tag == shape).name;
    }

    /// <summary>Makes a shape of that tag: placed from the toolbar, or for a combined one, combined from two.</summary>
    public string Make(string shape) => shape switch
    {
        "sanjiaoxinzuhe" => Combine("sanjiaoxin", "sanjiaoxin"),
        "sanjiaoxin_sibianxinzuhe" => Combine("sanjiaoxin", "sibianxin"),
        _ => Place(shape, 0, 100),
    };

    /// <summary>Places the target at (-100, 0), the dragged shape at (100, 0), turns the latter half a
    /// circle and drags it onto the target; answers the new shape's name.</summary>
    public string Combine(string dragged, string target)
    {
        Place(target, -100, 0);
        string name = Place(dragged, 100, 0);
        Run($"click {name}/0/1 {name} {Edit(dragged)}", $"click {name}/0/2 {name} {dragged}_rotate", "touch 60");
        Run($"click {name}/1 {name} {dragged}_move");
        Point(-100, 0);
        Run("wait 0.1");
        return EngineLoop.Objects.Last(o => o.name.StartsWith("_Image")).name;
    }

    public static int Scene => SceneManager.GetActiveScene().buildIndex;
    public static GameObject Find(string name) => GameObject.Find(name);
    public static string Text(string name) => Find(name).GetComponent<Text>().text;
    public static List<string> Triggers(string name) => Find(name).GetComponent<Animator>().triggers;
    public static AudioSource Sound(string name) => Find(name).GetComponent<AudioSource>();

    public static string Edit(string shape) => shape == "zhengfangxin" ? "zhengfang_bianji" : shape + "_bianji";
}

