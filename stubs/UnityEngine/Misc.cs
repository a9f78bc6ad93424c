// A plain stand-in for the Unity engine, written from the scripts' calls, not Unity's code:
// input, time, saved keys, levels, text, sound, animation and materials.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        D,
        S,
        W,
        Escape,
    }

    public enum TouchPhase
    {
        Moved = 1,
    }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>Each part is set by the host for one frame and cleared when the frame ends.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly HashSet<int> mouseButtons = new HashSet<int>();
        public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        public static readonly HashSet<string> buttons = new HashSet<string>();
        public static readonly List<Touch> touches = new List<Touch>();

        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        public static bool GetMouseButton(int button) => mouseButtons.Contains(button);
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        internal static void Clear()
        {
            mouseButtons.Clear();
            keysUp.Clear();
            buttons.Clear();
            touches.Clear();
        }
    }

    public static class Time
    {
        /// <summary>
        /// Here these are writable fields set by Engine.Step; in Unity, time and deltaTime are
        /// read-only.
        /// </summary>
        public static float time, deltaTime;
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    /// <summary>Scenes are not rebuilt: a level load and a quit are only recorded for the host.</summary>
    public static class Application
    {
        public static string loadedLevelName;
        public static bool quitRequested;

        public static void LoadLevel(string name) => loadedLevelName = name;
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class GUIText : Component
    {
        public string text;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        /// <summary>
        /// isPlaying stays true once set in this stub, unlike Unity, where it turns false when the
        /// clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Animation : Component
    {
        string playing;

        /// <summary>
        /// Playing is only recorded here, so IsPlaying stays true for that name until another Play;
        /// in Unity it turns false when the clip finishes.
        /// </summary>
        public void Play(string animation) => playing = animation;
        public bool IsPlaying(string name) => playing == name;
    }

    public class Material
    {
        internal Renderer owner;
        public Color color;

        public Material()
        {
        }

        internal Material(Material source)
        {
            color = source.color;
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;

        /// <summary>On first use this renderer gets its own copy, so a change leaves the others alone.</summary>
        public Material material
        {
            get
            {
                if (sharedMaterial.owner != this)
                    sharedMaterial = new Material(sharedMaterial) { owner = this };
                return sharedMaterial;
            }
        }
    }

    public enum iPhoneScreenOrientation
    {
        Portrait,
        LandscapeRight,
    }

    public static class iPhoneSettings
    {
        public static iPhoneScreenOrientation screenOrientation;
    }
}
