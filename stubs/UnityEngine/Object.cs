// Stand-in for the Unity engine: UnityEngine.Object (null rule, Destroy, Instantiate, DontDestroyOnLoad).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objName;
        static int nextId;
        readonly int id = ++nextId;

        public virtual string name { get => objName; set => objName = value; }
        public int GetInstanceID() => id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        static bool Alive(Object o) => o is not null && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b)
        {
            if (a is null && b is null) return true;
            if (b is null) return !Alive(a);
            if (a is null) return !Alive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);
        public override int GetHashCode() => id;

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj)) return;
            World.destroyQueue.Add((obj, Time.time + t));
        }
        public static void DestroyImmediate(Object obj)
        {
            if (Alive(obj)) World.DestroyNow(obj, true);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is not null) go.transform.root.gameObject.keep = true;
        }

        public static Object Instantiate(Object original) => Clone(original, null, null, null, false);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, null, null, false);
        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays) => Clone(original, parent, null, null, worldPositionStays);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, position, rotation, true);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Clone(original, parent, position, rotation, true);
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, null, null, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, null, null, worldPositionStays);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, position, rotation, true);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Clone(original, parent, position, rotation, true);

        static Object Clone(Object original, Transform parent, Vector3? pos, Quaternion? rot, bool worldStays)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null) return CloneAsset(original);
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            // A copy of a registered prefab is made active even when the prefab itself is
            // inactive, while Unity's Instantiate gives the copy the original's active state.
            if (Player.IsPrefab(src)) copy.activeSelf_ = true;
            Transform t = copy.transform, st = src.transform;
            if (pos.HasValue) { t.SetParent(parent, false); t.position = pos.Value; t.rotation = rot.Value; }
            else if (parent is not null && worldStays) { t.SetParent(parent, false); t.position = st.position; t.rotation = st.rotation; }
            else t.SetParent(parent, false);
            foreach (var pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Value is Component c && c.GetType() != typeof(Transform)) CopyFields(pair.Key, c, map);
            copy.RefreshTree();
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform);
            map[src] = go;
            go.activeSelf_ = src.activeSelf_;
            go.tag = src.tag;
            Transform st = src.transform, t = go.transform;
            map[st] = t;
            t.localPos = st.localPos; t.localRot = st.localRot; t.localScl = st.localScl;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.go = go;
                if (c is Behaviour b) ((Behaviour)nc).enabledSelf = b.enabledSelf;
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform ch in st.children)
                CopyTree(ch.gameObject, map).transform.SetParent(t, false);
            return go;
        }

        static Object CloneAsset(Object original)
        {
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new();
        static FieldInfo[] FieldsOf(Type type)
        {
            if (fieldCache.TryGetValue(type, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour)
                && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    list.Add(f);
            return fieldCache[type] = list.ToArray();
        }

        /// <summary>
        /// Every instance field below the engine base types is copied here, private and
        /// [NonSerialized] ones included, while Unity's Instantiate copies only serialized fields
        /// and leaves the rest at the values a new instance starts with.
        /// </summary>
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (var f in FieldsOf(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        // References into the copied hierarchy point at the copies; arrays, lists, dictionaries and the
        // script's own [Serializable] classes are copied; engine objects outside it and other values are shared.
        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (map.TryGetValue(v, out var m)) return m;
            Type type = v.GetType();
            // Delegates are shared with the original here; Unity does not serialize them, so its
            // copy keeps the field's initial value instead.
            if (v is Object || v is Delegate) return v;
            if (v is Array a)
            {
                var na = (Array)a.Clone();
                map[v] = na;
                if (!type.GetElementType().IsValueType)
                    for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                return na;
            }
            bool generic = type.IsGenericType;
            if (generic && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)(map[v] = Activator.CreateInstance(type));
                foreach (var e in (IList)v) nl.Add(CopyValue(e, map));
                return nl;
            }
            // Dictionaries are deep-copied here, though Unity cannot serialize them and its copy
            // would hold the field's initial value.
            if (generic && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                var nd = (IDictionary)(map[v] = Activator.CreateInstance(type));
                foreach (DictionaryEntry e in (IDictionary)v) nd[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
                return nd;
            }
            if (!type.IsDefined(typeof(SerializableAttribute), false) || (type.Namespace ?? "").StartsWith("System")) return v;
            object copy = map[v] = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(copy, CopyValue(f.GetValue(v), map));
            return copy;
        }
    }
}
