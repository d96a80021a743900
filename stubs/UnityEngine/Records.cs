// Stand-in for the Unity engine, not Unity's code: input, time, animation, sound, logging and the
// Inspector attributes. Nothing is drawn or heard: sound and quitting record what was asked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        E,
        K,
        W,
        LeftShift,
    }

    // A key, button or mouse button that the host pressed is down in the next frame only; an axis
    // holds the value the host set.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>();
        internal static readonly HashSet<string> pressedButtons = new HashSet<string>();
        internal static readonly HashSet<int> pressedMouseButtons = new HashSet<int>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<string> buttons = new HashSet<string>();
        static readonly HashSet<int> mouseButtons = new HashSet<int>();

        public static bool anyKeyDown
        {
            get { return keys.Count + buttons.Count + mouseButtons.Count > 0; }
        }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// GetKeyUp is true in the frame a key was pressed, the same as GetKeyDown, unlike Unity,
        /// where it is true in the frame the key is released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return keys.Contains(key); }
        public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName); }
        public static bool GetMouseButtonDown(int button) { return mouseButtons.Contains(button); }

        public static float GetAxis(string axisName)
        {
            // An axis that was never set gives 0 here, unlike Unity, which throws for an axis name
            // not defined in its Input settings.
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        internal static void BeginFrame()
        {
            keys.UnionWith(pressedKeys);
            buttons.UnionWith(pressedButtons);
            mouseButtons.UnionWith(pressedMouseButtons);
            pressedKeys.Clear();
            pressedButtons.Clear();
            pressedMouseButtons.Clear();
        }

        internal static void EndFrame()
        {
            keys.Clear();
            buttons.Clear();
            mouseButtons.Clear();
        }

        internal static void Clear()
        {
            BeginFrame();
            EndFrame();
            axes.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    // Every clip lasts one second: normalizedTime grows by deltaTime each frame from Play.
    public class Animator : Behaviour
    {
        string state;
        internal float normalizedTime;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName)
        {
            state = stateName;
            normalizedTime = 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // layerIndex is ignored: every layer reports the one state last played.
            return new AnimatorStateInfo { name = state, normalizedTime = normalizedTime };
        }

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public float normalizedTime;

        public bool IsName(string name)
        {
            return this.name == name;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public readonly List<AudioClip> playedOneShots = new List<AudioClip>();

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { playedOneShots.Add(clip); }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }

        public static void Quit() { quitRequested = true; }
    }

    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }
}
