using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the game as the example does, on PlayerPrefs of its own, and plays it through the
/// example's commands.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid() + ".txt");
        // Statics start afresh in a new process.
        GamePlay.NextButtonClicked = false;
        MenuManager.LevelNo = 0;
        Console.SetOut(output);
        Program.Launch();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.path);
    }

    protected string[] Printed { get { return output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).ToArray(); } }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    protected static GameObject Find(string name) { return Program.Find(name, false); }

    protected static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

    protected static bool Active(string name) { return Find(name).activeInHierarchy; }

    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    // Chooses the level from the menu, with the tutorial already seen, and runs its first frame.
    protected void Level(int level)
    {
        PlayerPrefs.SetInt("Tutorial", 1);
        Application.LoadLevel("Menu");
        Engine.Frame();
        Do("press LevelSelect " + level);
        Engine.Frame();
    }
}
