// The start: loads the main menu and lets a person play with typed commands:
// click NAME, wait SECONDS, show.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Engine.Load(0);
Engine.Frame();
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    if (words[0] == "click" && words.Length == 2)
        Scenes.Click(words[1]);
    else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        Engine.Run(seconds);
    else if (words[0] == "show")
        Show();
    else if (words[0] != "")
        Console.WriteLine("Commands: click NAME, wait SECONDS, show");
}

/// <summary>What the screen would show: the scene, the screen, the camera, the volume, then each active object.</summary>
static void Show()
{
    var camera = UnityEngine.Object.FindObjectOfType<Camera>();
    Console.WriteLine($"scene {Application.loadedLevel}, screen {Screen.width}x{Screen.height}, camera rect {(camera == null ? "none" : camera.rect.ToString())}, volume {AudioListener.volume}");
    foreach (var go in Engine.ActiveObjects)
    {
        string text = go.GetComponent<Text>() != null ? $" \"{go.GetComponent<Text>().text}\"" : "";
        string color = go.GetComponent<Graphic>() != null ? " " + go.GetComponent<Graphic>().color : "";
        string button = go.GetComponent<Button>() == null ? "" : go.GetComponent<Button>().interactable ? " clickable" : " not clickable";
        string light = go.GetComponent<Renderer>() != null ? " light " + go.GetComponent<Renderer>().material.GetColor("_Color") : "";
        Console.WriteLine($"  {go.name} at {go.transform.position}{text}{color}{button}{light}");
    }
}
