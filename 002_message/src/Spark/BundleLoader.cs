using System;
using System.Collections;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Checksum;
using UnityEngine;

namespace Spark
{
    /// <summary>
    /// Downloads asset bundles into a cache under SparkTools.assetsPath, one file per url and
    /// version, and opens them from there. A crc other than 0 must match the CRC-32 of the
    /// downloaded bytes. The callback gets null when the bundle cannot be had.
    /// </summary>
    public static class BundleLoader
    {
        public static void Load(string url, int version, uint crc, Action<AssetBundle> callback)
        {
            SparkTools.StartCoroutine(LoadBundle(url, version, crc, callback));
        }

        /// <summary>
        /// As Load, and returns the instruction a coroutine yields to wait until the callback has
        /// run.
        /// </summary>
        public static YieldInstruction LoadWait(string url, int version, uint crc, Action<AssetBundle> callback)
        {
            return SparkTools.StartCoroutine(LoadBundle(url, version, crc, callback));
        }

        private static IEnumerator LoadBundle(string url, int version, uint crc, Action<AssetBundle> callback)
        {
            string name = FileUtil.GetMD5Hash(Encoding.UTF8.GetBytes(url)) + "." + version + ".assetbundle";
            string path = Path.Combine(Path.Combine(SparkTools.assetsPath, "BundleCache"), name);
            if (!File.Exists(path))
            {
                WWW www = new WWW(url);
                while (!www.isDone)
                {
                    yield return null;
                }
                if (!string.IsNullOrEmpty(www.error))
                {
                    Debug.LogError("bundle download failed : " + url + " : " + www.error);
                }
                else if (crc != 0 && Crc(www.bytes) != crc)
                {
                    Debug.LogError("bundle crc mismatch : " + url);
                }
                else
                {
                    FileUtil.WriteBytes(path, www.bytes);
                }
                www.Dispose();
            }
            AssetBundle bundle = File.Exists(path) ? AssetBundle.CreateFromFile(path) : null;
            if (callback != null)
            {
                callback(bundle);
            }
        }

        private static uint Crc(byte[] data)
        {
            Crc32 crc = new Crc32();
            crc.Update(new ArraySegment<byte>(data));
            return (uint)crc.Value;
        }
    }
}
