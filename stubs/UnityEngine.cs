// A stand-in for the Unity engine, not the engine: what Gra's scripts call, and the host's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine;

public class GameObject
{
    public string tag = "Untagged";
    public Transform transform = new();
    readonly List<Component> components = new();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// A method name that no script defines is skipped silently here, unlike Unity, whose
    /// SendMessage logs an error when no receiver exists.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var script in components.OfType<MonoBehaviour>())
        {
            script.Call(methodName, value);
        }
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public void Invoke(string methodName, float time) => Time.later.Add((Time.time + time, () => Call(methodName, null)));

    internal void Call(string methodName, object value)
    {
        var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation = new(Numerics.Quaternion.Identity);

    public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = new(rotation.value
        * Numerics.Quaternion.CreateFromYawPitchRoll(yAngle * MathF.PI / 180, xAngle * MathF.PI / 180, zAngle * MathF.PI / 180));
}

public record struct Vector3(float x, float y, float z)
{
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static float Distance(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z).magnitude;
    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

public record struct Vector2(float x, float y);

public record struct Quaternion(Numerics.Quaternion value)
{
    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        var p = Numerics.Vector3.Transform(new(point.x, point.y, point.z), rotation.value);
        return new(p.X, p.Y, p.Z);
    }
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Time
{
    public static float deltaTime = 0.02f, time;
    internal static readonly List<(float at, Action call)> later = new();

    public static void Advance()
    {
        time += deltaTime;
        foreach (var due in later.FindAll(l => l.at <= time))
        {
            later.Remove(due);
            due.call();
        }
    }
}

public static class Input
{
    public static readonly Dictionary<string, float> axes = new();
    public static readonly HashSet<KeyCode> keysDown = new();
    /// <summary>
    /// An axis that was never set reads 0 here, unlike Unity, which throws for an axis not in its
    /// input settings.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public enum KeyCode { C }

public static class Cursor
{
    public static CursorLockMode lockState;
}

public enum CursorLockMode { None, Locked, Confined }

public class Camera : Behaviour { }

public class Animator : Component
{
    public readonly Dictionary<string, bool> parameters = new();
    public void SetBool(string name, bool value) => parameters[name] = value;
    /// <summary>
    /// A trigger stays true here once set, unlike Unity, where a transition consumes and resets it.
    /// </summary>
    public void SetTrigger(string name) => parameters[name] = true;
}

public class AudioSource : Component
{
    public bool isPlaying;
    public float volume, pitch;
    public void Play() => isPlaying = true;
}

public class Rigidbody : Component { }

public struct LayerMask { }

public class Collider : Component { }

public class CharacterController : Collider
{
    public Vector3 velocity;
    public bool isGrounded;

    /// <summary>
    /// Move adds the motion with no collision check and leaves isGrounded as it was set, unlike
    /// Unity's, which sweeps against colliders and updates isGrounded.
    /// </summary>
    public void Move(Vector3 motion)
    {
        var p = transform.position;
        transform.position = new(p.x + motion.x, p.y + motion.y, p.z + motion.z);
        velocity = new(motion.x / Time.deltaTime, motion.y / Time.deltaTime, motion.z / Time.deltaTime);
    }
}

public class Collision
{
    public GameObject gameObject;
}

public static class Debug
{
    public static void LogError(object message) => Console.Error.WriteLine(message);
}

public static class Gizmos
{
    public static Color color;
    public static readonly List<(Color color, Vector3 center, float radius)> wireSpheres = new();
    public static void DrawWireSphere(Vector3 center, float radius) => wireSpheres.Add((color, center, radius));
}

public record struct Color(float r, float g, float b, float a)
{
    public static Color red => new(1, 0, 0, 1);
}
