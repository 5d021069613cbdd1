// Stand-in for the Unity engine's services and plain types; there is no sound device. Input.SetKey
// and Application.quitRequested are the host's side.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Time {
    public static float timeScale = 1;

    /// <summary>
    /// Each frame is a fixed 1/60 second times timeScale; Unity measures real frame time.
    /// </summary>
    public static float deltaTime => timeScale / 60f;
}

public enum KeyCode { Escape, UpArrow, DownArrow }

public static class Input {
    static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
    internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

    // A key newly held is also down for this frame.
    public static void SetKey(KeyCode key, bool isHeld) {
        if (!isHeld) {
            held.Remove(key);
        } else if (held.Add(key)) {
            down.Add(key);
        }
    }

    public static bool GetKey(KeyCode key) => held.Contains(key);

    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}

public static class PlayerPrefs {
    /// <summary>
    /// Values stay in memory only, and ints share the float table, so GetInt of a SetFloat value
    /// truncates; Unity saves prefs to disk.
    /// </summary>
    static readonly Dictionary<string, float> values = new Dictionary<string, float>();

    public static int GetInt(string key) => (int)values.GetValueOrDefault(key);

    public static float GetFloat(string key) => values.GetValueOrDefault(key);

    public static void SetInt(string key, int value) => values[key] = value;

    public static void SetFloat(string key, float value) => values[key] = value;

    public static bool HasKey(string key) => values.ContainsKey(key);

    public static void DeleteAll() => values.Clear();
}

public static class Application {
    public static bool quitRequested;

    public static int loadedLevel => SceneManagement.SceneManager.GetActiveScene().buildIndex;

    public static void Quit() => quitRequested = true;
}

public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Screen {
    public static int sleepTimeout;
}

public static class SleepTimeout {
    public const int NeverSleep = -1;
}

public class AudioClip : Object {
    public AudioClip(string name) => this.name = name;
}

public class Sprite : Object {
    public Sprite(string name) => this.name = name;
}

public class AudioSource : Behaviour {
    public float volume = 1;
    public AudioClip clip;
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;

    public void PlayOneShot(AudioClip clip) {
    }
}

public class Rigidbody : Component {
}

public class Collider : Component {
}

public class Collision {
}

public class WaitForSecondsRealtime {
    public WaitForSecondsRealtime(float time) {
    }
}

public class SerializeField : Attribute {
}

public class TooltipAttribute : Attribute {
    public TooltipAttribute(string tooltip) {
    }
}
