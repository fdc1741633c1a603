// Stand-in for the Unity engine (the host, not rebuilt): the members the scripts call, and Frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal static List<(Object obj, float due)> doomed = new();

    public static void Destroy(Object obj, float t = 0) => doomed.Add((obj, Time.time + t));

    internal virtual void Remove() { }

    /// <summary>
    /// Copies only the components after the transform, each shallowly, with no children and no
    /// rotation, unlike Unity, which clones the whole hierarchy and applies the rotation.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)");
        copy.components.AddRange(original.components.Skip(1).Select(c => (Component)c.MemberwiseClone()));
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform.localPosition = position;
        return copy;
    }
}

public class GameObject : Object
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    public Transform transform;
    public bool activeSelf = true;

    public GameObject(string name, params Type[] types)
    {
        this.name = name;
        all.Add(this);
        // Every transform here is a RectTransform, as in a UI scene.
        foreach (var type in types.Prepend(typeof(RectTransform))) AddComponent(type);
    }

    public bool activeInHierarchy => activeSelf && all.Contains(this) && (transform.parent?.gameObject.activeInHierarchy ?? true);
    public void SetActive(bool value) => activeSelf = value;
    public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        var c = (Component)Activator.CreateInstance(type);
        c.name = name;
        c.gameObject = this;
        transform ??= (Transform)c;
        components.Add(c);
        Frames.Call(c, "Awake");
        return c;
    }

    internal override void Remove() => all.Remove(this);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal override void Remove() => gameObject.components.Remove(this);
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => Frames.Resume(this, routine);
    public static void print(object message) => Debug.Log(message);
}

public class Transform : Component
{
    public Vector3 localPosition, localScale = Vector3.one;
    public Transform parent { get; private set; }
    List<Transform> children = new();
    public int childCount => children.Count;

    public void SetParent(Transform p)
    {
        parent?.children.Remove(this);
        parent = p;
        p?.children.Add(this);
    }

    public Transform Find(string path) => path.Split('/').Aggregate(this, (t, n) => t?.children.Find(c => c.name == n));
}

public class RectTransform : Transform { public Vector2 anchoredPosition; }

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => default;
    public static Vector3 one => new(1, 1, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
    /// <summary>
    /// Clamps t only at 1, so a negative t extrapolates, unlike Unity's Lerp, which clamps t to 0
    /// to 1.
    /// </summary>
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => t < 1 ? a + (b + a * -1) * t : b;
}

public record struct Vector2(float x, float y);
public struct Quaternion { public static Quaternion identity; }

public class WaitForSeconds(float seconds) { internal float seconds = seconds; }

public class SerializeField : Attribute { }

public static class PlayerPrefs
{
    /// <summary>
    /// Values stay in memory for this process only, unlike Unity, which saves them.
    /// </summary>
    static Dictionary<string, int> ints = new();
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Application
{
    public static string openedURL;
    /// <summary>
    /// Records and logs the URL and opens nothing, unlike Unity.
    /// </summary>
    public static void OpenURL(string url) => Debug.Log("OpenURL " + (openedURL = url));
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Time { public static float time; }

public static class Input
{
    public static Vector3 mousePosition;
    public static bool[] mouseButtons = new bool[3];
    public static bool GetMouseButton(int button) => mouseButtons[button];
}

public class Camera : Behaviour
{
    /// <summary>
    /// Gives the first camera on an active object, whether enabled or tagged or not, unlike Unity,
    /// which wants an enabled camera tagged MainCamera.
    /// </summary>
    public static Camera main => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Camera>()).FirstOrDefault();

    // 100 screen pixels to a world unit, the screen's corner at the camera.
    public Vector3 ScreenToWorldPoint(Vector3 p) => transform.localPosition + p * 0.01f;
}

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool isPlaying;
    /// <summary>
    /// The flag stays on until Stop is called, unlike Unity, where isPlaying turns false when the
    /// clip ends.
    /// </summary>
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class ParticleSystem : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public class Sprite : Object { }
public class SpriteRenderer : Behaviour { public Sprite sprite; }
public class SpriteMask : Behaviour { }
public class BoxCollider : Behaviour { }
public class BoxCollider2D : Behaviour { }
public class PolygonCollider2D : Behaviour { }
public class Rigidbody2D : Component { public bool simulated = true; }

public class Animator : Behaviour
{
    public string state;
    public void Play(string stateName) => state = stateName;
}

public class LineRenderer : Behaviour
{
    Vector3[] points = [];
    public float widthMultiplier;
    public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
    public void SetPosition(int index, Vector3 position) => points[index] = position;
    public Vector3 GetPosition(int index) => points[index];
}

// The frame loop, for the host: Run plays frames of 1/60 s, at least one.
public static class Frames
{
    static int count;
    static List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new();

    public static void Run(float seconds)
    {
        for (int n = Math.Max(1, (int)MathF.Round(seconds * 60)); n > 0; n--)
        {
            // Time advances a fixed 1/60 s per frame, unlike Unity, where it follows real time.
            Time.time = ++count / 60f;
            var behaviours = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            behaviours.ForEach(b => Call(b, "Update"));
            foreach (var r in routines.Where(r => Due(r.due)).ToList())
            {
                routines.Remove(r);
                Resume(r.owner, r.routine);
            }
            DG.Tweening.DOTween.Step();
            foreach (var d in Object.doomed.Where(d => Due(d.due)).ToList())
            {
                Object.doomed.Remove(d);
                d.obj?.Remove();
            }
        }
    }

    static bool Due(float due) => due <= Time.time + 1e-4f;

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (owner.gameObject.activeInHierarchy && routine.MoveNext())
            routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 1 / 60f)));
    }

    internal static void Call(object target, string method) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
}
