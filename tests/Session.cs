// Drives the scene and loop the start program runs, with its own saved data, and the program's
// commands; what the game prints is kept in Output.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Session : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected Session()
    {
        Console.SetOut(Output);
        PlayerPrefs.path = prefs;
        Engine.Reset();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    /// <summary>Starts the program anew; saved data is kept.</summary>
    protected void Start()
    {
        Engine.Reset();
        Program.Start();
    }

    protected bool Do(params string[] commands)
    {
        foreach (string c in commands)
            if (!Program.Run(c, Output)) return false;
        return true;
    }

    protected static GameObject Get(string name) { return Engine.Objects.First(g => g.name == name); }
    protected static T Get<T>(string name) where T : class { return Get(name).GetComponent<T>(); }
    protected static bool Active(string name) { return Get(name).activeInHierarchy; }
    protected static float Scale(string name) { return Get(name).transform.localScale.x; }
    protected static string Text(string name) { return Get<tk2dTextMesh>(name).text; }
    protected static string Sprite(string name) { return Get<tk2dBaseSprite>(name).spriteName; }
    protected static float X(string name) { return Get(name).transform.position.x; }
    protected static float Y(string name) { return Get(name).transform.position.y; }

    /// <summary>Launch, wait for the title, go to the shop page.</summary>
    protected void ToShop()
    {
        Start();
        Do("wait 2", "DownArrow", "Space", "wait 0.5");
    }

    /// <summary>From the title by remote into a run.</summary>
    protected void ToRun()
    {
        ToShop();
        Do("DownArrow", "Space", "wait 1.5");
    }

    /// <summary>Stops the segment loader and clears what it placed, so a test places its own.</summary>
    protected static void Quiet()
    {
        Get("MainScene").SendMessage("GameOver");
        foreach (Transform t in Get("Obstacles").transform) t.Recycle();
    }

    protected static GameData Data { get { return Get<GameData>("GameData"); } }

    /// <summary>Takes an obstacle or pickup from the segment loader's pool and puts it at x, y.</summary>
    protected static GameObject Place(string prefab, float x, float y)
    {
        CreatObstacles creat = Get<CreatObstacles>("MainScene");
        var field = (Transform)typeof(CreatObstacles).GetField(char.ToLower(prefab[0]) + prefab.Substring(1)).GetValue(creat);
        Transform t = ObjectPoolExtensions.Get(field, Get("Obstacles").transform);
        t.position = new Vector3(x, y, 0);
        return t.gameObject;
    }
}
