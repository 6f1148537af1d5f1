// Stands in for the Unity engine: SystemInfo, describing this machine (with no graphics device).
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        // Stable for this machine and user, as a device's identifier is.
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }

        public static string deviceModel
        {
            get { return RuntimeInformation.OSArchitecture.ToString(); }
        }

        public static string deviceName
        {
            get { return Environment.MachineName; }
        }

        public static DeviceType deviceType
        {
            get { return DeviceType.Desktop; }
        }

        public static string graphicsDeviceName
        {
            get { return "Null Device"; }
        }

        public static string graphicsDeviceVersion
        {
            get { return "NULL 1.0"; }
        }

        public static int graphicsMemorySize
        {
            get { return 0; }
        }

        public static int graphicsShaderLevel
        {
            get { return 0; }
        }

        public static NPOTSupport npotSupport
        {
            get { return NPOTSupport.None; }
        }

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }

        public static int processorCount
        {
            get { return Environment.ProcessorCount; }
        }

        public static string processorType
        {
            // Gives only the process architecture name, such as X64, where Unity gives the
            // processor's model name.
            get { return RuntimeInformation.ProcessArchitecture.ToString(); }
        }

        public static bool supportsImageEffects
        {
            get { return false; }
        }

        public static int supportedRenderTargetCount
        {
            get { return 0; }
        }

        public static bool supportsRenderTextures
        {
            get { return false; }
        }

        public static bool supportsShadows
        {
            get { return false; }
        }

        public static bool supportsSparseTextures
        {
            get { return false; }
        }

        // In megabytes.
        public static int systemMemorySize
        {
            // Counts the memory available to the .NET garbage collector, which a container or
            // process limit can lower, rather than the installed RAM that Unity reports.
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }
    }

    public enum DeviceType
    {
        Desktop
    }

    public enum NPOTSupport
    {
        None
    }
}
