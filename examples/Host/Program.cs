// The start: does the engine's part and no more. It creates the boot scene's objects (a camera tagged
// MainCamera, SceneInitializer, LoadMainScene) and runs the stand-in's frame loop until Application.Quit,
// or for the number of frames given as the first argument (default 600, ten seconds of game time).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
        SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("Scene loaded: " + scene.name + " (" + mode + ")");

        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // SceneInitializer, taken by its simple name from the game's assembly.
        new GameObject("SceneInitializer").AddComponent(typeof(GDGameManager).Assembly.GetTypes().Single(type => type.Name == "SceneInitializer"));
        new GameObject("LoadMainScene").AddComponent<LoadMainScene>().MainCamera = camera.GetComponent<Camera>();

        int frame = 0;
        while (frame < frames && !Engine.QuitRequested)
        {
            Engine.Step();
            frame++;
        }
        Console.WriteLine("Stopped after " + frame + " frames in scene " + SceneManager.GetActiveScene().name);
    }
}
