/*
 * Gives the game one place to load, instantiate and unload assets through the Assets loader, and
 * to store and read loose files under a "Downloaded" folder in persistent data. UnloadUnusedAssets
 * unloads all bundles, starts Unity's unused-asset sweep and tracks it in shared static fields
 * until a coroutine on GameApp sees it finish. The obsolete coroutine overloads wait a number of
 * frames and then call the matching synchronous method, passing its result to a callback.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using ArtSharedDll;
using Spark;


// this class help load resource, support bundle load and extern res load
public static class ResourceManager
{
	public delegate void LoadObjectCallback(string resPath, Object obj);
	public delegate void LoadGameObjectCallback(string resPath, GameObject obj);
	
	/// <summary>
	/// Holds the sweep's start time while it runs and its duration once
	/// WaitUnloadUnusedAssetsFinish has finished.
	/// </summary>
	private static float mUnloadOpTime = 0;
	private static readonly string DownloadedFolderName = "Downloaded";
	private static readonly string DownloadedPath = Path.Combine(GameAppData.persistentDataPath, DownloadedFolderName);
	/// <summary>
	/// Non-null exactly while a sweep is running; UnloadUnusedAssets uses it to ignore overlapping
	/// requests.
	/// </summary>
	private static AsyncOperation mUnloadAsyncOp = null;
	

	public static Object LoadResource(string resPath)
	{
		return Assets.Load(resPath);
	}

	public static T LoadResource<T>(string resPath) where T : Object
	{
		return Assets.Load<T>(resPath);
	}

	public static GameObject InstantiateGameObject(string resPath)
	{
		// Returns an instance, not the loaded asset, so callers own the copy; a failed load logs
		// the path and returns null.
		GameObject go = Assets.Load<GameObject>(resPath, null);
		if (go == null)
		{
			LogWrapper.LogError(resPath);
			return null;
		}

		return Object.Instantiate(go) as GameObject;
	}

	public static GameObject LoadAvatarObject(string resPath)
	{
		GameObject obj = InstantiateGameObject(resPath);
		if (obj != null)
		{
			// AvatarAppearance is added only when instantiation succeeded; on failure the method
			// returns null after logging.
			obj.AddComponent<AvatarAppearance>();
		}
		else
		{
			LogWrapper.LogError(string.Format("avatar prefab {0} can't be loaded", resPath));
		}
		return obj;
	}

	public static void UnloadResource(Object obj)
	{
		Resources.UnloadAsset(obj);
	}
	
	public static void UnloadAllBundles(bool unloadLoadedObjects)
	{
		Assets.UnloadBundles(unloadLoadedObjects);
	}
	
	/// <summary>
	/// Bundles are unloaded before the sweep starts; a second call while a sweep is running is
	/// logged and ignored.
	/// </summary>
	public static void UnloadUnusedAssets(bool unloadLoadedObjects = false)
	{
		if (mUnloadAsyncOp != null)
		{
			LogWrapper.LogInfo("already in UnloadUnusedAssets, ignore");
			return;
		}
		LogWrapper.LogInfo("start UnloadUnusedAssets, frame count : " + Time.frameCount);
		mUnloadOpTime = Time.realtimeSinceStartup;

		UnloadAllBundles(unloadLoadedObjects);
		
		mUnloadAsyncOp = Resources.UnloadUnusedAssets();

		GameApp.Inst.StartCoroutine(WaitUnloadUnusedAssetsFinish());
	}

	static IEnumerator WaitUnloadUnusedAssetsFinish()
	{
		if (mUnloadAsyncOp == null)
		{
			LogWrapper.LogError("WaitUnloadUnusedAssetsFinish error");
			yield break;
		}
		
		yield return mUnloadAsyncOp;
		
		mUnloadOpTime = Time.realtimeSinceStartup - mUnloadOpTime;
		LogWrapper.LogInfo("finish UnloadUnusedAssets, duration " + mUnloadOpTime + " frame count: " + Time.frameCount );

		// Clearing the handle here is what allows the next UnloadUnusedAssets call to run.
		mUnloadAsyncOp = null;
	}
	
	public static bool Exist(string assetFileName)
	{
		return File.Exists(Path.Combine(DownloadedPath, assetFileName));
	}
	
	public static Texture2D LoadTexture(string assetFileName)
	{
		Texture2D tex = null;
		string path = Path.Combine(DownloadedPath, assetFileName);
		if (File.Exists(path))
		{
			byte[] texBytes = File.ReadAllBytes(path);
			// The 2x2 size is a placeholder, since LoadImage resizes the texture to the decoded
			// image; null is returned when the file is missing or decoding fails.
			tex = new Texture2D(2, 2, TextureFormat.ARGB32, false); // dummy
			if (!tex.LoadImage(texBytes))
			{
				LogWrapper.LogError("load image failed", path);
				tex = null;
			}
		}
		return tex;
	}
	
	public static IEnumerator DownloadAsset(string assetFileName)
	{
		string filePath = Path.Combine(DownloadedPath, assetFileName);
		string directoryPath = Path.GetDirectoryName(filePath);
        if (!Directory.Exists(directoryPath))
        {
            Directory.CreateDirectory(directoryPath);
        }
		// For the default identity and "a/b.png" the request is
		// "<RemoteAssetsUrlBase>/Downloaded/SouthEastAsia/a/b.png", stored under the same relative
		// path; the folder is created even if the download fails, and an empty body writes
		// nothing.
		using (WWW w = new WWW(string.Format("{0}/{1}/{2}/{3}", AssetVersion.RemoteAssetsUrlBase, DownloadedFolderName,
		                                     AssetVersion.PubId, assetFileName)))
		{
			yield return w;
			if (w.isDone && string.IsNullOrEmpty(w.error) && w.bytesDownloaded > 0)
			{
				File.WriteAllBytes(filePath, w.bytes);
			}
			else
			{
				LogWrapper.LogError(w.url, "WWW.error", w.error, "bytesDownloaded", w.bytesDownloaded);
			}
		}
	}
	
	[Obsolete("Use sync methods LoadResource instead.")]
	public static IEnumerator LoadResource(string resPath, LoadObjectCallback callback, int delayFrame = 0)
	{
		// With delayFrame 0 the load runs on the first step of the coroutine; each extra frame
		// waits until that frame's end.
		for (int i = 0; i < delayFrame; ++i)
		{
			yield return new WaitForEndOfFrame();
		}
		Object obj = LoadResource(resPath);

		if (callback != null) callback(resPath, obj);
	}
	
	[Obsolete("Use sync methods InstantiateGameObject instead.")]
	public static IEnumerator LoadResourceInstance(string resPath, LoadGameObjectCallback callback, int delayFrame = 0)
	{
		for (int i = 0; i < delayFrame; ++i)
		{
			yield return new WaitForEndOfFrame();
		}
		GameObject obj = InstantiateGameObject(resPath);
		
		if (callback != null) callback(resPath, obj);
	}
	
	[Obsolete("Use sync methods LoadAvatarObject instead.")]
	public static IEnumerator LoadAvatarObject(string resPath, LoadGameObjectCallback callback, int delayFrame = 0)
	{
		for (int i = 0; i < delayFrame; ++i)
		{
			yield return new WaitForEndOfFrame();
		}
		GameObject obj = LoadAvatarObject(resPath);

		if (callback != null) callback(resPath, obj);
	}
	
	[Obsolete("Use sync methods InstantiateGameObject instead.")]
	public static IEnumerator LoadSceneObject(string sceneName, LoadGameObjectCallback callback, int delayFrame = 0)
	{
		for (int i = 0; i < delayFrame; ++i)
		{
			yield return new WaitForEndOfFrame();
		}
		// Scene prefabs live under "Scene/", but the callback gets the bare scene name rather than
		// the loaded path.
		string resPath = string.Format("{0}{1}", "Scene/", sceneName);
		GameObject obj = InstantiateGameObject(resPath);
		
		if (callback != null) callback(sceneName, obj);
	}
}
