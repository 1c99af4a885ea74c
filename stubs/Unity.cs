// Stand-in for the Unity engine (UnityEngine): only the members src/ and example/ call. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// This stub disables and drops the object at once; Unity waits until after the current Update
    /// loop and also calls OnDestroy.
    /// </summary>
    public static void Destroy(GameObject gameObject)
    {
        gameObject.SetActive(false);
        GameObject.All.Remove(gameObject);
    }

    // No scene loading here.
    public static void DontDestroyOnLoad(Object target) { }
}

public class GameObject : Object
{
    internal static readonly List<GameObject> All = new();
    internal readonly List<Component> components = new();
    public readonly Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        All.Add(this);
    }

    public bool activeSelf { get; private set; } = true;
    public T AddComponent<T>() where T : Component => (T)Add(typeof(T));
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    private Component Add(Type type)
    {
        foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>())
        {
            if (!components.Any(required.type.IsInstanceOfType)) Add(required.type);
        }
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        if (activeSelf)
        {
            component.Enable();
        }
        return component;
    }

    /// <summary>
    /// Here an object has no hierarchy, so switching it off does not switch off anything under it
    /// as Unity does.
    /// </summary>
    public void SetActive(bool value)
    {
        if (activeSelf != value)
        {
            activeSelf = value;
            components.ToList().ForEach(c => { if (value) c.Enable(); else c.Send("OnDisable"); });
        }
    }
}

public class Component : Object
{
    internal bool awake, started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void Enable()
    {
        if (!awake)
        {
            awake = true;
            Send("Awake");
        }
        Send("OnEnable");
    }

    internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public
        | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class MonoBehaviour : Component { }

// The game loop, run a frame at a time.
public static class Engine
{
    public static void RunFrame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Tween.Step(deltaTime);
        foreach (string message in new[] { "Start", "Update", "LateUpdate" })
        {
            foreach (Component c in GameObject.All.SelectMany(g => g.components).ToList())
            {
                // Start runs once, before the first Update.
                if (c.gameObject.activeSelf && c.started == (message != "Start"))
                {
                    c.started = true;
                    c.Send(message);
                }
            }
        }
    }

    // Drops every object and tween, as a fresh start would.
    public static void Reset()
    {
        GameObject.All.Clear();
        Tween.Running.Clear();
    }
}

public class Transform : Component
{
    public Vector3 position, localScale = Vector3.one;
    // Here a rotation holds its three angles.
    public Vector3 rotation;
    public Transform parent;
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public class Sprite : Object { }

public class AudioClip : Object { }

public class Renderer : Component
{
    public int sortingOrder;
}

public class SpriteRenderer : Renderer
{
    public Sprite sprite;
}

public class AudioSource : Component
{
    /// <summary>
    /// Prints the clip's name instead of playing it; the tests read these lines.
    /// </summary>
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
}

public static class Time
{
    public static float deltaTime;
}

public static class Mathf
{
    public static int FloorToInt(float f) => (int)Math.Floor(f);
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Application
{
    /// <summary>
    /// Settable and set to the working folder here; in Unity it is a read-only, per-user data
    /// folder.
    /// </summary>
    public static string persistentDataPath = Environment.CurrentDirectory;
}

public class RequireComponent : Attribute
{
    public readonly Type type;
    public RequireComponent(Type type) => this.type = type;
}

public class ExecuteInEditMode : Attribute { }
