/*
 * Resolves asset paths to Unity objects, loading them from asset bundles listed in a JSON index or
 * else from Resources. The static constructor reads the "__index" text resource into an
 * asset-to-bundle map and a bundle-to-dependencies map. Load looks a path up there and opens the
 * bundle file, dependencies first, from SparkTools.assetsPath. The LoadAsync overloads first ask
 * getBundleInfo where to download a missing bundle and fetch it through BundleLoader. Opened
 * bundles stay cached in m_UsedBundles until UnloadBundles or InitIndex clears them, and
 * CreateOrUpdate writes downloaded files into that same folder.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Spark
{
    public static class Assets
    {
        /// <summary>
        /// Returning true fills in the download location; when the delegate is null or returns
        /// false, the async loads fall back to local bundle files or Resources.
        /// </summary>
        public delegate bool GetBundleInfoDelegate( string path, out string url, out int version, out uint crc );
        public static GetBundleInfoDelegate getBundleInfo = null;

        /// <summary>
        /// Holds the result of the YieldInstruction-returning LoadAsync overloads weakly, so
        /// reading objectLoaded does not by itself keep the asset alive.
        /// </summary>
        private static WeakReference m_ObjectLoaded = null;
        /// <summary>
        /// Keys are asset names as written in the index, either full paths or bare file names, and
        /// values are bundle names; m_AssetDepends maps a bundle name to the bundles it needs.
        /// </summary>
        private static Dictionary<string, string> m_Assets = null;
        private static Dictionary<string, List<string>> m_AssetDepends = null;
        /// <summary>
        /// Keyed by bundle name; filled both by LoadBundle and by the download callbacks in
        /// LoadAsync.
        /// </summary>
        private static Dictionary<string, AssetBundle> m_UsedBundles = new Dictionary<string, AssetBundle>();

        static Assets()
        {
            m_Assets = new Dictionary<string, string>();
            m_AssetDepends = new Dictionary<string, List<string>>();

            // The index is optional; without it every load goes to Resources.
            var index = Resources.Load<TextAsset>("__index");
            if (index != null)
                InitIndex(index.text);
        }

        public static void InitIndex(string value)
        {
            m_Assets.Clear();
            m_AssetDepends.Clear();
            // Unloading with true also destroys objects taken from those bundles, so no bundle
            // cached under the previous index is reused.
            UnloadBundles(true);

            // Expected shape is {"bundleName": {"assets": [...], "depends": [...]}, ...}; any
            // parse or cast failure is swallowed, leaving the maps with whatever entries were
            // added before it.
            try
            {
                var indexRoot = (Hashtable)JSON.Parse(value);
                foreach (DictionaryEntry entry in indexRoot)
                {
                    var info = entry.Value as Hashtable; if (info == null) continue;
                    var bundleName = entry.Key.ToString();
                    if (info.Contains("assets"))
                    {
                        var assets = (ArrayList)info["assets"];
                        foreach (string name in assets)
                        {
                            // If two bundles list the same asset name, the later entry wins.
                            m_Assets[name] = bundleName;
                        }
                    }
                    if (info.Contains("depends"))
                    {
                        var depends = (ArrayList)info["depends"];
                        if (depends.Count > 0)
                        {
                            var assets = new List<string>();
                            foreach (string name in depends)
                            {
                                assets.Add(name);
                            }
                            m_AssetDepends.Add(bundleName, assets);
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        public static UnityEngine.Object objectLoaded
        {
            get
            {
                // Returns null both before anything has loaded and after the target is collected;
                // the Unity null check also treats a destroyed object as null.
                if (m_ObjectLoaded != null)
                {
                    var obj = m_ObjectLoaded.Target as UnityEngine.Object;
                    if (obj != null)
                        return obj;
                }
                return null;
            }
            private set
            {
                if (m_ObjectLoaded == null)
                    m_ObjectLoaded = new WeakReference(value);
                else
                    m_ObjectLoaded.Target = value;
            }
        }

        public static UnityEngine.YieldInstruction LoadAsync<T>(string path)
        {
            return LoadAsync(path, typeof(T));
        }

        public static UnityEngine.YieldInstruction LoadAsync(string path)
        {
            return LoadAsync(path, typeof(UnityEngine.Object));
        }

        /// <summary>
        /// The index is checked here only by file name without extension. An awaitable is returned
        /// only when a bundle has to be downloaded; otherwise the asset is loaded at once and null
        /// is returned.
        /// </summary>
        public static UnityEngine.YieldInstruction LoadAsync(string path, Type systemTypeInstance)
        {
            AssetBundle bundle = null;
            var name = System.IO.Path.GetFileNameWithoutExtension(path);
            if (m_Assets.ContainsKey(name))
            {
                var bundleName = m_Assets[name];
                if (!m_UsedBundles.TryGetValue(bundleName, out bundle))
                {
                    string bundleUrl; int bundleVersion; uint bundleCRC;
                    if (getBundleInfo != null && getBundleInfo(bundleName, out bundleUrl, out bundleVersion, out bundleCRC))
                        return BundleLoader.LoadWait(bundleUrl, bundleVersion, bundleCRC, (AssetBundle bundle2) =>
                        {
                            m_UsedBundles[bundleName] = bundle2;
                            // Callers see this result only through objectLoaded once the returned
                            // instruction has completed.
                            objectLoaded = Load(path, systemTypeInstance, bundle2);
                        });
                    // The bundle is still null here, so Load resolves the asset from a local
                    // bundle file or from Resources.
                    objectLoaded = Load(path, systemTypeInstance, bundle);
                    return null;
                }
            }
            objectLoaded = Load(path, systemTypeInstance, bundle);
            return null;
        }

        public static void LoadAsync<T>(string path, Action<T> callback) where T : UnityEngine.Object
        {
            LoadAsync<T>(path, typeof(T), callback);
        }

        public static void LoadAsync(string path, Action<UnityEngine.Object> callback)
        {
            LoadAsync<UnityEngine.Object>(path, typeof(UnityEngine.Object), callback);
        }

        public static void LoadAsync(string path, Type systemTypeInstance, Action<UnityEngine.Object> callback)
        {
            LoadAsync<UnityEngine.Object>(path, systemTypeInstance, callback);
        }

        /// <summary>
        /// Resolution matches the YieldInstruction version, but the result is delivered through
        /// callback; on the synchronous path the callback is handed to Scheduler.Timeout rather
        /// than called inline.
        /// </summary>
        private static void LoadAsync<T>(string path, Type systemTypeInstance, Action<T> callback) where T : UnityEngine.Object
        {
            AssetBundle bundle = null;
            var name = Path.GetFileNameWithoutExtension(path);
            if (m_Assets.ContainsKey(name))
            {
                var bundleName = m_Assets[name];
                if (!m_UsedBundles.TryGetValue(bundleName, out bundle))
                {
                    string bundleUrl; int bundleVersion; uint bundleCRC;
                    if (getBundleInfo != null && getBundleInfo(bundleName, out bundleUrl, out bundleVersion, out bundleCRC))
                    {
                        BundleLoader.Load(bundleUrl, bundleVersion, bundleCRC, (AssetBundle bundle2) =>
                        {
                            m_UsedBundles[bundleName] = bundle2;
                            if (callback != null)
                                callback(Load(path, systemTypeInstance, bundle2) as T);
                        });
                        return;
                    }
                }
            }
            // The "as T" cast gives null when the loaded asset is not a T, and the callback then
            // receives null.
            var t = Load(path, systemTypeInstance, bundle) as T;
            Scheduler.Timeout(() => { if (callback != null) callback(t); });
        }

        public static T Load<T>(string path, AssetBundle bundle = null) where T : UnityEngine.Object
        {
            return Load(path, typeof(T), bundle) as T;
        }

        public static UnityEngine.Object Load(string path)
        {
            return Load(path, typeof(UnityEngine.Object), null);
        }

        public static UnityEngine.Object Load(string path, AssetBundle bundle)
        {
            return Load(path, typeof(UnityEngine.Object), bundle);
        }

        public static UnityEngine.Object Load(string path, Type systemTypeInstance)
        {
            return Load(path, systemTypeInstance, null);
        }

        /// <summary>
        /// With no bundle given, the exact path is tried in the index, then its file name without
        /// extension, so "ui/Main.prefab" is also found under "Main". Without a matching bundle
        /// file the method falls back to Resources.
        /// </summary>
        public static UnityEngine.Object Load(string path, Type systemTypeInstance, AssetBundle bundle)
        {
            string name = null;
            if (bundle == null)
            {
                if (m_Assets.ContainsKey(path))
                {
                    name = path;
                    bundle = LoadBundle(m_Assets[path]);
                }
                else
                {
                    name = Path.GetFileNameWithoutExtension(path);
                    if (m_Assets.ContainsKey(name))
                        bundle = LoadBundle(m_Assets[name]);
                }
            }

            UnityEngine.Object asset = null;
            if (bundle != null)
            {
                // The name is still empty only when the caller supplied the bundle; the lookup
                // then tries the bare file name and then the full path.
                if (string.IsNullOrEmpty(name))
                {
                    name = Path.GetFileNameWithoutExtension(path);
                    if ((asset = bundle.Load(name, systemTypeInstance)) == null)
                        asset = bundle.Load(path, systemTypeInstance);
                }
                else
                {
                    // Even when the index matched the full path, the asset inside the bundle is
                    // looked up by its file name without extension.
                    asset = bundle.Load(Path.GetFileNameWithoutExtension(path), systemTypeInstance);
                }
            }
            else
            {
                //去掉后缀
                var suffix = path.LastIndexOf(".");
                // Resources.Load takes paths without an extension, so "ui/Main.prefab" becomes
                // "ui/Main"; a path with no dot, or with its only dot at position 0, is used as it
                // is.
                asset = Resources.Load(suffix <= 0 ? path : path.Substring(0, suffix), systemTypeInstance);
            }
            return asset;
        }

        /// <summary>
        /// Dependencies are opened first so that they are already loaded when this bundle's assets
        /// are read. A bundle whose file is missing returns null and is not cached, so later calls
        /// look for the file again.
        /// </summary>
        private static AssetBundle LoadBundle(string bundleName)
        {
            AssetBundle bundle = null;
            if (!m_UsedBundles.TryGetValue(bundleName, out bundle))
            {
                if (m_AssetDepends.ContainsKey(bundleName))
                {
                    var assets = m_AssetDepends[bundleName];
                    if (assets.Count > 0)
                    {
                        for (int i = 0; i < assets.Count; ++i)
                            LoadBundle(assets[i]);
                    }
                }
                // The bundle is read from "<bundleName>.assetbundle" in the assets folder, the
                // same folder that CreateOrUpdate writes to.
                string path = Path.Combine(SparkTools.assetsPath, bundleName + ".assetbundle");
                if (File.Exists(path))
                {
                    bundle = AssetBundle.CreateFromFile(path);
                    m_UsedBundles.Add(bundleName, bundle);
                }
            }
            return bundle;
        }

        public static void UnloadBundles()
        {
            UnloadBundles(false);
        }

        /// <summary>
        /// Entries may be null, since a download callback can store a null bundle, so those entries
        /// are skipped; the cache is emptied whether or not any bundle was unloaded.
        /// </summary>
        public static void UnloadBundles(bool unloadAllLoadedObjects)
        {
            foreach (var bundle in m_UsedBundles.Values)
            {
                if (bundle != null)
                    bundle.Unload(unloadAllLoadedObjects);
            }
            m_UsedBundles.Clear();
        }

        public static bool Exists(string assetPath)
        {
            string path = System.IO.Path.Combine(SparkTools.assetsPath, assetPath);
            return File.Exists(path);
        }

        public static bool Exists(string assetPath, string md5)
        {
            // A null or empty hash never matches, so the file is not even hashed.
            if (string.IsNullOrEmpty(md5))
                return false;
            string path = System.IO.Path.Combine(SparkTools.assetsPath, assetPath);
            string md52 = FileUtil.GetMD5Hash(path);
            // This is an exact, case-sensitive string comparison, so the expected hash must use
            // the same format that FileUtil.GetMD5Hash produces.
            return md5 == md52;
        }

        public static void CreateOrUpdate(string assetPath, byte[] data)
        {
            // The header is the five bytes "SPARK" followed by one byte naming the algorithm, and
            // the payload starts at offset 6; a 100-byte input decompresses 94 bytes. Inputs of 6
            // bytes or fewer, or without the header, are written unchanged.
            if (data.Length > 6 && data[0] == 'S' && data[1] == 'P' && data[2] == 'A' && data[3] == 'R' && data[4] == 'K') {
                var algorithm = (Compression.Algorithm)data[5];
                data = Spark.Compression.Uncompress(data, 6, data.Length - 6, algorithm);
            }
            string path = System.IO.Path.Combine(SparkTools.assetsPath, assetPath);
            FileUtil.WriteBytes(path, data);
        }
    }
}
