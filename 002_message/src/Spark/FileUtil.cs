/*
 * Small helpers for file hashing, directory creation and whole-file reads and writes. The readers
 * and the path-based hash return null when the file does not exist, and both writers call MakeDirs
 * first so the parent directory exists before writing.
 */
using System.Security.Cryptography;
using System.IO;
using System;
using System.Text;

namespace Spark
{
    public static class FileUtil
    {
        public static string GetMD5Hash(string filePath)
        {
            if (!File.Exists(filePath))
                return null;

            return GetMD5Hash(File.ReadAllBytes(filePath));
        }

        public static string GetMD5Hash(byte[] buffer)
        {
            if (buffer == null)
                return null;

            MD5 crypto = new MD5CryptoServiceProvider();
            // ComputeHash gives 16 bytes, which BitConverter renders as dash-separated hex pairs.
            // Removing the dashes and lowercasing yields a 32-character lowercase hex string.
            return BitConverter.ToString(crypto.ComputeHash(buffer)).Replace("-", string.Empty).ToLower();
        }

        /// <summary>
        /// With pathIsFile true, the last segment is treated as a file name and dropped, so
        /// "data/cache/a.bin" creates "data/cache". With false, the whole path is created.
        /// </summary>
        public static void MakeDirs(string path, bool pathIsFile = true)
        {
            if (pathIsFile)
            {
                path = Path.GetDirectoryName(path);
            }

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        public static byte[] ReadBytes(string filePath)
        {
            return File.Exists(filePath) ? File.ReadAllBytes(filePath) : null;
        }

        public static string ReadString(string filePath)
        {
            return File.Exists(filePath) ? File.ReadAllText(filePath, Encoding.UTF8) : null;
        }

        public static void WriteBytes(string filePath, byte[] data)
        {
            MakeDirs(filePath);
            File.WriteAllBytes(filePath, data);
        }

        public static void WriteString(string filePath, string content)
        {
            MakeDirs(filePath);
            File.WriteAllText(filePath, content, Encoding.UTF8);
        }
    }
}
