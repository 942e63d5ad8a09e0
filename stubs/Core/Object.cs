// Stand-in for the engine's Object: a plain version written from what src/ calls (destroyed objects compare equal to null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;
        string _name = "";

        public virtual string name { get { return _name; } set { _name = value; } }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => ReferenceEquals(this, o) || (o == null && destroyed);
        public override int GetHashCode() => id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj, float t = 0) { if (!IsNull(obj)) EngineHost.pendingDestroy.Add((obj, Time.time + t)); }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object { var a = FindObjectsOfType(typeof(T)); var r = new T[a.Length]; Array.Copy(a, r, a.Length); return r; }
        public static Object FindObjectOfType(Type type) { var a = FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }
        public static Object[] FindObjectsOfType(Type type)
        {
            var r = new List<Object>();
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) r.Add(go);
                foreach (Component c in go.components) if (type.IsInstanceOfType(c)) r.Add(c);
            }
            return r.ToArray();
        }

        // Instantiate: a deep copy of the hierarchy; references into the copied hierarchy point at the copies.
        public static Object Instantiate(Object original) => Copy(original, null, false, false, default, default);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Copy(original, null, false, true, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Copy(original, parent, true, true, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);

        static readonly MethodInfo cloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static Object Copy(Object original, Transform parent, bool hasParent, bool hasPose, Vector3 position, Quaternion rotation)
        {
            GameObject src = original is Component oc ? oc.gameObject : original as GameObject;
            if (src == null)
            {
                var o = (Object)cloneMethod.Invoke(original, null);
                o.id = ++lastId;
                o.name = original.name + "(Clone)";
                return o;
            }
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            GameObject root = CopyTree(src, map, pairs);
            // Every instance field is copied here, whether public or private and whether
            // serialized or not, unlike Unity's Instantiate, which copies only serialized fields.
            foreach (var (from, to) in pairs)
                for (Type t = to.GetType(); t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
            foreach (var (from, to) in pairs) { to.id = ++lastId; to.awoken = to.started = false; to.destroyed = false; to.EngineOnAdded(); }
            root.name = src.name + "(Clone)";
            Transform rt = root.transform, st = src.transform;
            if (hasParent) rt.SetParent(parent, false);
            if (hasPose) { rt.position = position; rt.rotation = rotation; }
            else if (!hasParent) { rt.position = st.position; rt.rotation = st.rotation; }
            return original is Component ? map[original] : root;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name, true);
            go.tag = src.tag; go.layer = src.layer; go.activeSelf = src.activeSelf;
            map[src] = go;
            Transform st = src.transform;
            if (st is RectTransform srt) { go.MakeRectTransform(); var rt = (RectTransform)go.transform; rt.sizeDelta = srt.sizeDelta; rt.pivot = srt.pivot; }
            go.transform.localPosition = st.localPosition; go.transform.localRotation = st.localRotation; go.transform.localScale = st.localScale;
            map[st] = go.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var cc = (Component)cloneMethod.Invoke(c, null);
                go.components.Add(cc);
                map[c] = cc;
                pairs.Add((c, cc));
            }
            foreach (Transform child in st.children.ToArray())
                CopyTree(child.gameObject, map, pairs).transform.SetParent(go.transform, false);
            return go;
        }

        // Arrays, lists, dictionaries and [Serializable] project classes are copied; engine objects are remapped.
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || depth > 10) return v;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            Type t = v.GetType();
            if (t.IsArray && v is Array a && a.Rank == 1)
            {
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return r;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) r.Add(CopyValue(e, map, depth + 1));
                return r;
            }
            // Dictionary entries are carried into the clone here, unlike Unity, which does not
            // serialize dictionaries and so does not copy them in Instantiate.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                var r = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in (IDictionary)v) r[e.Key] = CopyValue(e.Value, map, depth + 1);
                return r;
            }
            if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate) && t.Assembly != typeof(object).Assembly)
            {
                object r = cloneMethod.Invoke(v, null);
                for (Type b = t; b != null; b = b.BaseType)
                    foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(r, CopyValue(f.GetValue(v), map, depth + 1));
                return r;
            }
            return v;
        }
    }
}
