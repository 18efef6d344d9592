// Stand-in for the Unity engine, not Unity: objects, components, messages, scenes and frames,
// only as far as the game's scripts use them. Engine is the host's side (example/ and tests).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool dead;

    public static implicit operator bool(Object o) => o != null && !o.dead;

    /// <summary>
    /// Searches every object, inactive ones included, and returns the first match; Unity's
    /// FindObjectOfType returns only active objects.
    /// </summary>
    public static T FindObjectOfType<T>() => Engine.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    // Copies the object with its children and components; references inside the copy point to the copies.
    public static GameObject Instantiate(GameObject original)
    {
        Dictionary<object, object> map = new();
        GameObject copy = Copy(original, map);
        MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", Engine.All);
        foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Engine.All | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    // Core-library values such as List stay shared with the original, and
                    // unserialized fields are copied as well; Unity copies only serialized data,
                    // and it gives the copy its own lists.
                    if (v != null && map.TryGetValue(v, out object m))
                        f.SetValue(c, m);
                    else if (v != null && v.GetType().IsDefined(typeof(SerializableAttribute), false) && v.GetType().Assembly != typeof(object).Assembly)
                        f.SetValue(c, clone.Invoke(v, null));
                }
        copy.name = original.name + "(Clone)";
        copy.Refresh();
        return copy;
    }

    static GameObject Copy(GameObject o, Dictionary<object, object> map)
    {
        var g = new GameObject(o.name) { activeSelf = o.activeSelf };
        map[o] = g;
        map[o.transform] = g.transform;
        g.transform.position = o.transform.position;
        g.transform.rotation = o.transform.rotation;
        foreach (Component c in o.components.Where(c => c != o.transform))
        {
            var k = (Component)c.MemberwiseClone();
            if (k is MonoBehaviour b)
                b.awoke = b.on = b.started = false;
            g.components.Add(k);
            map[c] = k;
        }
        foreach (Transform child in o.transform.children)
            Copy(child.gameObject, map).transform.SetParent(g.transform);
        return g;
    }
}

public class GameObject : Object
{
    internal List<Component> components = new();
    /// <summary>
    /// New objects join the scene being built, or else the first loaded scene; Unity puts them in
    /// the active scene.
    /// </summary>
    internal Scene loadedIn = Engine.loading ?? Engine.scenes.FirstOrDefault();
    public Transform transform { get; }
    public bool activeSelf { get; internal set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public Scene scene => transform.parent == null ? loadedIn : transform.parent.gameObject.scene;

    public GameObject(string name = "GameObject")
    {
        this.name = name;
        components.Add(transform = new Transform { gameObject = this });
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        Refresh();
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public void SetActive(bool value)
    {
        activeSelf = value;
        Refresh();
    }

    /// <summary>
    /// A message that no script handles is dropped silently; Unity's default RequireReceiver option
    /// logs an error.
    /// </summary>
    public void SendMessage(string methodName, object value)
    {
        foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
            b.Call(methodName, value);
    }

    // Awake and OnEnable when active in the hierarchy, OnDisable when not; held back while a scene is built.
    internal void Refresh()
    {
        if (dead || Engine.loading != null)
            return;
        foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
            if (activeInHierarchy)
                b.Wake();
            else if (b.on)
            {
                b.on = false;
                b.Call("OnDisable");
            }
        foreach (Transform child in transform.children.ToArray())
            child.gameObject.Refresh();
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T[] GetComponents<T>() => gameObject.GetComponents<T>();
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    internal bool awoke, on, started;
    internal bool Live => enabled && awoke && gameObject.activeInHierarchy;

    // A message: the script's own method of that name, looked up through its base classes too.
    internal void Call(string message, params object[] args)
    {
        for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(message, Engine.All | BindingFlags.DeclaredOnly);
            if (m != null)
            {
                // Exceptions propagate out of Frame here and stop the frame; Unity logs a script's
                // exception and keeps calling the other scripts.
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
                return;
            }
        }
    }

    internal void Wake()
    {
        if (!awoke)
        {
            awoke = true;
            Call("Awake");
        }
        if (enabled && !on)
        {
            on = true;
            Call("OnEnable");
        }
    }
}

public class Transform : Component
{
    Vector3 local;
    internal List<Transform> children = new();
    public Quaternion rotation = Quaternion.identity;
    public Transform parent { get; private set; }
    public int childCount => children.Count;
    public Vector3 forward => rotation * new Vector3(0, 0, 1);

    public Vector3 position
    {
        // Children only add the parent's position and ignore its rotation and scale, which Unity's
        // world position includes.
        get => parent == null ? local : parent.position + local;
        set => local = parent == null ? value : value - parent.position;
    }

    public Transform GetChild(int index) => children[index];
    public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

    public void SetParent(Transform p)
    {
        Vector3 world = position;
        parent?.children.Remove(this);
        parent = p;
        p?.children.Add(this);
        position = world;
    }
}

// The host's side of the engine: scene content, frames and key presses.
public static class Engine
{
    internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    internal static List<GameObject> objects = new();
    internal static List<Scene> scenes = new();
    internal static List<(string name, LoadSceneMode? mode)> pending = new();
    internal static Dictionary<string, Action> content = new();
    internal static HashSet<KeyCode> keys = new(), next = new();
    internal static Scene loading;

    public static void Register(string scene, Action build) => content[scene] = build;
    public static void Press(KeyCode key) => next.Add(key);
    public static void Set(object target, string field, object value) => target.GetType().GetField(field, All).SetValue(target, value);

    public static void Reset()
    {
        objects.Clear();
        scenes.Clear();
        pending.Clear();
        next.Clear();
        SceneManager.Reset();
    }

    public static void Frame(int count = 1)
    {
        for (int i = 0; i < count; i++)
        {
            (keys, next) = (next, keys);
            var ops = pending.ToArray();
            pending.Clear();
            foreach (var (name, mode) in ops)
                if (mode == null)
                    Unload(name);
                else
                    Load(name, mode.Value);
            foreach (MonoBehaviour b in Behaviours())
                if (b.Live && !b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            // FixedUpdate runs exactly once per frame here; Unity runs it on a fixed timestep,
            // zero or several times per frame.
            foreach (string message in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour b in Behaviours())
                    if (b.Live && b.started)
                        b.Call(message);
            keys.Clear();
        }
    }

    static MonoBehaviour[] Behaviours() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();

    static void Load(string name, LoadSceneMode mode)
    {
        var scene = new Scene { name = name };
        scenes.Add(scene);
        loading = scene;
        content[name]();
        loading = null;
        foreach (GameObject o in scene.GetRootGameObjects())
            o.Refresh();
        SceneManager.Loaded(scene, mode);
    }

    static void Unload(string name)
    {
        Scene scene = SceneManager.GetSceneByName(name);
        GameObject[] gone = objects.Where(o => o.scene == scene).ToArray();
        foreach (MonoBehaviour b in gone.SelectMany(o => o.GetComponents<MonoBehaviour>()))
            if (b.awoke)
                b.Call("OnDestroy");
        foreach (GameObject o in gone)
        {
            o.dead = true;
            o.components.ForEach(c => c.dead = true);
            objects.Remove(o);
        }
        scenes.Remove(scene);
    }
}
