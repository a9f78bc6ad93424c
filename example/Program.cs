// The start: plays the host's part for the PongMenu scene. It builds the scene's objects, shows
// the highscores that Menu.Start puts up, then holds the mouse over each button named on the
// command line for a frame and prints what Menu did.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        Menu menu = camera.AddComponent<Menu>();
        menu.highscore = new GameObject("Highscore").AddComponent<TextMesh>();
        menu.highscoreBO = new GameObject("BreakOut Highscore").AddComponent<TextMesh>();
        string[] names = { "PlayGameButton", "1PlayGameButton", "PlayBreakoutButton", "PlayAirHockeyButton",
            "PlaySpaceInvadersButton", "PlayTest", "PlayTIM", "QuitGameButton" };
        var places = new Dictionary<string, Vector3>();
        for (int i = 0; i < names.Length; i++)
        {
            var button = new GameObject(names[i]);
            button.AddComponent<Collider>().size = new Vector3(8, 2, 1);
            button.transform.position = places[names[i]] = new Vector3(0, 12 - 3 * i, 0);
        }
        Engine.Step(0.02f);
        Console.WriteLine(menu.highscore.text);
        Console.WriteLine(menu.highscoreBO.text);
        foreach (string name in args)
        {
            Application.loadedLevelName = null;
            Application.quitRequested = false;
            Input.mouseButtons.Add(0);
            Input.mousePosition = places.TryGetValue(name, out Vector3 place) ? place : new Vector3(30, 0, 0);
            Engine.Step(0.02f);
            string did = Application.quitRequested ? "quit" : Application.loadedLevelName is null ? "nothing" : "loaded " + Application.loadedLevelName;
            Console.WriteLine(name + ": " + did);
        }
    }
}
