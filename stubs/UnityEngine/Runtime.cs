// Stand-in for the rest of the Unity API that the game calls: time, input, screen, resources,
// the animator, audio, the camera, the Android bridge (no Java VM here: it prints the call) and
// the UI components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        // The folder the host or a test sets.
        public static string persistentDataPath = ".";
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed numbers that can also be set, unlike Unity, where the screen size is read-only and
        /// comes from the device.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
        public static float dpi = 480f;
    }

    public static class Input
    {
        // True for the one frame in which the host delivers a tap.
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.IsTap; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Resources
    {
        private static Dictionary<string, Object> _Assets = new Dictionary<string, Object>();

        // The host's set-up registers a prefab or clip for a path; a prefab leaves the scene.
        public static void Register(string path, Object asset)
        {
            var go = asset as GameObject;
            if (go != null) Engine.Roots.Remove(go);
            _Assets[path] = asset;
        }

        // Unregistered paths give a blank placeholder named after the path.
        public static Object Load(string path)
        {
            Object asset;
            // A missing path registers a new blank GameObject here, unlike Unity, whose
            // Resources.Load returns null.
            if (!_Assets.TryGetValue(path, out asset)) Register(path, asset = new GameObject(path));
            return asset;
        }

        public static T Load<T>(string path) where T : Object, new()
        {
            Object asset;
            // A missing path likewise makes and keeps a new T, where Unity would return null.
            if (!_Assets.TryGetValue(path, out asset)) _Assets[path] = asset = new T { name = path };
            return asset as T;
        }
    }

    public class PropertyAttribute : Attribute
    {
    }

    public class WaitForEndOfFrame
    {
    }

    public struct AnimatorStateInfo
    {
        private string _Name;
        internal AnimatorStateInfo(string name) { _Name = name; }
        public bool IsName(string name) { return name == _Name; }
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, int> _Integers = new Dictionary<string, int>();
        private string _State = "Idle";

        // The placeholder controller: "parameter == value" moves to the state.
        public List<Tuple<string, int, string>> Transitions = new List<Tuple<string, int, string>>();

        public void SetInteger(string name, int value)
        {
            _Integers[name] = value;
            var t = Transitions.FirstOrDefault(x => x.Item1 == name && x.Item2 == value);
            if (t != null) _State = t.Item3;
        }

        public int GetInteger(string name)
        {
            int value;
            return _Integers.TryGetValue(name, out value) ? value : 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(_State); }
    }

    public class ParticleSystem : Component
    {
        // Placeholder art: no particles, so none are alive.
        public bool IsAlive() { return false; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it turns false once the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Gives any Camera in the scene, unlike Unity, which gives the first enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }

    public class AndroidJavaObject
    {
        protected string _Name;

        public AndroidJavaObject(string name) { _Name = name; }

        public T GetStatic<T>(string field)
        {
            Console.WriteLine("Android: " + _Name + "." + field);
            return (T)Activator.CreateInstance(typeof(T), _Name + "." + field);
        }

        public void CallStatic(string method, params object[] args)
        {
            Console.WriteLine("Android: " + _Name + "." + method + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())) + ")");
        }

        public override string ToString() { return _Name; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private List<Action> _Listeners = new List<Action>();
            public void AddListener(Action call) { _Listeners.Add(call); }
            public void Invoke() { foreach (var call in _Listeners.ToList()) call(); }
        }
    }
}
