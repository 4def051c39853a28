// Stand-in for the Unity engine, with Engine, a small frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine;

public class Object
{
    public string name;

    public static T Instantiate<T>(T original) where T : Object
    {
        var source = original as GameObject ?? (original as Component).gameObject;
        // Unlike Unity, the copy keeps the plain name without "(Clone)", copies no children, and
        // its components' references are not remapped to the copy.
        var copy = new GameObject(source.name) { tag = source.tag };
        copy.components = source.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        return copy as T ?? copy.components[source.components.IndexOf(original as Component)] as T;
    }

    public static T FindObjectOfType<T>() where T : Object => Engine.Active.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public string tag = "Untagged";
    /// <summary>
    /// Only activeSelf counts here: a child of an inactive parent still updates and is still found,
    /// unlike in Unity.
    /// </summary>
    public bool activeSelf = true;
    public Transform transform => GetComponent<Transform>();

    public GameObject(string name) { this.name = name; AddComponent<Transform>(); Engine.scene.Add(this); }
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public static GameObject Find(string name) => Engine.Active.FirstOrDefault(g => g.name == name);
    /// <summary>
    /// Gives null for an undefined tag, where Unity throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => Engine.Active.FirstOrDefault(g => g.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component { public Vector3 position; public Quaternion rotation; public Transform parent; }
public class Behaviour : Component { }
public class Collider : Component { public bool enabled = true; }
public class Camera : Behaviour { public float farClipPlane = 1000; }
/// <summary>
/// isPlaying stays true, while Unity's turns false when the clip ends.
/// </summary>
public class AudioSource : Behaviour { public bool isPlaying; public void Play() => isPlaying = true; }
public class Animator : Behaviour { public RuntimeAnimatorController runtimeAnimatorController; }
public class RuntimeAnimatorController : Object { }
public record WaitForSeconds(float seconds);
public struct Quaternion { }
public record struct Color(float r, float g, float b, float a);

/// <summary>
/// Moves straight toward the destination at a constant speed, without the navmesh pathing or
/// acceleration of Unity's agent.
/// </summary>
public class NavMeshAgent : Behaviour
{
    public float speed = 3.5f;
    Vector3? destination;
    public void SetDestination(Vector3 target) => destination = target;
    public float remainingDistance => Vector3.Distance(destination ?? transform.position, transform.position);
    void Update() { if (remainingDistance > 0) transform.position += (destination.Value - transform.position) * Math.Min(1, speed * Time.deltaTime / remainingDistance); }
}

public class MonoBehaviour : Behaviour
{
    public void Invoke(string methodName, float time) => Engine.Later(time, () => Engine.Call(this, methodName));
    public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
    public Vector3 normalized => this * (1 / Distance(this, default));
    public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class Time { public static float time, deltaTime = 0.02f; }
public static class Random { public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min); }

public static class PlayerPrefs
{
    /// <summary>
    /// Values live only in memory, unlike Unity's PlayerPrefs, which persist.
    /// </summary>
    static Dictionary<string, int> values = new();
    public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => values[key] = value;
}

public static class Engine
{
    internal static List<GameObject> scene = new();
    static HashSet<Behaviour> started = new();
    static List<(float at, Action act)> timers = new();
    internal static IEnumerable<GameObject> Active => scene.Where(g => g.activeSelf);

    public static void Reset() { scene.Clear(); started.Clear(); timers.Clear(); Time.time = 0; }

    public static void Run(float seconds)
    {
        for (float end = Time.time + seconds - 0.001f; Time.time < end;)
        {
            Time.time += Time.deltaTime;
            foreach (var b in Active.ToList().SelectMany(g => g.components.OfType<Behaviour>()))
            {
                if (started.Add(b)) Call(b, "Start");
                Call(b, "Update");
            }
            var due = timers.FindAll(t => t.at <= Time.time + 0.001f);
            timers.RemoveAll(due.Contains);
            due.ForEach(t => t.act());
        }
    }

    internal static void Later(float seconds, Action act) => timers.Add((Time.time + seconds, act));

    internal static void Step(IEnumerator routine)
    {
        if (routine.MoveNext()) Later(Math.Max((routine.Current as WaitForSeconds)?.seconds ?? 0, 0.01f), () => Step(routine));
    }

    internal static void Call(object target, string method)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
            if (t.GetMethod(method, Instance | Public | NonPublic | DeclaredOnly, Type.EmptyTypes) is { } m)
            {
                m.Invoke(target, null);
                return;
            }
    }
}
