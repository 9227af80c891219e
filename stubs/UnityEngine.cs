// A plain stand-in for the Unity engine, which can't be had here: only what src/ and example/ use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class CreateAssetMenu : Attribute
{
    public string fileName, menuName;
    public int order;
}

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static readonly Vector3 right = new Vector3(1, 0, 0);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public record struct Quaternion(float x, float y, float z, float w)
{
    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        var turn = new System.Numerics.Quaternion(rotation.x, rotation.y, rotation.z, rotation.w);
        var turned = System.Numerics.Vector3.Transform(new(point.x, point.y, point.z), turn);
        return new Vector3(turned.X, turned.Y, turned.Z);
    }
}

public class Object
{
    public string name;
    private bool m_destroyed;

    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var copy = new GameObject(original.name);
        copy.SetActive(false);
        foreach (Component component in original.m_components)
        {
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.m_components.Add(clone);
        }
        foreach (Transform child in original.transform.m_children) { Instantiate(child.gameObject, copy.transform); }
        copy.transform.SetParent(parent);
        copy.SetActive(original.activeSelf);
        return copy;
    }

    /// <summary>
    /// Unity destroys the target and its children at the end of the frame. This stub detaches and
    /// removes only the target, and does so at once.
    /// </summary>
    public static void Destroy(GameObject target)
    {
        target.SetActive(false);
        target.transform.SetParent(null);
        target.m_destroyed = true;
        GameObject.s_scene.Remove(target);
    }

    public static void DontDestroyOnLoad(GameObject target) => target.m_kept = true;

    public static bool operator ==(Object a, Object b) => (a is null || a.m_destroyed) ? (b is null || b.m_destroyed) : ReferenceEquals(a, b);

    public static bool operator !=(Object a, Object b) => !(a == b);
}

public class GameObject : Object
{
    internal static readonly List<GameObject> s_scene = new();
    internal readonly List<Component> m_components = new();
    internal bool m_kept;

    public readonly Transform transform;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        s_scene.Add(this);
    }

    /// <summary>
    /// Unlike Unity, which wakes a component added to an active object at once, this stub calls no
    /// Awake or OnEnable here. They wait for SetActive(true).
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        m_components.Add(component);
        return component;
    }

    public T GetComponent<T>() => m_components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        if (value == activeSelf) { return; }
        activeSelf = value;
        foreach (MonoBehaviour behaviour in m_components.OfType<MonoBehaviour>().ToList())
        {
            if (value) { behaviour.Enable(); } else { behaviour.Send("OnDisable"); }
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    internal readonly List<Transform> m_children = new();
    private Transform m_parent;

    public Vector3 localPosition;
    public Quaternion rotation = new Quaternion(0, 0, 0, 1);

    /// <summary>
    /// Matches direct children by name only, while Unity's Find also accepts slash-separated paths.
    /// </summary>
    public Transform Find(string name) => m_children.Find(child => child.gameObject.name == name);

    public void SetParent(Transform parent)
    {
        m_parent?.m_children.Remove(this);
        m_parent = parent;
        m_parent?.m_children.Add(this);
    }
}

public class MonoBehaviour : Component
{
    private static readonly List<(MonoBehaviour behaviour, string method, float time)> s_invokes = new();
    private static readonly HashSet<MonoBehaviour> s_awoken = new(), s_started = new();

    public void Invoke(string methodName, float time) => s_invokes.Add((this, methodName, Time.time + time));

    /// <summary>
    /// Only non-public methods are found here, so a public Awake or Update is never called, unlike
    /// in Unity.
    /// </summary>
    internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);

    internal void Enable()
    {
        if (s_awoken.Add(this)) { Send("Awake"); }
        Send("OnEnable");
    }

    public static void RunFrame(float seconds)
    {
        Time.time += seconds;
        foreach (var due in s_invokes.FindAll(invoke => invoke.time <= Time.time))
        {
            s_invokes.Remove(due);
            if (due.behaviour.gameObject != null) { due.behaviour.Send(due.method); }
        }
        foreach (GameObject live in GameObject.s_scene.FindAll(live => live.activeSelf))
        {
            foreach (MonoBehaviour behaviour in live.m_components.OfType<MonoBehaviour>())
            {
                if (s_started.Add(behaviour)) { behaviour.Send("Start"); }
                behaviour.Send("Update");
            }
        }
    }
}

public class ScriptableObject : Object { }

public class Texture2D : Object
{
    public Texture2D(int width, int height) { }
}

public class Material : Object
{
    public Texture2D mainTexture;
    public Vector2 mainTextureOffset, mainTextureScale;
}

public class Renderer : Component
{
    private Material m_material;

    public Material material => m_material ??= new Material();
}

public class Animator : Component
{
    /// <summary>
    /// Does nothing in this stub, while Unity sets the named trigger parameter.
    /// </summary>
    public void SetTrigger(string name) { }
}

public enum ForceMode { Impulse }

public class Rigidbody : Component
{
    public Vector3 velocity;

    public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);

    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Time
{
    public static float time;
}
