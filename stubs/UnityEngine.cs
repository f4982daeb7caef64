// A stand-in for the Unity engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public record struct Vector2(float x, float y)
{
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);

    public void Normalize() => this = x == 0 && y == 0 ? this : this * (1 / MathF.Sqrt(x * x + y * y));
}

public struct Vector3
{
    public float x, y, z;
}

public struct Quaternion
{
    public static Quaternion identity;
}

public record struct Color(float r, float g, float b, float a)
{
    public static Color red = new(1, 0, 0, 1);
}

public static class Time
{
    public static float deltaTime = 0.02f, time;
}

public static class Random
{
    public static float Range(float min, float max) => min + (max - min) * System.Random.Shared.Next(16777217) / 16777216f;

    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<string> down = new();

    public static float GetAxisRaw(string name) => axes.GetValueOrDefault(name);

    public static bool GetButtonDown(string name) => down.Contains(name);
}

public class Transform
{
    public Vector3 position, eulerAngles;

    /// <summary>
    /// Only z is applied, unlike Unity, which rotates about all three axes.
    /// </summary>
    public void Rotate(float x, float y, float z) => eulerAngles.z += z;
}

public class GameObject
{
    public static List<GameObject> scene = new();
    public string name, tag;
    public Transform transform = new();
    public Component[] components;

    public GameObject(string name, string tag, params Component[] components)
    {
        this.name = name;
        this.tag = tag;
        this.components = components;
        Array.ForEach(components, c => c.gameObject = this);
    }

    public static GameObject Find(string name) => scene.Find(o => o.name == name);

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    /// <summary>
    /// Looks only at this object, unlike Unity, which also searches its children.
    /// </summary>
    public T GetComponentInChildren<T>() => GetComponent<T>();

    internal Component Copy() => (Component)MemberwiseClone();
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) =>
        Engine.timers.Add((Time.time + time, () => Engine.Send(this, methodName)));

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The copy keeps the original name and ignores the rotation, unlike Unity, which appends
        // (Clone) and applies the rotation.
        var copy = new GameObject(original.name, original.tag, original.components.Select(c => c.Copy()).ToArray());
        copy.transform.position = position;
        GameObject.scene.Add(copy);
        return copy;
    }

    public static void Destroy(GameObject obj, float t = 0) =>
        Engine.timers.Add((Time.time + t, () => GameObject.scene.Remove(obj)));
}

public class AudioSource : Component
{
    public void Play() => Console.WriteLine(gameObject.name);
}

public class SpriteRenderer : Component
{
    public Color color;
}

public class Collider2D : Component
{
}

public class Rigidbody2D : Component
{
    public Vector2 linearVelocity;
    public float linearVelocityY { set => linearVelocity.y = value; }
}

public static class Engine
{
    public static List<(float due, Action run)> timers = new();
    static HashSet<Component> started = new();

    /// <summary>
    /// Only non-public methods are found, unlike Unity, which also calls public message methods.
    /// </summary>
    public static void Send(object target, string message, params object[] args) =>
        target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(target, args);

    public static void Step()
    {
        var components = GameObject.scene.SelectMany(o => o.components).ToList();
        components.Where(started.Add).ToList().ForEach(c => Send(c, "Start"));
        components.ForEach(c => Send(c, "FixedUpdate"));
        foreach (var body in components.OfType<Rigidbody2D>())
        {
            body.transform.position.x += body.linearVelocity.x * Time.deltaTime;
            body.transform.position.y += body.linearVelocity.y * Time.deltaTime;
        }
        var colliders = components.OfType<Collider2D>();
        foreach (var a in colliders)
        {
            foreach (var b in colliders)
            {
                Vector3 p = a.transform.position, q = b.transform.position;
                // Sent every frame while two colliders are within 1 unit, unlike Unity, which
                // calls OnTriggerEnter2D only when contact begins.
                if (a != b && float.Hypot(p.x - q.x, p.y - q.y) < 1)
                {
                    Array.ForEach(a.gameObject.components, c => Send(c, "OnTriggerEnter2D", b));
                }
            }
        }
        components.ForEach(c => Send(c, "Update"));
        Time.time += Time.deltaTime;
        // A timer that a scene load took out no longer runs.
        foreach (var timer in timers.Where(t => t.due <= Time.time).ToList().Where(timers.Remove))
        {
            timer.run();
        }
        Input.down.Clear();
    }
}
