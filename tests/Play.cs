using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts scenes as the program does and reads what a player would see.</summary>
static class Play
{
    /// <summary>A first launch of the main menu writes the starting values; then the changes; then the scene.</summary>
    public static void Launch(int scene, Action changes = null)
    {
        Scenes.Register();
        Engine.QuitRequested = false;
        AudioListener.volume = 1;
        PlayerPrefs.DeleteAll();
        Engine.Load(0);
        changes?.Invoke();
        Engine.Load(scene);
        Engine.Frame();
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string Label(string name)
    {
        return Get<Text>(name + "Text").text;
    }

    public static bool Clickable(string name)
    {
        return Get<Button>(name).interactable;
    }

    public static string Log(Action action)
    {
        var output = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(output); }
        return log.ToString();
    }
}
