// Stand-in for the Unity engine's player loop and scene loading: the host drives it frame by
// frame (Frame, Run), delivers taps and button clicks, and registers its scenes by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> Roots = new List<GameObject>();
        internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> Coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        internal static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static string PendingScene;
        internal static bool IsTap;
        private static bool _TapNext;
        private static Dictionary<string, MethodInfo> _Methods = new Dictionary<string, MethodInfo>();

        public static void RegisterScene(string name, Action setup) { Scenes[name] = setup; }

        // The tap is seen by Input in the next frame only.
        public static void Tap() { _TapNext = true; }

        // Clicks the named button when it is active and interactable.
        public static bool Click(string name)
        {
            var button = SceneObjects().Where(g => g.name == name && g.activeInHierarchy)
                .Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && b.interactable);
            if (button == null) return false;
            button.onClick.Invoke();
            return true;
        }

        public static void Run(float sec)
        {
            int frames = (int)Math.Round(sec * FrameRate);
            for (int i = 0; i < frames; i++) Frame();
        }

        internal static float FrameRate { get { return Application.targetFrameRate > 0 ? Application.targetFrameRate : 30; } }

        public static void Frame()
        {
            IsTap = _TapNext;
            _TapNext = false;
            Time.unscaledDeltaTime = 1f / FrameRate;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;

            foreach (var b in Behaviours().Where(b => !b.Started).ToList())
            {
                if (!Live(b) || b.Started) continue;
                b.Started = true;
                Call(b, "Start");
            }
            if (Time.timeScale > 0f)
            {
                // FixedUpdate runs once per frame with the frame's deltaTime here, unlike Unity,
                // which runs it on the fixed time step and reports Time.fixedDeltaTime inside it.
                Phase("FixedUpdate");
                Physics2D.Step(Time.deltaTime);
            }
            Phase("Update");
            foreach (var co in Coroutines.ToList())
            {
                if (!Coroutines.Contains(co)) continue;
                if (!Live(co.Key) || !co.Value.MoveNext()) Coroutines.Remove(co);
            }
            Phase("LateUpdate");
            IsTap = false;

            if (PendingScene != null) LoadPending();
        }

        private static void Phase(string method)
        {
            foreach (var b in Behaviours().Where(b => b.Started).ToList())
            {
                if (Live(b)) Call(b, method);
            }
        }

        private static bool Live(MonoBehaviour b)
        {
            return !b._Destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        private static void LoadPending()
        {
            var scene = PendingScene;
            PendingScene = null;
            foreach (var go in Roots.ToList()) Object.Destroy(go);
            Coroutines.Clear();
            Physics2D.Clear();
            Scenes[scene]();
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            var list = new List<GameObject>();
            foreach (var root in Roots.ToList()) Collect(root.transform, list);
            return list;
        }

        private static void Collect(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (var c in t.Children) Collect(c, list);
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.Components).OfType<MonoBehaviour>().Where(b => b.enabled);
        }

        // Every Text that is active, in scene order.
        public static IEnumerable<Text> Texts()
        {
            return SceneObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t != null);
        }

        internal static void Call(Component c, string method)
        {
            var m = Find(c.GetType(), method, 0);
            if (m != null) m.Invoke(c, null);
        }

        internal static bool Send(GameObject go, string method, object value)
        {
            bool found = false;
            foreach (var c in go.Components.ToList())
            {
                var m = Find(c.GetType(), method, value == null ? 0 : 1) ?? Find(c.GetType(), method, 0);
                if (m == null) continue;
                found = true;
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            return found;
        }

        private static MethodInfo Find(Type type, string method, int args)
        {
            var key = type.FullName + "." + method + "/" + args;
            MethodInfo m;
            if (_Methods.TryGetValue(key, out m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args);
            }
            return _Methods[key] = m;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The named scene's set-up runs at the end of this frame, after the current scene goes.
        public static void LoadScene(string sceneName)
        {
            // An unregistered scene throws here, unlike Unity, which logs an error and loads
            // nothing.
            if (!Engine.Scenes.ContainsKey(sceneName)) throw new ArgumentException("Scene not registered: " + sceneName);
            Engine.PendingScene = sceneName;
        }
    }
}
