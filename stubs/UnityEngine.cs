// Stand-in for the Unity engine, with a plain frame loop in Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // Unlike Unity, whose clone keeps the original's active state, this copy is always active
        // and gets only the tag and shallow copies of the components after the Transform.
        var copy = new GameObject { tag = original.tag };
        foreach (var component in original.components.Skip(1))
            copy.Add((Component)component.MemberwiseClone());
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new();
    internal List<Component> components = new();
    internal bool started;
    public string tag = "Untagged";
    public bool activeSelf = true;

    public GameObject()
    {
        scene.Add(this);
        Add(new Transform());
    }

    public Transform transform => (Transform)components[0];
    public Component AddComponent(Type type) => Add((Component)Activator.CreateInstance(type));
    internal Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => this.tag == tag;
    public void SetActive(bool value) => activeSelf = value;
    /// <summary>
    /// A tag Unity has not defined gives an empty array here, where Unity throws.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.activeSelf && o.CompareTag(tag)).ToArray();

    public void SendMessage(string methodName, params object[] value)
    {
        foreach (var component in components)
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, value);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
}

public class Transform : Component
{
    public Vector3 position, eulerAngles, localScale = new(1, 1, 1);
    public Quaternion rotation;
    public void Rotate(Vector3 eulers) => eulerAngles += eulers;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    /// <summary>
    /// Unlike Unity, no mass or gravity applies.
    /// </summary>
    public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
}

public class Collider : Component { }
public class Renderer : Component { public Material material; }
public class Material { }
public class ScriptableObject { }
public class Texture2D { }

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Vector2(float x, float y) { public float x = x, y = y; }

public struct Quaternion { }

public static class Time
{
    public static float deltaTime = 0.02f, time;
}

public static class Random
{
    static System.Random random = new();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Debug
{
    public static void LogError(object message) => Console.Error.WriteLine(message);
}

public class WaitForSeconds(float seconds) { internal float seconds = seconds; }

public static class Engine
{
    internal static List<(IEnumerator routine, float wake)> routines = new();

    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add((routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
    }

    public static void Step()
    {
        Time.time += Time.deltaTime;
        var scene = GameObject.scene.Where(o => o.activeSelf).ToList();
        foreach (var o in scene.Where(o => !o.started))
        {
            o.started = true;
            o.SendMessage("Start");
        }
        foreach (var o in scene)
            o.SendMessage("FixedUpdate");
        foreach (var body in scene.SelectMany(o => o.components.OfType<Rigidbody>()))
            body.transform.position += body.velocity * Time.deltaTime;
        var colliders = scene.SelectMany(o => o.components.OfType<Collider>());
        foreach (var a in colliders)
            foreach (var b in colliders)
            {
                var d = a.transform.position - b.transform.position;
                // Unity sends OnTriggerEnter once when trigger colliders start to overlap; this
                // sends it every frame while the centres are under one unit apart.
                if (a != b && a.gameObject.activeSelf && b.gameObject.activeSelf && d.x * d.x + d.y * d.y + d.z * d.z < 1)
                    a.gameObject.SendMessage("OnTriggerEnter", b);
            }
        foreach (var o in scene.Where(o => o.activeSelf))
            o.SendMessage("Update");
        var due = routines.FindAll(r => r.wake <= Time.time);
        routines.RemoveAll(due.Contains);
        due.ForEach(r => Resume(r.routine));
    }
}
