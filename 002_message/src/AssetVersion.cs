/*
 * Brings locally stored asset bundles in line with a remote version list before the game loads
 * assets. CheckAssetUpdate fetches a per-platform JSON config and compares its bundle-list md5
 * with the md5 of the saved or built-in list. On a mismatch it downloads the compressed remote
 * list, finds missing or changed bundles, deletes stale bundle files and fetches the rest through
 * DownloadAsset, which appends each verified bundle to a temporary log so a later run can resume.
 * The full list is saved only once nothing is missing, and InitSparkAssetsIndex runs last to load
 * the asset index.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Spark;

/// <summary>
/// One entry of a bundle info list, keyed by bundle path; IsBundleExist treats two entries as the
/// same bundle only when all three fields are equal.
/// </summary>
public class BundleInfo
{
	public int size;
	public int rawSize;
	public string rawMd5;
}

/// <summary>
/// One value of the remote config map, looked up by platformName; bundleInfoListMd5 decides whether
/// any bundle check happens at all.
/// </summary>
public class AssetVersionCfg
{
	public int version;
	/// <summary>
	/// Used as the first segment of the bundle download URL, so a config that omits it falls back
	/// to the plain asset base.
	/// </summary>
	public string bundleUrlBase = AssetVersion.RemoteAssetsUrlBase;
	public string bundleInfoListMd5 = string.Empty;
	public int downloadBytes;
}

public static class AssetVersion
{
	public enum PublishIdentity
	{
		Default			= 0,
		Android_CN		= 1,
		iOS_CN			= 2,
		iOS_CN_JB		= 3,
		YingYongBao 	= 4,
		SFYYQ_TW		= 5,
		SouthEastAsia = 6,
	}
	
	public static PublishIdentity PubId = PublishIdentity.SouthEastAsia;
	/// <summary>
	/// Built from the enum name, so the default identity gives
	/// "cfg/SouthEastAsia/asset_version_cfg_v1_5_0.txt".
	/// </summary>
	public static readonly string ASSET_VERSION_CFG_NAME = string.Format("cfg/{0}/asset_version_cfg_v1_5_0.txt", PubId.ToString());
	public static readonly string BUNDLE_INFO_LIST_NAME = "bundle_info_list.txt";
	public static readonly string AB_FILE_EXT = ".assetbundle";
	/// <summary>
	/// Evaluates to "asset_index.assetbundle", the bundle InitSparkAssetsIndex opens after the
	/// update.
	/// </summary>
	public static readonly string ASSET_INDEX_FILE_NAME = "asset_index" + AB_FILE_EXT;
	
	public static readonly string BUILD_IN_BUNDLE_INFO_LIST_PATH = "build_in_bundle_info_list";
	public static readonly string BUILD_IN_BUNDLE_INFO_LIST_MD5_PATH = "build_in_bundle_info_list_md5";
	public static readonly string RemoteAseetsCfgUrlBase = "https://assets.example/game/";
	public static readonly string RemoteAssetsUrlBase = "http://assets.example/game/";

	/// <summary>
	/// Editor players resolve to the Android name, so running in the editor checks and downloads
	/// the Android bundle set.
	/// </summary>
	public static string platformName
	{
		get
		{
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return "android";
					
				case RuntimePlatform.IPhonePlayer:
					return "ios";	
					
				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.WindowsEditor:
					return "android";
				
				case RuntimePlatform.OSXPlayer:
				case RuntimePlatform.WindowsPlayer:
					return "std";
					
	    		default:
					return "unknown";
			}
		}
	}
	
	
	// most important function: check every single asset's version and update them
	public static IEnumerator CheckAssetUpdate(MonoBehaviour mb, DownloadWindowController dc)
	{
		string wwwText = null;
		dc.UpdateLoadingInfo("Loading remote asset version configure", UnityEngine.Random.value);
		yield return mb.StartCoroutine(WWWDownloadConfig(string.Format("{0}/{1}", RemoteAseetsCfgUrlBase, ASSET_VERSION_CFG_NAME), dc, www =>
		                                                 {
			wwwText = www.text;
		}, 15f));

		// WWWDownloadConfig only calls back with text that passed IsValidAssetCfg, so an empty
		// string here means no callback ran.
		Dictionary<string, AssetVersionCfg> platformAssetVersion = !string.IsNullOrEmpty(wwwText) ? 
			JsonMapper.ToObject<Dictionary<string, AssetVersionCfg>>(wwwText) : null;
		wwwText = null;

		// Both a failed parse and a config without this platform's key end the coroutine without
		// calling InitSparkAssetsIndex.
		if (platformAssetVersion == null || !platformAssetVersion.ContainsKey(platformName))
		{
			LogWrapper.LogError("no version cfg found for platform", platformName);
			yield break;
		}

		// local
		string localBundleListMd5 = null;
		string localBundleListFilePath = Path.Combine(SparkTools.assetsPath, BUNDLE_INFO_LIST_NAME);
		// The saved list's md5 is hashed from the file bytes; without a saved list the built-in
		// md5 text is used as is, and a missing or empty one leaves null, which never equals the
		// remote md5.
		if (File.Exists(localBundleListFilePath))
		{
			localBundleListMd5 = FileUtil.GetMD5Hash(File.ReadAllBytes(localBundleListFilePath));
		}
		else
		{
			TextAsset ta = Resources.Load<TextAsset>(BUILD_IN_BUNDLE_INFO_LIST_MD5_PATH);
			localBundleListMd5 = (ta != null && !string.IsNullOrEmpty(ta.text)) ? ta.text : null;
			if (ta != null)
				Resources.UnloadAsset(ta);
		}

		AssetVersionCfg assetVersion = platformAssetVersion[platformName];
		GameApp.Inst.gameVersion.AssetVersion = assetVersion.version;

		// When the md5 values match, the whole bundle check is skipped and control goes straight
		// to InitSparkAssetsIndex.
		if (localBundleListMd5 != assetVersion.bundleInfoListMd5)
		{
			TextAsset ta = Resources.Load<TextAsset>(BUILD_IN_BUNDLE_INFO_LIST_PATH);
			Dictionary<string, BundleInfo> builtinBundleList = (ta != null && !string.IsNullOrEmpty(ta.text)) ?
				JsonMapper.ToObject<Dictionary<string, BundleInfo>>(ta.text) : new Dictionary<string, BundleInfo>();
			if (ta != null)
				Resources.UnloadAsset(ta);

			Dictionary<string, BundleInfo> localBundleList = null;
			string localTmpBundleListFilePath = Path.ChangeExtension(localBundleListFilePath, "tmp");
			// The temporary log is read only when no full list was saved, which is the state left
			// by a run that stopped before every bundle was downloaded.
			if (File.Exists(localBundleListFilePath))
			{
				localBundleList = JsonMapper.ToObject<Dictionary<string, BundleInfo>>(File.ReadAllText(localBundleListFilePath));
			}
			else
			{
				localBundleList = new Dictionary<string, BundleInfo>();

				//read additional list of downloaded assets
				if (File.Exists(localTmpBundleListFilePath))
				{
					string[] lines = File.ReadAllLines(localTmpBundleListFilePath);
					for (int i = 0; i < lines.Length; ++i)
					{
						if (string.IsNullOrEmpty(lines[i]))
							continue;
						string[] info = lines[i].Split('|');
						BundleInfo bundle = new BundleInfo();
						// Lines must have exactly four '|' fields with integer sizes, otherwise
						// they are skipped; Remove before Add lets a later line for the same
						// bundle replace an earlier one instead of throwing.
						if (info.Length == 4 &&
						    int.TryParse(info[1], out bundle.size) && int.TryParse(info[2], out bundle.rawSize))
						{
							bundle.rawMd5 = info[3];
							localBundleList.Remove(info[0]);
							localBundleList.Add(info[0], bundle);
						}
					}
				}
			}

			// remote
			string bundleUrlBase = string.Format("{0}/{1}/{2}/{3}", assetVersion.bundleUrlBase, AssetVersion.PubId, assetVersion.version, platformName);
			string remoteBundleListText = null;


			// ChangeExtension with null drops ".txt", so the request goes to
			// "<bundleUrlBase>/bundle_info_list"; the response is decompressed before hashing.
			dc.UpdateLoadingInfo("Loading remote bundle info list", UnityEngine.Random.value);
			yield return mb.StartCoroutine(WWWDownload(string.Format("{0}/{1}", bundleUrlBase, Path.ChangeExtension(BUNDLE_INFO_LIST_NAME, null)), dc,
			                                           www =>
			{
				using (MemoryStream ms = new MemoryStream(Compression.Uncompress(www.bytes)))
				{
					using (StreamReader f = new StreamReader(ms))
					{
						remoteBundleListText = f.ReadToEnd();
						// The md5 is taken over the UTF-8 bytes of the decompressed text and must
						// equal the config value; a mismatch clears the text, and since
						// WWWDownload only retries network failures, the check then stops at the
						// error below.
						if (FileUtil.GetMD5Hash(System.Text.Encoding.UTF8.GetBytes(remoteBundleListText)) != assetVersion.bundleInfoListMd5)
							remoteBundleListText = null;
					}
				}
			}, 15f));

			Dictionary<string, BundleInfo> remoteBundleList = !string.IsNullOrEmpty(remoteBundleListText) ? 
						JsonMapper.ToObject<Dictionary<string, BundleInfo>>(remoteBundleListText) : null;
			if (remoteBundleList == null)
			{
				LogWrapper.LogError("remote bundle info list does not match the expected md5");
				yield break;
			}

			// False on the first pass so the user is asked to confirm the download; every later
			// pass means some bundles are still missing after a download round, so the retry
			// message is shown instead.
			bool showRetryMsgBox = false;
			while (true)
			{
				Dictionary<string, BundleInfo> missingBundleList = new Dictionary<string, BundleInfo>();
				HashSet<string> bundleFileNames = new HashSet<string>();

				foreach (KeyValuePair<string, BundleInfo> item in remoteBundleList)
				{
					if (!IsBundleExist(item.Key, item.Value, localBundleList, builtinBundleList))
					{
						// Dropping the stale entry matters because DownloadAsset adds the bundle
						// with Dictionary.Add, which throws on an existing key.
						localBundleList.Remove(item.Key);
						missingBundleList.Add(item.Key, item.Value);
					}

					// Only the file name is kept, so a key such as "ui/a.assetbundle" protects
					// "a.assetbundle"; the cleanup below lists only the top level of the assets
					// folder.
					bundleFileNames.Add(Path.GetFileName(item.Key));
				}

				// remove unused asset bundles
				if (Directory.Exists(SparkTools.assetsPath))
				{
					string[] files = Directory.GetFiles(SparkTools.assetsPath, "*" + AB_FILE_EXT);
					for(int i = 0; i < files.Length; ++i)
					{
						string fileName = Path.GetFileName(files[i]);
						if (!bundleFileNames.Contains(fileName))
						{
							File.Delete(files[i]);
						}
					}
				}

				// The remote text is saved as the new full list, so the next launch hashes it,
				// matches the config md5 and skips the check; the temporary log is no longer
				// needed once the full list exists.
				if (missingBundleList.Count == 0)
				{
					LogWrapper.LogInfo("all assets are up-to-date");


					string directoryPath = Path.GetDirectoryName(Path.Combine(SparkTools.assetsPath, BUNDLE_INFO_LIST_NAME));
					// 如果目录不存在则创建
					if (!Directory.Exists(directoryPath))
					{
						Directory.CreateDirectory(directoryPath);
					}
					File.WriteAllText(localBundleListFilePath, remoteBundleListText);
					if (File.Exists(localTmpBundleListFilePath))
						File.Delete(localTmpBundleListFilePath);

					break;
				}

				dc.UpdateLoadingInfo("Downloading assets", 0f);
				UnityExtension.CoroutineRunner.CoroutineFinishCallback downloadingCallback = (cr, finished, total) =>
					dc.UpdateLoadingInfo("DownLoading", (float)finished / total);

				UnityExtension.CoroutineRunner runner = new UnityExtension.CoroutineRunner(mb, downloadingCallback, 3);

				// Sums the size field of every missing bundle; only the log uses this sum
				// directly, the prompt may replace it with downloadBytes.
				int totalSize = 0;
				foreach (KeyValuePair<string, BundleInfo> item in missingBundleList)
				{
					totalSize += item.Value.size;
					runner.AddTask(DownloadAsset(bundleUrlBase, item.Key, item.Value, localBundleList, localTmpBundleListFilePath, dc));
				}

				LogWrapper.LogInfo("downloading", missingBundleList.Count, "asset bundle, total size",
				                   (totalSize/1024f).ToString("f2"), "KB");

				bool wait = true;
				if (showRetryMsgBox)
				{
					dc.ShowMessageBox(LanguageMgr.languageData.assetUpdateFailTitle, LanguageMgr.languageData.assetUpdateRetryMsg,
					                  () => wait = false,
					                  String.Empty, String.Empty);
				}
				else
				{
					showRetryMsgBox = true;
					if (assetVersion.downloadBytes > 0)
						totalSize = assetVersion.downloadBytes;

					// A total above 1048576 bytes shows in MB, so 3145728 gives "3.00 MB" and
					// 512000 gives "500.00 KB".
					string sizeStr = totalSize > 1024f * 1024f ?
						string.Format("{0:f2} {1}", totalSize / 1024f / 1024f, "MB") :
						string.Format("{0:f2} {1}", totalSize / 1024f, "KB");

					LogWrapper.LogCritical("update assets size:" + sizeStr);

					// On iPhone the first download starts without a confirmation box.
					if (Application.platform == RuntimePlatform.IPhonePlayer)
					{
						wait = false;
					}
					else
					{
						dc.ShowMessageBox("Resource update", "Need to download the resources",
						                  () => wait = false, "Yes",
						                  "tips");
					}
				}

				// Polls every 0.1 s until a message box callback clears the flag, so no download
				// starts before the user answers.
				while (wait)
					yield return new WaitForSeconds(0.1f);

				// After this round the loop recomputes the missing set; bundles that downloaded
				// and verified are now in localBundleList and drop out.
				yield return runner.Process();
			}
		}


		LogWrapper.LogInfo("asset version check finished");

		InitSparkAssetsIndex();
	}
	
	
	
	// download and save asset bundle
	static IEnumerator DownloadAsset(string urlBase, string bundleName, BundleInfo bundleInfo,
	                                 Dictionary<string, BundleInfo> localBundleList, string localTmpBundleListFilePath,
	                                 DownloadWindowController dc)
	{
		// Fetches one bundle from "<urlBase>/<bundleName>", stores it through
		// Assets.CreateOrUpdate and records it only after Assets.Exists confirms the raw md5; a
		// failed request is only logged and the outer loop retries it.
		using (WWW w = new WWW(string.Format("{0}/{1}", urlBase, bundleName)))
		{
			yield return w;
			
			if (w.isDone && string.IsNullOrEmpty(w.error))
			{
				bool hasException = false;
				try
				{
					Assets.CreateOrUpdate(bundleName, w.bytes);
				}
				catch (IOException ex)
				{
					hasException = true;
					LogWrapper.LogError("download asset exception : " + ex.ToString());
					dc.ShowMessageBox(LanguageMgr.languageData.assetUpdateFailTitle, LanguageMgr.languageData.assetWriteException,
					                  () => Application.Quit(), string.Empty, string.Empty);
				}
				// After a write error the coroutine yields every frame from here on and never
				// records the bundle; the message box callback quits the application.
				while (hasException)
				{
					yield return null;
				}
				bool suc = Assets.Exists(bundleName, bundleInfo.rawMd5);
				if(suc)
				{
					localBundleList.Add(bundleName, bundleInfo);
					// Appends one "name|size|rawSize|rawMd5" line, the same format
					// CheckAssetUpdate parses when no full list is saved.
					using (StreamWriter sw = new StreamWriter(localTmpBundleListFilePath, true))
					{
						sw.WriteLine("{0}|{1}|{2}|{3}", bundleName, bundleInfo.size, bundleInfo.rawSize, bundleInfo.rawMd5);
					}
				}
				LogWrapper.LogInfo("download asset:", bundleName, "size:", bundleInfo.size, "Exists result:",suc);
			}
			else
			{
				LogWrapper.LogError("download asset failed, WWW.error:", w.error, w.url);
			}
		}
	}

	/// <summary>
	/// Accepts only text that starts with an opening brace followed by a quote and contains no
	/// '&lt;', so an HTML error page counts as a failure.
	/// </summary>
	static bool IsValidAssetCfg(string cfg)
	{
		return !string.IsNullOrEmpty(cfg) && cfg.StartsWith("{\"") && !cfg.Contains("<");
	}

	static IEnumerator WWWDownloadConfig(string url, DownloadWindowController dc, Action<WWW> onComplete, float timeoutSec = 15f)
	{
		System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
		// With the default 15 s, the first attempt waits 15000 ms and every later attempt 30000
		// ms, since the wait grows only once.
		long timeoutMilliseconds = (long)(timeoutSec * 1000f);
		long oldTimeout = timeoutMilliseconds;

		LogWrapper.LogCritical("download cfg: ", url);

		int retryCount = 0;
		UnityEngine.Random.seed = System.Environment.TickCount;
		// The random query value makes each download request a different URL from the one before.
		int rand = UnityEngine.Random.Range(0, Int32.MaxValue);
		url =  url + "?version=" + rand.ToString();

		LogWrapper.LogInfo("real cfg url:" + url);

		// Loops until a valid config arrives; each failure waits for the user to dismiss the retry
		// box before the next attempt.
		while(true)
		{
			using (WWW w = new WWW(url))
			{
				watch.Reset();
				watch.Start();

				while (!w.isDone && watch.ElapsedMilliseconds < timeoutMilliseconds)
					yield return null;

				watch.Stop();
				if (w.isDone && String.IsNullOrEmpty(w.error) && IsValidAssetCfg(w.text))
				{
					LogWrapper.LogCritical("download cfg succeed, ElapsedMilliseconds:", watch.ElapsedMilliseconds);
					onComplete(w);
					break;
				}
				else
				{
					LogWrapper.LogError("download cfg failed, error:", w.error,
					                    "ElapsedMilliseconds:", watch.ElapsedMilliseconds,
					                    "url:", w.url);
					bool wait = true;
					dc.ShowMessageBox(LanguageMgr.languageData.assetUpdateFailTitle, LanguageMgr.languageData.assetUpdateRetryMsg,
									() => wait = false, String.Empty, String.Empty);
					while (wait)
						yield return new WaitForSeconds(0.1f);
						
					retryCount++;

					if (retryCount < 2)
					{
						timeoutMilliseconds += oldTimeout;
					}
					// From the second failure on, or at once when the request finished with an
					// error or invalid text, the cfg base is replaced by the asset base; after the
					// first replacement the call changes nothing.
					if (retryCount >= 2 || (w.isDone && (!String.IsNullOrEmpty(w.error) || !IsValidAssetCfg(w.text))))
					{
						url = url.Replace(RemoteAseetsCfgUrlBase, RemoteAssetsUrlBase);
						LogWrapper.LogCritical("retry backup cfg url:", url);
					}
				}
			}
		}
		
	}


	// download a simple file by WWW
	static IEnumerator WWWDownload(string url, DownloadWindowController dc, Action<WWW> onComplete, float timeout = 15f)
	{
		LogWrapper.LogCritical("download : ", url);
		while (true)
		{
			float time = Time.realtimeSinceStartup;
			using (WWW w = new WWW(url))
			{
				while (Time.realtimeSinceStartup - time < timeout && !w.isDone)
				{
					yield return null;
				}
				if (w.isDone && string.IsNullOrEmpty(w.error))
				{
					onComplete(w);
					break;
				}
				else
				{
					LogWrapper.LogError("download failed or timeout, url:", w.url, "error:", w.error);
					bool wait = true;
					dc.ShowMessageBox(LanguageMgr.languageData.assetUpdateFailTitle, LanguageMgr.languageData.assetUpdateRetryMsg,
					                  () => wait = false, string.Empty, string.Empty);
					while (wait)
						yield return new WaitForSeconds(0.1f);
				}
			}
		}
	}
	
	
	/// <summary>
	/// A local entry counts only if its file also exists; if the local entry matches the name but
	/// differs, the built-in list is not consulted.
	/// </summary>
	static bool IsBundleExist(string bundleName, BundleInfo bundleInfo, Dictionary<string, BundleInfo> localBundleList,
	                          Dictionary<string, BundleInfo> builtinBundleList)
	{
		if (localBundleList.ContainsKey(bundleName) && Assets.Exists(bundleName))
		{
			BundleInfo localBundleInfo = localBundleList[bundleName];
			return localBundleInfo.size == bundleInfo.size && localBundleInfo.rawSize == bundleInfo.rawSize
				&& localBundleInfo.rawMd5 == bundleInfo.rawMd5;
		}
		else if (builtinBundleList.ContainsKey(bundleName))
		{
			BundleInfo builtinBundleInfo = builtinBundleList[bundleName];
			return builtinBundleInfo.size == bundleInfo.size && builtinBundleInfo.rawSize == bundleInfo.rawSize
				&& builtinBundleInfo.rawMd5 == bundleInfo.rawMd5;
		}
		
		return false;
	}

	static void InitSparkAssetsIndex()
	{
		// Unload(false) frees the bundle but keeps the loaded index text usable; nothing happens
		// when the index bundle is absent.
		if (Assets.Exists(ASSET_INDEX_FILE_NAME))
		{
			AssetBundle bundle = AssetBundle.CreateFromFile(Path.Combine(SparkTools.assetsPath, ASSET_INDEX_FILE_NAME));
			TextAsset indexTA = Assets.Load<TextAsset>("__index", bundle);
			if (indexTA != null)
			{
				Assets.InitIndex(indexTA.text);
			}
			if (bundle != null)
				bundle.Unload(false);
		}
	}
}
