// Stands in for the Unity engine: Application (scenes through EngineHost, data folder from UNITY_DATA).
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Application
    {
        internal static string mDataFolder;
        private static bool mQuitting;

        // Stand-in only: raised by Quit, for the host that runs the loop.
        public static event Action quitting;

        // As in the engine, the level loads at the end of the frame, after the end-of-frame coroutines.
        public static void LoadLevel(string name)
        {
            EngineHost.sPendingScene = name;
        }

        public static void LoadLevel(int index)
        {
            EngineHost.sPendingScene = index >= 0 && index < EngineHost.sSceneNames.Count ? EngineHost.sSceneNames[index] : "#" + index;
        }

        public static string loadedLevelName
        {
            get { return EngineHost.LoadedSceneName; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static RuntimePlatform platform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    return RuntimePlatform.WindowsPlayer;
                }
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                {
                    return RuntimePlatform.OSXPlayer;
                }
                return RuntimePlatform.LinuxPlayer;
            }
        }

        public static string persistentDataPath
        {
            get
            {
                if (mDataFolder == null)
                {
                    string folder = Environment.GetEnvironmentVariable("UNITY_DATA");
                    if (string.IsNullOrEmpty(folder))
                    {
                        folder = Path.Combine(Path.GetTempPath(), "unity-data");
                    }
                    Directory.CreateDirectory(folder);
                    mDataFolder = folder;
                }
                return mDataFolder;
            }
        }

        public static string temporaryCachePath
        {
            get
            {
                string folder = Path.Combine(persistentDataPath, "cache");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        // The folder that holds the resource folder, as a player's data folder holds its assets.
        public static string dataPath
        {
            get
            {
                string resources = AssetLoader.ResourceFolder;
                return string.IsNullOrEmpty(resources) ? AppContext.BaseDirectory : Path.GetDirectoryName(resources);
            }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(dataPath, "StreamingAssets"); }
        }

        public static int targetFrameRate { get; set; }

        public static void OpenURL(string url)
        {
        }

        // Scripts get OnApplicationQuit once; the host, told through quitting, ends the loop.
        public static void Quit()
        {
            if (mQuitting)
            {
                return;
            }
            mQuitting = true;
            EngineHost.BroadcastAll("OnApplicationQuit", null);
            if (quitting != null)
            {
                quitting();
            }
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor,
        OSXPlayer,
        WindowsPlayer,
        WindowsEditor,
        IPhonePlayer,
        Android,
        LinuxPlayer
    }
}
