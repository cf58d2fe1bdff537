using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes as a new process would, and plays them with its commands.</summary>
static class Play
{
    public static StringWriter Log;

    /// <summary>A new process: no objects, settings or singletons, and no saves unless kept; then the host starts.</summary>
    public static void Boot(bool keepSaves = false)
    {
        Engine.Reset();
        Engine.Seed(7);
        foreach (Type t in new[] { typeof(Manager), typeof(ObjectPool), typeof(EventManager), typeof(SaveManager) })
            t.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Manager.isEnding = false;
        if (!keepSaves) Application.persistentDataPath = Directory.CreateTempSubdirectory("game").FullName;
        Console.SetOut(Log = new StringWriter());
        Host.Start();
    }

    /// <summary>The game scene on the home screen.</summary>
    public static Manager Home(bool keepSaves = false)
    {
        Boot(keepSaves);
        Run("frames 400");
        return Manager.Instance;
    }

    /// <summary>Level 1 in play, the player at its spawn.</summary>
    public static Manager Level1()
    {
        Home();
        Run("click StartBtn", "frames 160");
        return Manager.Instance;
    }

    public static string Run(params string[] lines)
    {
        string said = null;
        foreach (string line in lines) said = Host.Run(line);
        return said;
    }

    public static GameObject Find(string name) { return Engine.Find(name); }

    public static Vector3 At(string name) { return Engine.Find(name).transform.position; }

    public static string Text(string name) { return Host.Run("text " + name); }

    /// <summary>Puts the player at x on level 1's ground and lets it settle.</summary>
    public static PlayerControl Stand(float x, float y = -2.7f)
    {
        Manager.Instance.player.transform.position = new Vector3(x, y, 0);
        Run("frames 2");
        return Manager.Instance.player.GetComponent<PlayerControl>();
    }
}
