// Stand-in for the Unity engine: Resources. There are no prefabs or art here: Load of "a/b/Name" as a
// GameObject gives a prefab named Name that carries the MonoBehaviour of that name when the assemblies
// hold one (its references filled as scene content), or the prefab the host added under that path; a
// TextAsset is the file assets/Resources/a/b/Name.txt when the app has one; any other asset is a blank
// placeholder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, GuessType(path));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            Object asset;
            if (!s_Loaded.TryGetValue(key, out asset) || asset == null)
            {
                asset = Placeholder(path, type);
                s_Loaded[key] = asset;
            }
            return asset;
        }

        // A prefab of the app's Resources that the host built (a level's layers...).
        public static void Add(string path, GameObject prefab)
        {
            EngineLoop.Unregister(prefab);
            s_Loaded[typeof(GameObject).Name + ":" + path] = prefab;
        }

        static Type GuessType(string path)
        {
            if (path.StartsWith("Material"))
            {
                return typeof(Material);
            }
            if (path.StartsWith("Texture"))
            {
                return typeof(Texture2D);
            }
            if (path.StartsWith("Music") || path.StartsWith("Sound"))
            {
                return typeof(AudioClip);
            }
            return typeof(GameObject);
        }

        internal static Object Placeholder(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            string file = Path.Combine(Application.dataPath ?? string.Empty, "assets", "Resources", path + ".txt");
            if (type == typeof(TextAsset) && File.Exists(file))
            {
                return new TextAsset(File.ReadAllBytes(file));
            }
            if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = Prefab(name);
                return typeof(Component).IsAssignableFrom(type) ? (Object)prefab.GetComponent(type) : prefab;
            }
            Object o = type.IsAbstract ? new Texture2D() : (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        static GameObject Prefab(string name)
        {
            bool wasLoading = EngineLoop.Loading;
            EngineLoop.Loading = true;
            GameObject go = new GameObject(name);
            Type script = EngineLoop.FindType(name);
            if (script != null && typeof(MonoBehaviour).IsAssignableFrom(script))
            {
                SceneContent.Fill((MonoBehaviour)go.AddComponent(script));
            }
            EngineLoop.Loading = wasLoading;
            EngineLoop.Unregister(go);
            return go;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return EngineLoop.FindObjects(type, true);
        }

        public static void UnloadAsset(Object assetToUnload)
        {
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }
    }
}
