// Stand-in for the Unity engine: the members that src/ calls, and a frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude == 0 ? this : this * (1 / magnitude);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    /// <summary>
    /// Comparison is exact here, while Unity's == treats vectors within a tiny distance as equal.
    /// </summary>
    public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    /// <summary>
    /// The angles are stored as given, while Unity derives Euler angles from a quaternion,
    /// normalised to 0–360.
    /// </summary>
    public Vector3 eulerAngles;

    public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    public override string ToString() => eulerAngles.ToString();
}

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The copy keeps the original's name, while Unity appends (Clone).
        GameObject copy = new GameObject(original.name) { tag = original.tag };
        Dictionary<object, object> own = new() { [original] = copy };
        copy.components = original.components.Select(c => (Component)(own[c] = c.MemberwiseClone())).ToList();
        foreach (Component c in copy.components)
        {
            foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.GetValue(c) is object value && own.ContainsKey(value)))
            {
                f.SetValue(c, own[f.GetValue(c)]);
            }
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    /// <summary>
    /// Removes the object at once, while Unity destroys it after the current frame's updates.
    /// </summary>
    public static void Destroy(GameObject obj) => Scene.objects.Remove(obj);
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public string tag;
    public bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Scene.objects.Add(this);
    }

    public Transform transform => GetComponent<Transform>();
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Scene.objects.Find(g => g.activeSelf && g.name == name);

    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

// Yaw 0 looks along +z, a positive yaw turns toward +x, a positive pitch looks down.
public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;

    float yaw => rotation.eulerAngles.y * MathF.PI / 180;
    float pitch => rotation.eulerAngles.x * MathF.PI / 180;
    public Vector3 forward => new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
    public Vector3 right => new Vector3(MathF.Cos(yaw), 0, -MathF.Sin(yaw));

    public void LookAt(Vector3 target)
    {
        Vector3 d = target - position;
        rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
    }
}

public enum ForceMode
{
    Force
}

public class Rigidbody : Component
{
    public Vector3 linearVelocity;
    public float linearDamping;

    /// <summary>
    /// Ignores mass and applies the force at once, while Unity divides by mass during the physics
    /// step.
    /// </summary>
    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => linearVelocity += force * Time.deltaTime;
}

public class SphereCollider : Component
{
    public float radius;
}

public class Collision
{
    public SphereCollider collider;
    public GameObject gameObject => collider.gameObject;
}

public class AudioSource : Component
{
    public bool isPlaying;

    /// <summary>
    /// Prints the name instead of playing a clip. isPlaying stays true until Stop, while Unity
    /// clears it when the clip ends.
    /// </summary>
    public void Play()
    {
        isPlaying = true;
        Console.WriteLine("sound: " + gameObject.name);
    }

    public void Stop() => isPlaying = false;
}

public static class Time
{
    public const float deltaTime = 0.02f;
}

public static class Random
{
    public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public enum CursorLockMode
{
    Locked
}

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible;
}

public class ScriptableObject : Object
{
}

public class Texture2D : Object
{
}

public static class Scene
{
    public static List<GameObject> objects = new();
    static HashSet<MonoBehaviour> started = new();
    static HashSet<(SphereCollider, SphereCollider)> touching = new();

    static List<T> Live<T>() => objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();
    static bool InScene(Component c) => c.gameObject.activeSelf && objects.Contains(c.gameObject);

    static void Send(Component c, string method, params object[] args)
    {
        if (InScene(c))
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
        }
    }

    /// <summary>
    /// FixedUpdate runs once per frame and no gravity acts, unlike Unity's fixed clock and default
    /// gravity.
    /// </summary>
    public static void Step()
    {
        List<MonoBehaviour> behaviours = Live<MonoBehaviour>();
        behaviours.Where(started.Add).ToList().ForEach(b => Send(b, "Start"));
        behaviours.ForEach(b => Send(b, "Update"));
        behaviours.ForEach(b => Send(b, "FixedUpdate"));
        foreach (Rigidbody r in Live<Rigidbody>())
        {
            r.linearVelocity *= 1 / (1 + r.linearDamping * Time.deltaTime);
            if (r.linearVelocity.magnitude < 0.05f)
            {
                r.linearVelocity = new Vector3();
            }
            r.transform.position += r.linearVelocity * Time.deltaTime;
        }
        List<SphereCollider> spheres = Live<SphereCollider>();
        foreach (SphereCollider a in spheres)
        {
            foreach (SphereCollider b in spheres)
            {
                if (a == b || !InScene(a) || !InScene(b) || (a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
                {
                    touching.Remove((a, b));
                }
                else if (touching.Add((a, b)))
                {
                    // Overlap alone raises the event here, while Unity needs a Rigidbody and also
                    // pushes the bodies apart.
                    a.gameObject.components.ForEach(c => Send(c, "OnCollisionEnter", new Collision { collider = b }));
                }
            }
        }
    }
}
