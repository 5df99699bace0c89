// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts,
// the other stand-ins and the example call. There is no window, renderer or sound device;
// GameObject.Run plays the frames of the scene that the example lays out in code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    /// <summary>
    /// Only null counts as false here; in Unity a destroyed object also tests false.
    /// </summary>
    public static implicit operator bool(Object value) => value != null;
}

public class Component : Object
{
    public GameObject gameObject;
    internal int stage;
    public Transform transform => gameObject.transform;
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Transform parent;
}

public class MonoBehaviour : Component
{
    public static void print(object message) => Debug.Log(message);
    public void Invoke(string methodName, float time) => GameObject.invokes.Add((this, methodName, Time.time + time));
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new();
    internal static List<(Component target, string method, float time)> invokes = new();
    public string tag = "Untagged";
    public Transform transform;
    List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this, name = name };
        scene.Add(this);
    }

    /// <summary>
    /// Awake waits for the next frame of Run here, while Unity calls it during AddComponent on an
    /// active object.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this, name = name };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// The transform is not in the component list, so GetComponent&lt;Transform&gt;() gives null
    /// here, unlike Unity.
    /// </summary>
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// A method that no component has is skipped silently here; by default Unity logs an error when
    /// a message finds no receiver.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components.ToList())
        {
            Call(component, methodName, value);
        }
    }

    public static GameObject Find(string name) => scene.Find(gameObject => gameObject.name == name);

    // Each frame: Awake on new components, Start on those not started, Update on all, then due Invokes.
    public static void Run(float seconds)
    {
        string[] messages = { "Awake", "Start", "Update" };
        for (int frame = (int)Math.Round(seconds / Time.deltaTime); frame > 0; frame--)
        {
            for (int stage = 0; stage < 3; stage++)
            {
                foreach (Component component in scene.SelectMany(gameObject => gameObject.components).Where(component => component.stage == stage).ToList())
                {
                    component.stage = Math.Min(stage + 1, 2);
                    Call(component, messages[stage]);
                }
            }
            foreach (var invoke in invokes.Where(invoke => invoke.time <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                Call(invoke.target, invoke.method);
            }
            Time.time += Time.deltaTime;
        }
    }

    static void Call(Component target, string method, object value = null) => target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(target, value == null ? null : new[] { value });
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float distance = Distance(current, target);
        if (distance <= maxDistanceDelta)
        {
            return target;
        }
        float part = maxDistanceDelta / distance;
        return new Vector3(current.x + (target.x - current.x) * part, current.y + (target.y - current.y) * part, current.z + (target.z - current.z) * part);
    }

    public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public static class Time
{
    /// <summary>
    /// This is a fixed step here; Unity measures each frame's real duration.
    /// </summary>
    public static float deltaTime = 0.02f;
    public static float time;
}

public static class Random
{
    static System.Random random = new System.Random();
    public static int Range(int min, int max) => random.Next(min, max);
}

public class Renderer : Component
{
    public Material material;
}

public class Material : Object { }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public void Play() => Debug.Log(name + " plays " + clip.name);
}

public static class PlayerPrefs
{
    static Dictionary<string, int> values = new();
    public static int GetInt(string key) => values.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => values[key] = value;
}

public static class SystemInfo
{
    public static int systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
}

public static class QualitySettings
{
    static int level;
    /// <summary>
    /// This stub only stores the index and ignores the second argument; Unity also applies the
    /// level's settings.
    /// </summary>
    public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
    public static int GetQualityLevel() => level;
}

public static class Application
{
    public static string loadedLevelName;

    public static void LoadLevel(string name)
    {
        loadedLevelName = name;
        GameObject.scene.Clear();
        GameObject.invokes.Clear();
    }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public record struct Rect(float x, float y, float width, float height);

public static class Screen
{
    public static int width = 1280;
    public static int height = 800;
}

public class GUITexture : Component
{
    public Rect pixelInset;
}
