using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scenes in code as the scene files would hold them; each test starts from a reset.</summary>
public abstract class Play : IDisposable
{
    protected Play() { Fresh(); }

    /// <summary>A new run: empty scene, saved data and the game's statics cleared.</summary>
    protected static void Fresh()
    {
        Engine.Reset();
        AdsManager.instance = null;
        GameStateManager.instance = null;
        GameStateManager.rateScreenCounter = 1;
        GameStateManager.adsCounter = CarSelect.adsCounter = LevelSelect.adsCounter = 0;
        OnColliderEnter.instance = null;
    }

    public void Dispose() { Engine.Reset(); }

    /// <summary>A component on a new object, its unset fields wired and setup run before it wakes.</summary>
    protected static T Make<T>(Action<T> setup = null, string tag = "Untagged") where T : Component, new()
    {
        var go = new GameObject(typeof(T).Name) { tag = tag };
        go.SetActive(false);
        T c = Engine.Wire(go.AddComponent<T>());
        setup?.Invoke(c);
        go.SetActive(true);
        return c;
    }

    protected static Collider Body(string tag)
    {
        var go = new GameObject(tag) { tag = tag };
        return go.AddComponent<Collider>();
    }

    protected static GameObject Tagged(string tag, int count = 1)
    {
        GameObject go = null;
        for (int i = 0; i < count; i++) go = new GameObject(tag) { tag = tag };
        return go;
    }

    protected static GameObject[] Inactive(int count)
    {
        var list = new GameObject[count];
        for (int i = 0; i < count; i++) { list[i] = new GameObject("item" + i); list[i].SetActive(false); }
        return list;
    }

    /// <summary>Runs the given seconds of frames of 0.02 s.</summary>
    protected static void Run(float seconds) { Engine.Step(0.02f, (int)Math.Round(seconds / 0.02f)); }

    /// <summary>What the action writes to the console.</summary>
    protected static string Logged(Action action)
    {
        var log = new System.IO.StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(new System.IO.StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true }); }
        return log.ToString();
    }

    protected static string Typed(TextTyper typer) { return typer.GetComponent<Text>().text; }

    protected static GameStateManager Manager()
    {
        return Make<GameStateManager>(g => g.gameObject.AddComponent<AudioSource>());
    }

    /// <summary>A level scene: the manager, a LevelManager with one car prefab, and the follow camera.</summary>
    protected static LevelManager Level(Action<LevelManager> setup = null)
    {
        Manager();
        GameObject car = Engine.Prefab("Car");
        car.tag = "Car";
        car.AddComponent<PlayerMovement>();
        var cam = new GameObject("Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.AddComponent<SmoothFollow>();
        return Make<LevelManager>(l =>
        {
            l.player = new[] { car };
            l.objective = "Reach the end";
            l.levelCash = 500;
            l.minutes = 1;
            l.seconds = 0;
            setup?.Invoke(l);
        });
    }
}
