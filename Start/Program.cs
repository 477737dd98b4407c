// The start: registers the two scenes the code uses, boots the first and runs the frame loop with the console.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public const string FirstScene = "Loading";

    public static void Main(string[] args)
    {
        RegisterScenes();
        Host.Boot(FirstScene);
        HostConsole.Run(Console.In, Console.Out);
    }

    // The first scene holds LoadingMain; every later load goes to "gameScene", whose camera's StartScene adds the root class.
    public static void RegisterScenes()
    {
        Host.RegisterScene(FirstScene, () => new GameObject("LoadingMain").AddComponent<LoadingMain>());
        Host.RegisterScene("gameScene", () =>
        {
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            // The camera looks down on the fishing ground (the x-z plane), 3.6 units to half the screen's height.
            camera.transform.position = new Vector3(0, 100, 0);
            camera.transform.eulerAngles = new Vector3(90, 0, 0);
            camera.AddComponent<Camera>().orthographicSize = 3.6f;
            new GameObject("EventSystem").AddComponent<EventSystem>();
            // A canvas as the engine makes one: Canvas, CanvasScaler, GraphicRaycaster.
            GameObject canvas = new GameObject("MainCanvas");
            canvas.AddComponent<Canvas>();
            // Drawn by that camera: the screen's pixels laid on its view, 0.01 of a unit each.
            canvas.transform.position = new Vector3(0, 50, 0);
            canvas.transform.eulerAngles = new Vector3(90, 0, 0);
            canvas.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            canvas.AddComponent<CanvasScaler>();
            canvas.AddComponent<GraphicRaycaster>();
            new GameObject("Directional Light").AddComponent<Light>();
            // Last, so the root it adds finds the other roots already there.
            camera.AddComponent<StartScene>();
        });
    }
}
