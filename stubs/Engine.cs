// Stand-in for the Unity engine's objects, components and frame loop: it runs the game's scripts
// without the engine. Engine is the host's side.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object {
    internal static readonly List<GameObject> pendingDestroy = new List<GameObject>();
    public string name;

    public static void Destroy(GameObject obj) => pendingDestroy.Add(obj);

    public static void DontDestroyOnLoad(GameObject target) => target.keep = true;

    public override string ToString() => name;
}

public class GameObject : Object {
    internal static readonly List<GameObject> all = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    internal bool keep;
    bool activeSelf = true;
    public string tag = "Untagged";
    public readonly Transform transform;

    public GameObject(string name) {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new() {
        T component = new T { name = name, gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Calls the method on every script that has it, public or not, and does nothing when none has
    /// it; Unity's default SendMessage logs an error when no receiver is found.
    /// </summary>
    public void SendMessage(string methodName, object value) {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
            behaviour.Call(methodName, value);
        }
    }

    public static GameObject Find(string name) => all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

    public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

    internal void Remove() {
        all.Remove(this);
        activeSelf = false;
        transform.children.ForEach(child => child.gameObject.Remove());
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Behaviour : Component {
    /// <summary>
    /// Only the object's active state counts here: this stub has no enabled flag, unlike Unity's
    /// Behaviour.
    /// </summary>
    public bool isActiveAndEnabled => gameObject.activeInHierarchy;
}

public class MonoBehaviour : Behaviour {
    internal bool started;

    internal void Call(string methodName, params object[] args) {
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }
}

// Positions are world positions: moving a parent does not carry its children.
public class Transform : Component {
    internal readonly List<Transform> children = new List<Transform>();
    Transform parentTransform;
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;

    public Transform parent {
        get => parentTransform;
        set {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];
}

public class Camera : Behaviour {
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
}

public static class Engine {
    public static void Start() {
        GameObject.all.Clear();
        Time.timeScale = 1;
        Application.quitRequested = false;
        Load(0);
    }

    public static void Frame() {
        if (SceneManager.pending >= 0) {
            Load(SceneManager.pending);
        }
        foreach (MonoBehaviour behaviour in Behaviours(GameObject.all).Where(b => !b.started)) {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        Behaviours(GameObject.all).ForEach(b => b.Call("Update"));
        foreach (GameObject obj in Object.pendingDestroy) {
            obj.Remove();
            obj.transform.parent = null;
        }
        Object.pendingDestroy.Clear();
        Input.down.Clear();
    }

    static void Load(int buildIndex) {
        SceneManager.pending = -1;
        GameObject.all.Where(o => o.transform.parent == null && !o.keep).ToList().ForEach(o => o.Remove());
        int first = GameObject.all.Count;
        SceneManager.Open(buildIndex);
        // Awake runs only for objects that a scene build made, and only after the whole scene
        // exists; Unity calls it as each object is created, including at runtime.
        Behaviours(GameObject.all.Skip(first)).ForEach(b => b.Call("Awake"));
    }

    static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> objects) =>
        objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.isActiveAndEnabled).ToList();
}
