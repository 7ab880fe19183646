// A stand-in for the Unity engine (and SceneManagement.cs): what src/Assets calls and example/ needs to
// drive it. It draws nothing, plays no sound and runs no physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Unity's Instantiate returns the new copy; this one returns nothing.
    /// </summary>
    public static void Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, transform = { position = position, rotation = rotation } };
        foreach (var component in original.components)
            copy.Add((Component)component.MemberwiseClone());
    }

    /// <summary>
    /// Removes the object at once, whereas Unity destroys it after the current Update loop. A
    /// Component passed here becomes null through the cast and removes nothing.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public string tag;
    public Transform transform = new();
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new() => Add(new T());

    internal T Add<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public static GameObject Find(string name) => scene.Find(o => o.activeSelf && o.name == name);

    public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.activeSelf && o.tag == tag).ToArray();

    /// <summary>
    /// When no component has the method, this returns silently, whereas Unity by default logs an
    /// error for a message with no receiver.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components.ToArray())
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
}

public class MonoBehaviour : Component { }

public class Collider2D : Component { }

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 localScale = new(1, 1, 1);

    public void Translate(float x, float y, float z)
    {
        var angle = rotation.eulerAngles.z / Mathf.Rad2Deg;
        position = new(position.x + x * MathF.Cos(angle) - y * MathF.Sin(angle), position.y + x * MathF.Sin(angle) + y * MathF.Cos(angle), position.z + z);
    }
}

public struct Vector2(float x, float y)
{
    public float x = x, y = y;

    public override string ToString() => $"({x:F2}, {y:F2})";
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    public Vector3 eulerAngles;

    public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = new(x, y, z) };
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;

    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class Animator : Component
{
    Dictionary<string, float> parameters = new();

    public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;

    public void SetFloat(string name, float value) => parameters[name] = value;

    public bool GetBool(string name) => GetFloat(name) == 1;

    public float GetFloat(string name) => parameters.GetValueOrDefault(name);
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public bool isPlaying;

    public void Play() => isPlaying = true;
}

public static class Input
{
    public static string[] buttonsDown = { };
    public static Dictionary<string, float> axes = new();

    public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);

    public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
}

public static class Time
{
    public static float fixedDeltaTime = 0.02f;
}

public static class Random
{
    public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
}

public static class Screen
{
    public static int width, height;
    public static bool fullScreen;

    public static void SetResolution(int width, int height, bool fullscreen) => (Screen.width, Screen.height, fullScreen) = (width, height, fullscreen);
}

public static class Application
{
    public static bool quitRequested;

    public static void Quit() => quitRequested = true;
}
