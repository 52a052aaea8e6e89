// A stand-in for the Unity engine: its frame loop, time, input, saved preferences and level loading.
// Engine is the host's side of it, which the example and the tests drive.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        // Seconds a frame, before Time.timeScale.
        internal const float step = 1 / 64f;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Call> calls = new List<Call>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static double now;

        record Call(double at, MonoBehaviour owner, Action action, float repeat);

        internal static void At(float time, MonoBehaviour owner, Action action, float repeat = -1) =>
            calls.Add(new Call(now + time, owner, action, repeat));

        // Takes the object out of the scene, as a prefab asset: it runs nothing, and its own scripts never destroy it.
        public static GameObject Asset(GameObject gameObject)
        {
            scene.Remove(gameObject);
            return gameObject;
        }

        // The key goes down in the next frame.
        public static void Press(KeyCode key) => pressed.Add(key);

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += step)
            {
                Frame();
            }
        }

        // Start once before the first Update, Update, then the calls that are due; those of destroyed behaviours are dropped.
        public static void Frame()
        {
            Input.down = new HashSet<KeyCode>(pressed);
            pressed.Clear();
            now += Time.deltaTime;
            var behaviours = scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours)
            {
                if (behaviour && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (var behaviour in behaviours)
            {
                if (behaviour)
                {
                    behaviour.Call("Update");
                }
            }
            foreach (var call in calls.Where(c => c.at <= now).OrderBy(c => c.at).ToList())
            {
                calls.Remove(call);
                if (call.owner is null || call.owner)
                {
                    if (call.repeat >= 0)
                    {
                        calls.Add(call with { at = call.at + call.repeat });
                    }
                    call.action();
                }
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// A fixed 1/64 s a frame; Unity's deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => Engine.step * timeScale;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    // Keeps its values for the run of the program.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void DeleteAll() => values.Clear();

        public static void SetString(string key, string value) => values[key] = value;

        public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";

        public static void SetInt(string key, int value) => values[key] = value;

        public static int GetInt(string key) => values.GetValueOrDefault(key) is int value ? value : 0;
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; } = "";

        // Unloads the scene, destroying its objects, and loads the named one. Scenes are not written: the new one is empty.
        public static void LoadLevel(string name)
        {
            foreach (var o in Engine.scene)
            {
                o.destroyed = true;
            }
            Engine.scene.Clear();
            loadedLevelName = name;
        }
    }
}
