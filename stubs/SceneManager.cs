// A stand-in for the Unity engine's scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public record struct Scene(int buildIndex);

public static class SceneManager
{
    public static List<Action> scenes = new();
    static Scene active;

    public static Scene GetActiveScene() => active;

    // As in Unity, it loads after the current frame.
    public static void LoadScene(int buildIndex) =>
        Engine.timers.Add((Time.time, () =>
        {
            active = new Scene(buildIndex);
            GameObject.scene.Clear();
            Engine.timers.Clear();
            scenes[buildIndex]();
        }));
}
