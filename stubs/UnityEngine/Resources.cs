// Stand-in for Unity's UnityEngine.Resources. Load reads files under the game's Resources folder
// (copied beside the game's assembly): text files as TextAsset, PNG files as Texture2D or Sprite.
// A component type with no file behind it loads as a blank placeholder prefab: an inactive object
// with the component, each serialized reference field holding a new blank placeholder, and the
// children that the layout (Resources/Layout.json: prefab name to child component types) gives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
        static GameObject s_prefabRoot;
        static Dictionary<string, string[]> s_layout;

        public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            var key = type.FullName + ":" + path;
            if (s_cache.TryGetValue(key, out var cached) && cached) return cached;
            var file = FindFile(path);
            Object result = null;
            // Unity's Load gives null when no asset is found, but here a Sprite or AudioClip with
            // no file comes back as a new blank instance.
            if (file != null && file.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
            {
                var tex = new Texture2D(2, 2);
                tex.LoadImage(File.ReadAllBytes(file));
                // A PNG asked for as any type but Sprite comes back as a Texture2D; Unity returns
                // only assets of the requested type.
                result = type == typeof(Sprite) ? (Object)Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero) : tex;
            }
            else if (file != null && (type == typeof(TextAsset) || type == typeof(Object)))
                result = new TextAsset(File.ReadAllText(file));
            else if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject))
                result = type == typeof(GameObject) ? null : (Object)MakePlaceholder(type, 0).GetComponent(type);
            else if (type == typeof(Sprite) || type == typeof(AudioClip))
                result = (Object)Activator.CreateInstance(type, true);
            if (result != null) { result.name = Path.GetFileName(path); s_cache[key] = result; }
            return result;
        }

        /// <summary>
        /// Empty here; Unity's UnloadUnusedAssets frees assets nothing references and returns an
        /// AsyncOperation, while this stub's cache keeps hold of what was loaded.
        /// </summary>
        public static void UnloadUnusedAssets() { }

        static string FindFile(string path)
        {
            var dir = Path.GetDirectoryName(Path.Combine(folder, path));
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault();
        }

        /// <summary>A blank prefab: an object, held inactive, carrying the component with its
        /// serialized reference fields filled by blank placeholders.</summary>
        public static GameObject MakePlaceholder(Type componentType, int depth)
        {
            if (s_prefabRoot == null || !s_prefabRoot)
            {
                s_prefabRoot = new GameObject("Prefabs");
                s_prefabRoot.SetActive(false);
                s_prefabRoot.m_keepOnLoad = true;
            }
            var go = new GameObject(componentType.Name);
            go.transform.SetParent(s_prefabRoot.transform, false);
            Fill(go.AddComponent(componentType), depth);
            s_layout ??= System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(Path.Combine(folder, "Layout.json")));
            foreach (var childType in s_layout.GetValueOrDefault(componentType.Name, new string[0]))
            {
                var child = new GameObject(childType);
                child.transform.SetParent(go.transform, false);
                Fill(child.AddComponent(componentType.Assembly.GetType(childType)), depth + 1);
            }
            return go;
        }

        static void Fill(Component component, int depth)
        {
            for (var t = component.GetType(); t != null && !(t.Namespace ?? "").StartsWith("UnityEngine"); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeFieldAttribute))) || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    if (f.GetValue(component) is Object existing && existing) continue;
                    var value = Placeholder(f.FieldType, component.transform, f.Name, depth);
                    if (value != null) f.SetValue(component, value);
                }
        }

        static Object Placeholder(Type type, Transform parent, string name, int depth)
        {
            if (type == typeof(GameObject) || type == typeof(Transform) || type == typeof(RectTransform))
            {
                var child = new GameObject(name);
                child.transform.SetParent(parent, false);
                return type == typeof(GameObject) ? (Object)child : child.transform;
            }
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                if (depth > 3) return null;
                var child = new GameObject(name);
                child.transform.SetParent(parent, false);
                var c = child.AddComponent(type);
                Fill(c, depth + 1);
                return c;
            }
            if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Material) || type == typeof(Texture2D))
                return type == typeof(Texture2D) ? new Texture2D(2, 2) : (Object)Activator.CreateInstance(type, true);
            return null;
        }
    }
}
