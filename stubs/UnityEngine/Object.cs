// Stand-in for the Unity engine (objects, components, transforms): a plain replacement that
// lets the game's scripts run outside Unity. Written from the game's own calls only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _Name;
        internal bool _Destroyed;

        public virtual string name { get { return _Name; } set { _Name = value; } }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a._Destroyed;
            bool bn = ReferenceEquals(b, null) || b._Destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return this == o as Object; }
        public override int GetHashCode() { return base.GetHashCode(); }

        internal Object Clone() { return (Object)MemberwiseClone(); }

        /// <summary>
        /// Only a GameObject original works here: any other Object reaches CloneTree as null and
        /// throws. Unity instead clones a component's whole GameObject and returns the copy of that
        /// component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return GameObject.CloneTree(original as GameObject, null) as T;
        }

        /// <summary>
        /// Destruction takes effect at once here, so the object equals null straight after the
        /// call, and a destroyed component stays in its object's component list. Unity delays
        /// destruction until after the current Update loop and removes the component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var go = obj as GameObject;
            if (go == null) { obj._Destroyed = true; return; }
            go.transform.SetParent(null, false);
            Engine.Roots.Remove(go);
            go.MarkDestroyed();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.Components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        private bool _ActiveSelf = true;
        internal List<Component> Components = new List<Component>();

        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get { return _ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return _ActiveSelf && !_Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform(this);
            Engine.Roots.Add(this);
        }

        /// <summary>
        /// Sets only the flag: no OnEnable or OnDisable is called here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { _ActiveSelf = value; }

        public T GetComponent<T>() { return Components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        private Component Attach(Component c)
        {
            c.gameObject = this;
            Components.Add(c);
            Engine.Call(c, "Awake");
            return c;
        }

        public static GameObject Find(string name)
        {
            return Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        // Calls the named method, private ones too, on every component of the object.
        public void SendMessage(string methodName, object value = null)
        {
            if (!Engine.Send(this, methodName, value))
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        internal void MarkDestroyed()
        {
            _Destroyed = true;
            foreach (var c in Components) c._Destroyed = true;
            foreach (var child in transform.Children.ToList()) child.gameObject.MarkDestroyed();
        }

        // Instantiate: the object with its components and children.
        internal static GameObject CloneTree(GameObject original, Transform parent)
        {
            var go = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            go.tag = original.tag;
            go._ActiveSelf = original._ActiveSelf;
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localScale = original.transform.localScale;
            foreach (var c in original.Components)
            {
                var copy = (Component)c.Clone();
                copy.Started = false;
                go.Attach(copy);
            }
            foreach (var child in original.transform.Children) CloneTree(child.gameObject, go.transform);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        internal bool Started;

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs up to the first yield now; each later step one frame after the one before.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.Coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
        }
    }

    public class Transform : Component
    {
        private Vector3 _LocalPosition;
        private Vector3 _LocalScale = Vector3.one;
        private Transform _Parent;
        internal List<Transform> Children = new List<Transform>();

        internal Transform(GameObject owner) { gameObject = owner; }

        public Vector3 localPosition { get { return _LocalPosition; } set { _LocalPosition = value; } }
        public Vector3 localScale { get { return _LocalScale; } set { _LocalScale = value; } }
        public Vector3 lossyScale { get { return _Parent == null ? _LocalScale : Vector3.Scale(_Parent.lossyScale, _LocalScale); } }

        /// <summary>
        /// World position here is built from the parents' positions and scales only, with no
        /// rotation, unlike Unity.
        /// </summary>
        public Vector3 position
        {
            get { return _Parent == null ? _LocalPosition : _Parent.position + Vector3.Scale(_Parent.lossyScale, _LocalPosition); }
            set { _LocalPosition = _Parent == null ? value : Vector3.Divide(value - _Parent.position, _Parent.lossyScale); }
        }

        public Transform parent { get { return _Parent; } set { SetParent(value, true); } }
        public int childCount { get { return Children.Count; } }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            var pos = position;
            var scale = lossyScale;
            if (_Parent != null) _Parent.Children.Remove(this);
            else Engine.Roots.Remove(gameObject);
            _Parent = newParent;
            if (_Parent != null) _Parent.Children.Add(this);
            else if (!gameObject._Destroyed) Engine.Roots.Add(gameObject);
            if (worldPositionStays)
            {
                position = pos;
                _LocalScale = _Parent == null ? scale : Vector3.Divide(scale, _Parent.lossyScale);
            }
        }

        public Transform GetChild(int index) { return Children[index]; }
        public Transform FindChild(string name) { return Children.FirstOrDefault(c => c.name == name); }
    }
}
