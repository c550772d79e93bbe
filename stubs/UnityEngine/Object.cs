// Stand-in for Unity's UnityEngine.Object: names, the destroyed-is-null check, Instantiate (clones a
// GameObject tree with its components and field values), Destroy, DontDestroyOnLoad and FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool m_destroyed;

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.m_destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return (T)CloneObject(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)CloneObject(original, parent); }
        /// <summary>
        /// worldPositionStays is ignored, and the clone always takes the original's local position,
        /// rotation and scale. With true, Unity keeps the world pose instead.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)CloneObject(original, parent); }

        public static void Destroy(Object obj) { if (obj) EngineLoop.QueueDestroy(obj); }
        public static void DestroyImmediate(Object obj) { if (obj) EngineLoop.DestroyNow(obj); }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        /// <summary>
        /// Any child here marks its root to be kept. Unity applies DontDestroyOnLoad only to root
        /// GameObjects, or components on them, and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) go.transform.root.gameObject.m_keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static Object FindObjectOfType(System.Type type) { return FindObjectsOfType<Object>().FirstOrDefault(type.IsInstanceOfType); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var go in GameObject.s_live.ToArray())
            {
                if (!go || !go.activeInHierarchy) continue;
                if (go is T g) list.Add(g);
                foreach (var c in go.m_components)
                    if (c is T t && (!(c is Behaviour b) || b.enabled)) list.Add(t);
            }
            return list.ToArray();
        }

        static Object CloneObject(Object original, Transform parent)
        {
            if (original is GameObject go) return CloneTree(go, parent);
            if (original is Component c)
            {
                var root = CloneTree(c.gameObject, parent);
                return root.GetComponents<Component>()[Array.IndexOf(c.gameObject.GetComponents<Component>(), c)];
            }
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, new Dictionary<object, object>());
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent)
        {
            var map = new Dictionary<object, object>();
            var clone = CloneNode(original, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component src) CopyFields(src, pair.Value, map);
            clone.name = original.name + "(Clone)";
            clone.transform.SetParent(parent, false);
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localRotation = original.transform.localRotation;
            clone.transform.localScale = original.transform.localScale;
            if (clone.activeInHierarchy) clone.Activate();
            return clone;
        }

        static GameObject CloneNode(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, false);
            go.m_activeSelf = src.m_activeSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.m_components)
                if (!(c is Transform)) map[c] = go.AttachComponent(c.GetType());
            foreach (var child in src.transform.m_children)
                CloneNode(child.gameObject, map).transform.SetParentSilently(go.transform);
            return go;
        }

        /// <summary>
        /// Every instance field is copied, private unserialized ones included. Unity's Instantiate
        /// copies only serialized data, so such fields start at their defaults there.
        /// </summary>
        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (var type = src.GetType(); type != null && type != typeof(Component) && type != typeof(Object); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "m_gameObject" || f.Name == "m_started" || f.Name == "m_awoken" || f.Name == "m_parent") continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out var mapped)) return mapped;
            // Listeners added in code are not copied: the clone gets an event of its own.
            for (var t = value.GetType(); t != null; t = t.BaseType)
                if (t == typeof(Events.UnityEvent) || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Events.UnityEvent<>))
                    return Activator.CreateInstance(value.GetType());
            if (value is Array array && !(value is string))
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
