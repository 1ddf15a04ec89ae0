// Stands in for the Unity engine, not rebuilt: what the scripts call, and a frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class Object
{
    public string name;
    /// <summary>
    /// Unlike Unity, which destroys the object or component at the end of the frame, this stub
    /// removes a GameObject from the list at once, and passing a component removes nothing.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.all.Remove(obj as GameObject);
}

public class GameObject : Object
{
    public static List<GameObject> all = new();
    internal List<Component> components = new();
    public int layer;
    public bool activeSelf = true;
    public readonly Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
        transform = AddComponent<Transform>();
    }

    internal bool active => activeSelf && transform.parent?.gameObject.active != false;

    /// <summary>
    /// Unlike Unity, this only sets the flag; no OnEnable or OnDisable is called.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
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
    internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition, localScale = new(1, 1, 1);
    public Quaternion localRotation = Quaternion.Euler(0, 0, 0);

    public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
    public Vector3 position => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public Vector3 right => rotation * new Vector3(1, 0, 0);

    public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
}

public static class Engine
{
    static readonly HashSet<MonoBehaviour> started = new();

    public static void Reset()
    {
        GameObject.all.Clear();
        started.Clear();
        Input.before.Clear();
        Application.quitRequested = false;
        SceneManagement.SceneManager.loadedScene = null;
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var scripts = GameObject.all.Where(g => g.active).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
        foreach (var script in scripts.Where(started.Add))
            script.Call("Start");
        foreach (var script in scripts.Where(s => s.enabled))
            script.Call("Update");
        Input.before = new(Input.held);
    }
}

public static class Time
{
    public static float deltaTime, time;
}

public enum KeyCode { Space, E, Q, Tab }

public static class Input
{
    public static HashSet<KeyCode> held = new(), before = new();
    public static Dictionary<string, float> axes = new();
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
    public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
}

public static class Application
{
    public static bool quitRequested;
    public static void Quit() => quitRequested = true;
}

public class Animator : Behaviour
{
    readonly Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class AudioClip : Object
{
    public float length;
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public float volume = 1, pitch = 1;
    float endTime;

    public bool isPlaying => Time.time < endTime;

    public void Play()
    {
        // Unlike Unity, where pitch changes the playback speed, this stub ends playback after the
        // clip's length whatever the pitch.
        endTime = Time.time + clip.length;
        Console.WriteLine($"{gameObject.name} plays {clip.name}, volume {volume:0.00}, pitch {pitch:0.00}");
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }

    internal N.Vector3 numerics => new(x, y, z);
    public static Vector3 up => new(0, 1, 0);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.numerics + b.numerics);
    public static Vector3 operator *(Vector3 a, float d) => new(a.numerics * d);
    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public struct Quaternion
{
    N.Quaternion numerics;

    public float y => numerics.Y;

    public static Quaternion Euler(float x, float y, float z) => new() { numerics = N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };
    public static Quaternion operator *(Quaternion a, Quaternion b) => new() { numerics = a.numerics * b.numerics };
    public static Vector3 operator *(Quaternion q, Vector3 v) => new(N.Vector3.Transform(v.numerics, q.numerics));
}

public static class Mathf
{
    public const float Deg2Rad = MathF.PI / 180;

    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Random
{
    /// <summary>
    /// Unlike Unity, whose float Range can return max, this stub stays below max.
    /// </summary>
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public class BoxCollider : Component
{
    internal N.Vector3 min => transform.position.numerics - transform.localScale.numerics / 2;
    internal N.Vector3 max => min + transform.localScale.numerics;
}

public struct RaycastHit
{
    public Transform transform;
}

public struct LayerMask
{
    public int value;
    public static implicit operator LayerMask(int value) => new() { value = value };
}

public static class Physics
{
    internal static BoxCollider Touched(Vector3 position, float radius, LayerMask layerMask) => GameObject.all.Where(g => g.active && (layerMask.value >> g.layer & 1) == 1)
        .Select(g => g.GetComponent<BoxCollider>()).FirstOrDefault(b => b != null && N.Vector3.Distance(N.Vector3.Clamp(position.numerics, b.min, b.max), position.numerics) <= radius);

    public static bool CheckSphere(Vector3 position, float radius, LayerMask layerMask) => Touched(position, radius, layerMask) != null;

    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, LayerMask layerMask)
    {
        hitInfo = default;
        for (float d = 0; d <= maxDistance && hitInfo.transform == null; d += 0.01f)
            hitInfo.transform = Touched(origin + direction * d, 0, layerMask)?.transform;
        return hitInfo.transform != null;
    }
}

public class CharacterController : Component
{
    // Feet, 1 below the middle, that end up in a box stand on its top.
    public void Move(Vector3 motion)
    {
        transform.localPosition += motion;
        var box = Physics.Touched(transform.position + Vector3.up * -1, 0, ~0);
        if (box != null)
            transform.localPosition.y = box.max.Y + 1;
    }
}
