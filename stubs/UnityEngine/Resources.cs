// Stands in for the Unity engine: Resources, loading assets from the resource folder (UNITY_RESOURCES).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            return AssetLoader.Load(AssetLoader.ResourceFolder, path, systemTypeInstance);
        }

        /// <summary>
        /// Only drops the asset from the cache: whoever holds the object can keep using it, and the
        /// next Load reads the file again into a new object, whereas Unity unloads the asset from
        /// memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            AssetLoader.Forget(assetToUnload);
        }

        /// <summary>
        /// Drops every cached asset except prefab templates, whether or not anything still uses it,
        /// and returns an operation that is already complete; Unity unloads only assets nothing
        /// references and finishes asynchronously.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AssetLoader.ForgetAll();
            AsyncOperation operation = new AsyncOperation();
            operation.Complete();
            return operation;
        }

        /// <summary>
        /// Gives only the assets held in this loader's cache, with no scene objects; Unity returns
        /// every loaded object of the type, including scene and hidden ones.
        /// </summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return AssetLoader.Loaded<T>().ToArray();
        }
    }

    // Turns files into assets: a prefab text file into a template GameObject, a JSON file into a
    // ScriptableObject, text into a TextAsset, any other file into a blank placeholder.
    internal static class AssetLoader
    {
        private static string mResourceFolder;
        private static readonly Dictionary<string, Object> mCache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, Type> mTypesByName = new Dictionary<string, Type>();

        private static readonly string[] mTextExtensions = { ".txt", ".xml", ".bytes", ".json", ".html", ".htm", ".csv", ".yaml" };

        // Read on every load, so the setting may change while the process runs.
        public static string ResourceFolder
        {
            get
            {
                string setting = Environment.GetEnvironmentVariable("UNITY_RESOURCES");
                if (!string.IsNullOrEmpty(setting))
                {
                    return setting;
                }
                if (mResourceFolder == null)
                {
                    // With no setting, the folder is searched for upward from the working
                    // directory, then from the program's base directory; if neither search finds
                    // it, the empty result makes FindFile, and so every Load, give null.
                    mResourceFolder = FindUp(Directory.GetCurrentDirectory()) ?? FindUp(AppContext.BaseDirectory) ?? string.Empty;
                }
                return mResourceFolder;
            }
        }

        private static string FindUp(string start)
        {
            for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "002_message", "Resources");
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            return null;
        }

        // Finds the file named by a resource path (no extension; any extension matches), choosing
        // by the requested type when several files share the name.
        public static string FindFile(string root, string path, Type type)
        {
            if (string.IsNullOrEmpty(root) || string.IsNullOrEmpty(path))
            {
                return null;
            }
            string full = Path.Combine(root, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full);
            string name = Path.GetFileName(full);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            string best = null;
            int bestRank = int.MaxValue;
            foreach (string file in Directory.GetFiles(dir))
            {
                if (!string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                int rank = Rank(Path.GetExtension(file).ToLowerInvariant(), type);
                if (rank < bestRank)
                {
                    best = file;
                    bestRank = rank;
                }
            }
            return best;
        }

        private static int Rank(string ext, Type type)
        {
            bool isText = Array.IndexOf(mTextExtensions, ext) >= 0;
            if (ext == ".prefab")
            {
                return type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) ? 0 : 1;
            }
            if (ext == ".json" && typeof(ScriptableObject).IsAssignableFrom(type))
            {
                return 0;
            }
            if (isText)
            {
                return type == typeof(TextAsset) ? 0 : 2;
            }
            return 3;
        }

        public static Object Load(string root, string path, Type type)
        {
            if (type == null)
            {
                type = typeof(Object);
            }
            string file = FindFile(root, path, type);
            if (file == null)
            {
                return null;
            }
            string ext = Path.GetExtension(file).ToLowerInvariant();
            string name = Path.GetFileNameWithoutExtension(file);
            // Non-prefab assets are cached per requested type, so loading one text file as a
            // TextAsset and then as an Object gives two separate objects, where Unity returns the
            // same asset.
            string key = Path.GetFullPath(file) + (ext == ".prefab" ? string.Empty : "|" + type.FullName);
            Object cached;
            if (mCache.TryGetValue(key, out cached) && cached != null)
            {
                return ext == ".prefab" ? AsRequested((GameObject)cached, type) : cached;
            }
            Object asset;
            if (ext == ".prefab")
            {
                asset = AsRequested(PrefabLoader.LoadTemplate(file, name, key, root), type);
            }
            else if (Array.IndexOf(mTextExtensions, ext) >= 0)
            {
                asset = LoadText(file, name, type);
                if (asset != null)
                {
                    mCache[key] = asset;
                }
            }
            else
            {
                // Apart from image pixels and a clip's length, the file's contents are not read:
                // audio, materials, shaders and fonts come back blank, unlike the assets Unity
                // imports.
                asset = Placeholder(ext, name, type);
                Texture2D texture = asset as Texture2D;
                if (texture != null)
                {
                    texture.LoadImage(File.ReadAllBytes(file));
                }
                // A clip file holds its length in seconds.
                AnimationClip clip = asset as AnimationClip;
                float length;
                if (clip != null && float.TryParse(File.ReadAllText(file).Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out length))
                {
                    clip.mLength = length;
                }
                if (asset != null)
                {
                    mCache[key] = asset;
                }
            }
            return asset;
        }

        // The prefab template is cached before its links load, so prefabs that point at each
        // other load once.
        public static void Remember(string key, Object asset)
        {
            mCache[key] = asset;
        }

        public static Object AsRequested(GameObject template, Type type)
        {
            if (template == null)
            {
                return null;
            }
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                return template;
            }
            if (type == typeof(Transform))
            {
                return template.transform;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                return template.GetComponent(type);
            }
            return null;
        }

        private static Object LoadText(string file, string name, Type type)
        {
            byte[] bytes = File.ReadAllBytes(file);
            if (Path.GetExtension(file).ToLowerInvariant() == ".json" && (type == typeof(Object) || typeof(ScriptableObject).IsAssignableFrom(type)))
            {
                ScriptableObject so = JsonAssetFiller.LoadScriptableObject(bytes, type);
                if (so != null)
                {
                    so.name = name;
                    return so;
                }
            }
            if (!type.IsAssignableFrom(typeof(TextAsset)))
            {
                return null;
            }
            TextAsset text = new TextAsset(bytes);
            text.name = name;
            return text;
        }

        // Blank art: the requested type, or for an untyped load the type the file's extension names.
        private static Object Placeholder(string ext, string name, Type type)
        {
            // A typed load of a file whose extension names a derived type (a render texture
            // asset for a Texture field) gives that type, as the engine does.
            Type named = TypeForExtension(ext);
            if (type == typeof(Object) || (named != null && type.IsAssignableFrom(named)))
            {
                type = named;
            }
            if (type == null || type.IsAbstract || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)
                || typeof(ScriptableObject).IsAssignableFrom(type) || type == typeof(TextAsset))
            {
                return null;
            }
            Object asset = (Object)CreateBlank(type);
            asset.name = name;
            return asset;
        }

        private static Type TypeForExtension(string ext)
        {
            switch (ext)
            {
                case ".png": case ".jpg": case ".jpeg": case ".tga": case ".psd": case ".bmp": case ".gif": case ".exr":
                    return typeof(Texture2D);
                case ".ogg": case ".wav": case ".mp3": case ".aif": case ".aiff":
                    return typeof(AudioClip);
                case ".mat":
                    return typeof(Material);
                case ".shader":
                    return typeof(Shader);
                case ".ttf": case ".otf": case ".fontsettings":
                    return typeof(Font);
                case ".anim":
                    return typeof(AnimationClip);
                case ".rendertexture":
                    return typeof(RenderTexture);
            }
            return null;
        }

        public static object CreateBlank(Type type)
        {
            try
            {
                return Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            }
        }

        // Looks a type up by full or simple name across the loaded assemblies, among the types
        // derived from baseType.
        public static Type FindType(string name, Type baseType)
        {
            string key = baseType.FullName + "|" + name;
            Type found;
            if (mTypesByName.TryGetValue(key, out found))
            {
                return found;
            }
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (t != null && (t.FullName == name || t.Name == name) && baseType.IsAssignableFrom(t))
                    {
                        found = t;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            if (found != null)
            {
                mTypesByName[key] = found;
            }
            return found;
        }

        public static void Forget(Object asset)
        {
            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, Object> pair in mCache)
            {
                if (ReferenceEquals(pair.Value, asset))
                {
                    keys.Add(pair.Key);
                }
            }
            foreach (string key in keys)
            {
                mCache.Remove(key);
            }
        }

        // Prefab templates stay: instances in the scene were copied from them and may load them again.
        public static void ForgetAll()
        {
            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, Object> pair in mCache)
            {
                if (!(pair.Value is GameObject))
                {
                    keys.Add(pair.Key);
                }
            }
            foreach (string key in keys)
            {
                mCache.Remove(key);
            }
        }

        // A reset engine starts with no asset loaded, prefab templates included.
        public static void ForgetEverything()
        {
            mCache.Clear();
        }

        public static List<T> Loaded<T>() where T : Object
        {
            List<T> result = new List<T>();
            foreach (Object asset in mCache.Values)
            {
                T t = asset as T;
                if (t != null && !result.Contains(t))
                {
                    result.Add(t);
                }
            }
            return result;
        }
    }
}
