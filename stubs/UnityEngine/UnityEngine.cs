// A stand-in for the Unity engine: only what src/, the example and the tests call.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Imitates the few Unity types the program uses, with Engine.Frame giving each added component its
/// Start, then its Update, then resuming coroutines that are due.
/// </summary>
public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
}

public class Transform { public Vector3 localEulerAngles; }

public class GameObject
{
    public readonly Transform transform = new Transform();
    public bool activeSelf = true;
    public void SetActive(bool value) { activeSelf = value; }
    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        var component = new T { gameObject = this };
        Engine.fresh.Add(component);
        return component;
    }
}

public class MonoBehaviour
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
}

public class WaitForSeconds
{
    public readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

// The engine's loop: the host calls Frame once a frame.
public static class Engine
{
    static float time;
    internal static readonly List<MonoBehaviour> fresh = new(), running = new();
    static readonly Dictionary<IEnumerator, float> waiting = new();

    public static void Frame(float deltaTime = 1f / 60)
    {
        time += deltaTime;
        foreach (var c in fresh.ToArray())
        {
            fresh.Remove(c);
            running.Add(c);
            if (Call(c, "Start") is IEnumerator routine) Resume(routine);
        }
        foreach (var c in running.ToArray())
            if (c.gameObject.activeSelf) Call(c, "Update");
        foreach (var w in waiting.ToArray())
            if (time >= w.Value)
            {
                waiting.Remove(w.Key);
                Resume(w.Key);
            }
    }

    static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
            waiting[routine] = time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
    }

    static object Call(MonoBehaviour c, string name) =>
        c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(c, null);
}

public static class Debug
{
    public static void Log(object message) { Console.WriteLine(message); }
}

public static class Random
{
    static readonly System.Random random = new();
    public static float value => (float)random.NextDouble();
}

public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

public static class Application
{
    public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
}

public struct Resolution { public int width, height; }

public static class Screen
{
    /// <summary>
    /// Always reports 1920x1080 in this stub, whereas Unity gives the monitor's current mode.
    /// </summary>
    public static Resolution currentResolution => new Resolution { width = 1920, height = 1080 };
    public static int width = 1024, height = 768;
    public static bool fullScreen;

    /// <summary>
    /// Applies the size and mode at once in this stub, while Unity applies a resolution change only
    /// after the current frame ends.
    /// </summary>
    public static void SetResolution(int width, int height, bool fullscreen)
    {
        Screen.width = width;
        Screen.height = height;
        fullScreen = fullscreen;
    }
}

// Kept in memory; Save writes them beside the program, where the next launch reads them back.
public static class PlayerPrefs
{
    static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
    static readonly Dictionary<string, int> prefs = File.Exists(file)
        ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
        : new();

    public static bool HasKey(string key) => prefs.ContainsKey(key);
    public static int GetInt(string key) => prefs.GetValueOrDefault(key);
    public static void SetInt(string key, int value) { prefs[key] = value; }
    public static void Save() { File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value)); }
    public static void DeleteAll() { prefs.Clear(); }
}
