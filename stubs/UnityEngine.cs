// A plain stand-in for the Unity engine: the members the scripts call, and Host, the engine's own part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public static GameObject Instantiate(GameObject original)
    {
        // The copy keeps the original's name, where Unity appends "(Clone)". It is always active,
        // and its components are shallow copies.
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.position = original.transform.position;
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        Host.objects.Add(copy);
        return copy;
    }

    public static void Destroy(GameObject obj, float t = 0) => Host.doomed.Add((obj, Host.time + t));
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    public bool activeSelf = true;
    public Transform transform = new();
    public List<Component> components = new();

    public GameObject(string name) => this.name = name;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public static GameObject Find(string name) => Host.Active().FirstOrDefault(o => o.name == name);
    /// <summary>
    /// Gives an empty array for a tag that no object has, whereas Unity throws for a tag that is
    /// not defined.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Active().Where(o => o.tag == tag).ToArray();
    public void SendMessage(string method, object value) { foreach (var c in components.ToList()) Host.Call(c, method, value); }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class MonoBehaviour : Component { }
public class Transform { public Vector3 position; }
/// <summary>
/// Velocity is only stored: nothing here moves the object, unlike Unity's physics.
/// </summary>
public class Rigidbody2D : Component { public Vector2 velocity; }
public class Collider2D : Component { }
public class Collision2D { }
public class SerializeField : Attribute { }
public class AudioSource : Component { public void Play() => Console.WriteLine("sound: " + gameObject.name); }

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    /// <summary>
    /// Prints only x and y, where Unity prints all three components.
    /// </summary>
    public override string ToString() => $"({x:0.##}, {y:0.##})";
}

public record struct Vector2(float x, float y)
{
    public static Vector2 up => new(0, 1);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
}

public static class Input
{
    internal static string[] down;
    public static bool GetKeyDown(string key) => down.Contains(key);
    public static bool GetMouseButtonDown(int button) => down.Contains("mouse" + button);
}

public static class Time { public static float timeScale = 1, deltaTime; }
/// <summary>
/// Only sets the flag that ends Program's input loop, while Unity closes the player.
/// </summary>
public static class Application { public static void Quit() => Host.quit = true; }

public static class Random
{
    static readonly System.Random random = new();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new();
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Host
{
    public static List<GameObject> objects = new();
    public static Action<string> build;
    public static bool quit;
    internal static float time;
    internal static List<(GameObject obj, float due)> doomed = new();
    static readonly HashSet<Component> started = new();

    public static List<GameObject> Active() => objects.Where(o => o.activeSelf).ToList();
    internal static void Call(Component c, string method, params object[] args) =>
        c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);

    // One frame of these seconds with these keys down ("mouse0": the left button).
    public static void Step(float seconds, params string[] keys)
    {
        Input.down = keys;
        Time.deltaTime = seconds * Time.timeScale;
        time += Time.deltaTime;
        var scripts = Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        foreach (var s in scripts.Where(started.Add)) Call(s, "Start");
        foreach (var s in scripts) Call(s, "Update");
        foreach (var d in doomed.Where(d => d.due <= time).ToList()) { objects.Remove(d.obj); doomed.Remove(d); }
    }
}
