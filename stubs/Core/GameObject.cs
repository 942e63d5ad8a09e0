// Stand-in for the engine's GameObject: a plain version written from what src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PrimitiveType { Cube }
    public enum SendMessageOptions { RequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        public Transform transform { get; private set; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true) { foreach (Type t in components) AddComponent(t); }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene) EngineHost.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && inScene && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf != value) EngineHost.ChangeActivation(transform, () => activeSelf = value);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() { foreach (Component c in components) if (c is T t) return t; return default(T); }
        public Component GetComponent(Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c)) return c; return null; }
        public T[] GetComponents<T>() { var r = new List<T>(); foreach (Component c in components) if (c is T t) r.Add(t); return r.ToArray(); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { var a = GetComponentsInChildren<T>(includeInactive); return a.Length > 0 ? a[0] : default(T); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { var r = new List<T>(); Collect(transform, includeInactive, r); return r.ToArray(); }
        static void Collect<T>(Transform t, bool includeInactive, List<T> r)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            foreach (Component c in t.gameObject.components) if (c is T x) r.Add(x);
            foreach (Transform child in t.children) Collect(child, includeInactive, r);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
            return default(T);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            // Only the first type of each RequireComponent is added here; Unity adds all three.
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0 })
                    if (req == typeof(RectTransform)) MakeRectTransform();
                    else if (req != null && !req.IsAbstract && !req.IsInterface && GetComponent(req) == null) AddComponent(req);
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform)) MakeRectTransform();
                return transform;
            }
            var comp = (Component)Activator.CreateInstance(type, true);
            comp.gameObject = this;
            components.Add(comp);
            comp.EngineOnAdded();
            return comp;
        }

        // Swaps the plain Transform for a RectTransform, keeping parent, children and local values.
        internal void MakeRectTransform()
        {
            if (transform is RectTransform) return;
            Transform old = transform;
            var rt = new RectTransform { gameObject = this, localPosition = old.localPosition, localRotation = old.localRotation, localScale = old.localScale };
            rt.parentRef = old.parentRef;
            if (old.parentRef != null) old.parentRef.children[old.parentRef.children.IndexOf(old)] = rt;
            rt.children.AddRange(old.children);
            foreach (Transform c in rt.children) c.parentRef = rt;
            old.children.Clear();
            old.parentRef = null;
            components[0] = rt;
            transform = rt;
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // With no receiver nothing is logged here, unlike Unity, whose RequireReceiver option
            // logs an error.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && EngineHost.Call(mb, methodName, value, true, out object r) && r is System.Collections.IEnumerator e)
                    mb.StartCoroutine(e);
        }

        public static GameObject Find(string name)
        {
            // Here only the whole name matches; Unity also accepts a path with slashes, such as
            // Parent/Child.
            foreach (GameObject go in EngineHost.objects) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null here, and FindGameObjectsWithTag gives an empty
            // array, where Unity throws.
            foreach (GameObject go in EngineHost.objects) if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var r = new List<GameObject>();
            foreach (GameObject go in EngineHost.objects) if (go.tag == tag && go.activeInHierarchy) r.Add(go);
            return r.ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshRenderer>();
            // No MeshFilter is added here, unlike Unity, whose cube also gets one holding the cube
            // mesh.
            if (type == PrimitiveType.Cube) go.AddComponent<BoxCollider>();
            return go;
        }
    }
}
