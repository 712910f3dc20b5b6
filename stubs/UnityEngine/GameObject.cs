// Stand-in for the Unity engine: GameObject (components, activation, Find, SendMessage).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true, keep;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0)
        {
            foreach (var t in components) if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }
        internal GameObject(string name, bool rect)
        {
            this.name = name;
            var t = rect ? new RectTransform() : new Transform();
            t.go = this;
            components.Add(t);
            World.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted here, whereas Unity throws when the tag is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => activeSelf_;
        public bool activeInHierarchy
        {
            get
            {
                Transform t = transform;
                for (; t.parentT is not null; t = t.parentT) if (!t.go.activeSelf_) return false;
                return t.go.activeSelf_ && !destroyed && !Player.IsPrefab(t.go);   // a prefab template is never live
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value) return;
            activeSelf_ = value;
            RefreshTree();
        }

        internal void RefreshTree()
        {
            foreach (var c in components.ToArray()) (c as MonoBehaviour)?.Refresh();
            foreach (var ch in transform.children.ToArray()) ch.go.RefreshTree();
        }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string[] parts = name.TrimStart('/').Split('/');
            foreach (var go in World.objects)
            {
                if (go.destroyed || go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
                Transform t = go.transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.parent; ok = t is not null && t.name == parts[i]; }
                if (ok && (!name.StartsWith("/") || t.parent is null)) return go;
            }
            return null;
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform) || type == typeof(RectTransform)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            if (c is MonoBehaviour) InitSerialized(c, 0);
            components.Add(c);
            (c as MonoBehaviour)?.Refresh();
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // As Unity's serializer does: a script's serialized arrays, lists, strings and [Serializable]
        // classes are never null.
        static void InitSerialized(object o, int depth)
        {
            for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.IsNotSerialized || f.IsInitOnly || f.GetValue(o) != null) continue;
                    Type ft = f.FieldType;
                    object v = ft == typeof(string) ? "" : ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0)
                        : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? Activator.CreateInstance(ft)
                        : depth < 7 && ft.IsClass && !ft.IsGenericType && !ft.IsAbstract && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(ft) : null;
                    if (v == null) continue;
                    f.SetValue(o, v);
                    if (!ft.IsArray && ft != typeof(string)) InitSerialized(v, depth + 1);
                }
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components) if (c is T t) list.Add(t);
            return list.ToArray();
        }
        public Component GetComponent(string type)
        {
            foreach (var c in components) if (c.GetType().Name == type || c.GetType().FullName == type) return c;
            return null;
        }
        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object value) => BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Broadcast(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        bool Broadcast(string methodName, object value)
        {
            bool got = Deliver(methodName, value);
            foreach (var ch in transform.children.ToArray()) got |= ch.go.Broadcast(methodName, value);
            return got;
        }

        // Calls methodName (any access, 0 or 1 parameter) on every script of this object; true if one had it.
        internal bool Deliver(string methodName, object value)
        {
            if (destroyed || !activeInHierarchy) return false;
            bool got = false;
            foreach (var c in components.ToArray())
            {
                if (c is not MonoBehaviour mb || c.destroyed) continue;
                MethodInfo m = World.FindMethod(c.GetType(), methodName);
                if (m == null) continue;
                got = true;
                World.Call(mb, m, value);
            }
            return got;
        }
    }
}
