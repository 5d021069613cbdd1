// Stand-in for the Unity engine's scene manager. AddScene is the host's side.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public struct Scene {
    public string name;
    public int buildIndex;
}

public static class SceneManager {
    static readonly List<(Scene scene, Action build)> scenes = new List<(Scene, Action)>();
    static Scene active;
    internal static int pending = -1;

    public static void AddScene(string name, Action build) => scenes.Add((new Scene { name = name, buildIndex = scenes.Count }, build));

    internal static void Open(int buildIndex) {
        active = scenes[buildIndex].scene;
        scenes[buildIndex].build();
    }

    public static Scene GetActiveScene() => active;

    public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

    /// <summary>
    /// An unknown name gives -1, which cancels any pending load without a message; Unity logs an
    /// error instead.
    /// </summary>
    public static void LoadScene(string sceneName) => pending = scenes.FindIndex(s => s.scene.name == sceneName);

    public static void LoadSceneAsync(int sceneBuildIndex) => LoadScene(sceneBuildIndex);

    public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);
}
