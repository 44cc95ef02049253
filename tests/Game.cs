using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in static fields, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through examples/Player's commands, as a new run of the program.</summary>
class Game
{
    readonly Player player;
    readonly StringWriter log = new StringWriter();

    public Game(params string[] commands)
    {
        foreach (Type type in typeof(tool).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
            {
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
            type.TypeInitializer?.Invoke(null, null);
        }
        Console.SetOut(log);
        player = new Player();
        Run(commands);
    }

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

    public static GameObject Find(string name) => GameObject.Find(name);
}
