using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh world for each test: the engine, every singleton and the user data start anew.</summary>
public static class World
{
    public static void Fresh(bool keepData = false)
    {
        Engine.Reset();
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        if (!keepData)
        {
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "wordgame-tests", Guid.NewGuid().ToString("N"));
        }
    }

    /// <summary>Runs the first scene as the player does: its start object boots the game; Welcome gets its content.</summary>
    public static void Boot()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (s, m) => { if (s.name == "Welcome") UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Scene/Welcome")); };
        new GameObject("Start").AddComponent<WordGameStart>();
        Engine.Step();
        Engine.Step();
    }

    public static GameObject Find(string name) =>
        Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject).FirstOrDefault(g => g.name == name);

    public static void Tap(string name)
    {
        GameObject go = Find(name);
        Assert.True(go != null, "no active object " + name);
        Assert.True(Engine.Tap(go), "nothing took the tap on " + name);
        Engine.Step();
    }
}
