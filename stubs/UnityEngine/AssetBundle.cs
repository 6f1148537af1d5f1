// Stands in for the Unity engine: AssetBundle, here a zip archive of files laid out as in the resource folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private string mFolder;
        private readonly List<Object> mLoaded = new List<Object>();

        /// <summary>
        /// Reads a zip archive and unpacks it into a new temporary folder, where Unity reads its
        /// own bundle format. A missing file gives null, and a file that is not a zip logs an error
        /// and gives null.
        /// </summary>
        public static AssetBundle CreateFromFile(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            string folder = Path.Combine(Path.GetTempPath(), "unity-bundles", Guid.NewGuid().ToString("N"));
            try
            {
                ZipFile.ExtractToDirectory(path, folder);
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Not an asset bundle: " + path);
                return null;
            }
            AssetBundle bundle = new AssetBundle();
            bundle.mFolder = folder;
            bundle.name = Path.GetFileNameWithoutExtension(path);
            return bundle;
        }

        // Finds the asset by its path inside the bundle, or else by its file name in any folder.
        public Object Load(string name, Type type)
        {
            if (mFolder == null)
            {
                return null;
            }
            Object asset = AssetLoader.Load(mFolder, name, type);
            if (asset == null)
            {
                foreach (string dir in Directory.GetDirectories(mFolder, "*", SearchOption.AllDirectories))
                {
                    asset = AssetLoader.Load(dir, Path.GetFileName(name), type);
                    if (asset != null)
                    {
                        break;
                    }
                }
            }
            if (asset != null && !mLoaded.Contains(asset))
            {
                mLoaded.Add(asset);
            }
            return asset;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (mFolder == null)
            {
                return;
            }
            foreach (Object asset in mLoaded)
            {
                AssetLoader.Forget(asset);
                if (unloadAllLoadedObjects)
                {
                    Destroy(asset);
                }
            }
            mLoaded.Clear();
            Directory.Delete(mFolder, true);
            mFolder = null;
        }
    }
}
