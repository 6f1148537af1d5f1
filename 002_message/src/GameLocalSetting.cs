/*
 * Keeps game options in static fields and saves them as small XML files in a Setting folder under
 * the app's persistent data path. There are three files: a per-account game file named from the
 * user id, the fixed-name Setting.txt for audio, resolution, language and tuning values, and a
 * per-platform-user file holding the last login server. Each Read method loads its file if
 * present, assigns the fields whose tags it recognises, then writes the file back; if the file is
 * missing it writes the current in-memory values instead. SaveSetting also rewrites Setting.txt,
 * so saving game options refreshes both files.
 */
using System;
using System.IO;
using System.Security;
using UnityEngine;
using Mono.Xml;
using ArtSharedDll;

public class GameLocalSetting
{
	/// <summary>
	/// Global battle speed; values read from disk are clamped to 1..3, so a stored 5 becomes 3.
	/// </summary>
	public static int PVESpeed=2;
	
	public static bool PVEAuto=true;
	public static bool haveNewGuide=true;
	public static bool isLocalNewGuide=false;
	public static int guideStartGroup=0;

  public static int newFunGuideIndex = 0; // 新功能标记 第几次进游戏后的新手引导

	public static bool backgroundMusic=true;
	public static bool gameMusicEffect=true;
	
	public static int biggistPveSectionOpened = -1;

	/// <summary>
	/// Starts from ResolutionSetting.mode when the class is first used and is replaced by the
	/// stored ResolutionMode tag, if present, in ReadDebugSetting.
	/// </summary>
	public static ResolutionSetting.ResolutionMode resolutionMode = ResolutionSetting.mode;

    //语言种类
    public static ELocaleType localeType =ELocaleType.zh_CN;

	public static bool hasGottenGeneral = false;


	private const string PathInGame = "/Setting/";

	private const string FileNameDebug = "Setting.txt";

	/// <summary>
	/// Set to the current user id by ReadSetting so each account gets its own game file, e.g. id
	/// 1234 gives Setting1234.txt.
	/// </summary>
	private static string fileNamePostFix = string.Empty;

	/// <summary>
	/// Set from the name passed to ReadPlatformUserSetting; PlatformUserFileName appends it, e.g.
	/// "abc" gives PlatformUserSettingabc.txt.
	/// </summary>
	private static string PlatformUserfileNamePostFix = string.Empty;
	
	private static string GameUserFileName
	{
		get { return "Setting" + fileNamePostFix + ".txt"; }
	}

	/// <summary>
	/// Members 0..6 index pveAutos and their names are the XML tags; NullStart and NullEnd only
	/// bound the range and are never written.
	/// </summary>
	public enum PVEAutoType : int
	{
		NullStart = -1,
		BattleAuto_ActivityPVE = 0,
		BattleAuto_Tower,
		BattleAuto_Boss,
		BattleAuto_MagicWeapon,
		BattleAuto_Faction,
		BattleAuto_CatchMonster,
		BattleAuto_Pet,
		NullEnd
	}

	/// <summary>
	/// One entry per PVESpeedType member 0..9, stored under the member's name, e.g. pveSpeeds[3] as
	/// BattleSpeed_Tower; unlike PVESpeed these are not clamped on read.
	/// </summary>
	public static int[] pveSpeeds = new int[]{1,1,1,1,1,1,1,1,1,1};
	
	public enum PVESpeedType : int
	{
		NullStart = -1,
		BattleSpeed_Arena = 0,
		BattleSpeed_SnatchTreasure,
		BattleSpeed_ActivityPVE,
		BattleSpeed_Tower,
		BattleSpeed_Boss,
		BattleSpeed_MagicWeapon,
		BattleSpeed_FriendChallenge,
		BattleSpeed_Faction,
		BattleSpeed_CatchMonster,
		BattleSpeed_Pet,
		NullEnd
	}

	/// <summary>
	/// Seven flags matching PVEAutoType 0..6, e.g. pveAutos[1] is written as BattleAuto_Tower.
	/// </summary>
	public static bool[] pveAutos = new bool[7];
	
	/// <summary>
	/// Eight values persisted under the tags ggAchievements_0 through ggAchievements_7.
	/// </summary>
	public static int[] ggAchievements = new int[8];
	
	private static string PlatformUserFileName
	{
		get { return "PlatformUserSetting" + PlatformUserfileNamePostFix + ".txt"; }
	}

	public static int loadingMatchSceneCoroutineCount = 10; //协程加载match场景 对象创建数量
	public static int guideNewMaskNoClickFrameCount = 10; // 禁用强引导ui交互的帧数
	public static int ReleaseUnusedUIAssetsInterval = 10; // UI关闭后销毁非引用资源的时间间隔，单位秒
    public static bool ShowOpenUITime = false; // 显示main ui 打开的时间
	public static bool FirstPlayVideo = false; // 显示片头的默认值

    public static int lastLoginServerId = -1;
	
	/// <summary>
	/// All three files live in this folder; the Save methods create it when it is absent, the Read
	/// methods only check for the file.
	/// </summary>
	private static string GetPath()
	{
		string FullPath = GameAppData.persistentDataPath + PathInGame;
		return FullPath;
	}

	public static void ReadSetting()
	{

        // Requires the IUser module to be registered in GameApp's module manager, because the user
        // id selects which game file is read and written.
        IUser user_module = GameApp.Inst.ModuleMgr.GetModule<IUser>();
        fileNamePostFix = user_module.mUserInfo.mId.ToString();
        //read game setting
        string path = GetPath() + GameUserFileName;
		// No file yet for this account: write the current in-memory values to create it and skip
		// parsing.
		if(!File.Exists(path))
		{
			GameLocalSetting.SaveSetting();
			return;
		}
		FileStream cFile = new FileStream(path, FileMode.Open);
		StreamReader cReader = new StreamReader(cFile);
		string lines = cReader.ReadToEnd();
		SecurityParser xParser = new SecurityParser();
		xParser.LoadXml(lines);
		SecurityElement xEle = xParser.ToXml();
		// Tags are matched by exact name; unknown tags are ignored and a missing tag leaves its
		// field at the current value. bool.Parse accepts the True/False text that bool.ToString
		// writes, and int.Parse and bool.Parse throw FormatException on malformed text.
		foreach (SecurityElement settingEle in xEle.Children)
		{
			if (settingEle.Tag == "PVESpeed")
			{
				GameLocalSetting.PVESpeed=int.Parse(settingEle.Text);
				// Stored values outside 1..3 are pulled back into range, e.g. 0 becomes 1 and 7
				// becomes 3.
				GameLocalSetting.PVESpeed=UnityEngine.Mathf.Clamp(GameLocalSetting.PVESpeed,1,3);
			}
			else if (settingEle.Tag == "PVEAuto")
			{
				GameLocalSetting.PVEAuto=bool.Parse(settingEle.Text);
			}
			else if (settingEle.Tag == "haveNewGuide")
			{
				GameLocalSetting.haveNewGuide=bool.Parse(settingEle.Text);
			}
			else if (settingEle.Tag == "isLocalNewGuide")
			{
				GameLocalSetting.isLocalNewGuide=bool.Parse(settingEle.Text);
			}
			else if (settingEle.Tag == "guideStartGroup")
			{
				GameLocalSetting.guideStartGroup=int.Parse(settingEle.Text);
			}
      else if (settingEle.Tag == "newFunGuideIndex")
      {
        GameLocalSetting.newFunGuideIndex = int.Parse(settingEle.Text);
      }
			else if (settingEle.Tag == "biggistPveSectionOpened")
			{
				GameLocalSetting.biggistPveSectionOpened= int.Parse(settingEle.Text);
			}
			else if (settingEle.Tag == "hasGottenGeneral")
			{
				GameLocalSetting.hasGottenGeneral = bool.Parse(settingEle.Text);
			}
			else
			{
				// Any other tag is tried in turn against the per-mode speed names, the per-mode
				// auto names and the achievement slots, comparing with the enum member name, e.g.
				// BattleSpeed_Boss matches index 4.
				for(int i=0;i<pveSpeeds.Length;i++)
				{
					if (settingEle.Tag == ((PVESpeedType)i).ToString())
					{
						GameLocalSetting.pveSpeeds[i] = int.Parse(settingEle.Text);
						break;
					}
				}
				for(int i=0;i<pveAutos.Length;i++)
				{
					if (settingEle.Tag == ((PVEAutoType)i).ToString())
					{
						GameLocalSetting.pveAutos[i] = bool.Parse(settingEle.Text);
						break;
					}
				}
				for(int i=0;i<ggAchievements.Length;i++)
				{
					if (settingEle.Tag == "ggAchievements_" +i)
					{
						int val;
						// Unlike the other fields, a non-numeric achievement value becomes 0
						// instead of throwing.
						if (int.TryParse(settingEle.Text,out val))
						{
							GameLocalSetting.ggAchievements[i] = val;
						}
						else
						{
							GameLocalSetting.ggAchievements[i] =0;
						}
						break;
					}
				}
			}

		}
		cReader.Close();
		cFile.Close();
		
		// Writing back adds any tags missing from the file and stores the clamped PVESpeed, so the
		// next read finds a complete file.
		GameLocalSetting.SaveSetting();
	}


	/// <summary>
	/// Rebuilds the per-account file entirely from the static fields, then also rewrites
	/// Setting.txt through SaveDebugSetting.
	/// </summary>
	public static void SaveSetting()
	{
		string path = GetPath();

		if (!Directory.Exists(path))
		{
			Directory.CreateDirectory(path);
		}
		
		path += GameUserFileName;
		FileStream cFile = new FileStream(path, FileMode.OpenOrCreate);
		// OpenOrCreate keeps the old bytes, so truncating first stops a shorter new document from
		// leaving stale text after its end.
		cFile.SetLength(0);
		SecurityElement xEleSettingRoot = new SecurityElement("Setting");
		xEleSettingRoot.AddChild(new SecurityElement("PVESpeed", GameLocalSetting.PVESpeed.ToString()));
		xEleSettingRoot.AddChild(new SecurityElement("PVEAuto", GameLocalSetting.PVEAuto.ToString()));
		xEleSettingRoot.AddChild(new SecurityElement("haveNewGuide", GameLocalSetting.haveNewGuide.ToString()));
		xEleSettingRoot.AddChild(new SecurityElement("isLocalNewGuide", GameLocalSetting.isLocalNewGuide.ToString()));
		xEleSettingRoot.AddChild(new SecurityElement("guideStartGroup", GameLocalSetting.guideStartGroup.ToString()));
    xEleSettingRoot.AddChild(new SecurityElement("newFunGuideIndex", GameLocalSetting.newFunGuideIndex.ToString()));
		xEleSettingRoot.AddChild(new SecurityElement("biggistPveSectionOpened", GameLocalSetting.biggistPveSectionOpened.ToString()));
		xEleSettingRoot.AddChild(new SecurityElement("hasGottenGeneral", GameLocalSetting.hasGottenGeneral.ToString()));


		// Tag names come from casting the index to the enum, which yields member names for 0..9
		// and 0..6; ReadSetting uses the same casts, so both sides agree.
		for(int i=0;i<pveSpeeds.Length;i++)
		{
			xEleSettingRoot.AddChild(new SecurityElement(((PVESpeedType)i).ToString(), 
			                                             GameLocalSetting.pveSpeeds[i].ToString()));
		}
		for(int i=0;i<pveAutos.Length;i++)
		{
			xEleSettingRoot.AddChild(new SecurityElement(((PVEAutoType)i).ToString(), 
			                                             GameLocalSetting.pveAutos[i].ToString()));
		}
		for(int i=0;i<ggAchievements.Length;i++)
		{
			xEleSettingRoot.AddChild(new SecurityElement("ggAchievements_" +i, 
			                                             GameLocalSetting.ggAchievements[i].ToString()));
		}

		
		StreamWriter cWriter = new StreamWriter(cFile);
		// SecurityElement.ToString serialises the tree as XML text, which SecurityParser parses
		// back in the Read methods.
		cWriter.Write(xEleSettingRoot.ToString());
		cWriter.Close();
		cFile.Close();

        SaveDebugSetting();
    }


	
    /// <summary>
    /// Reads Setting.txt, whose name does not depend on the user module; as in the other readers, a
    /// missing file is created from the current values.
    /// </summary>
    public static void ReadDebugSetting()
    {
        string path = GetPath() + FileNameDebug;

        if (!File.Exists(path))
        {
            GameLocalSetting.SaveDebugSetting();
            return;
        }
        FileStream cFile = new FileStream(path, FileMode.Open);
        StreamReader cReader = new StreamReader(cFile);
        string lines = cReader.ReadToEnd();
        SecurityParser xParser = new SecurityParser();
        xParser.LoadXml(lines);
        SecurityElement xEle = xParser.ToXml();
        foreach (SecurityElement settingEle in xEle.Children)
        {
            if (settingEle.Tag == "ShowOpenUITime")
            {
                ShowOpenUITime = bool.Parse(settingEle.Text);
            }
			else if (settingEle.Tag == "loadingMatchSceneCoroutineCount")
			{
				loadingMatchSceneCoroutineCount = int.Parse(settingEle.Text);
				// A count below 1 is raised to 1, e.g. 0 or -5 becomes 1.
				if(loadingMatchSceneCoroutineCount < 1)
				{
					loadingMatchSceneCoroutineCount = 1;
				}
			}
			else if (settingEle.Tag == "guideNewMaskNoClickFrameCount")
			{
				guideNewMaskNoClickFrameCount = int.Parse(settingEle.Text);
			}
			else if (settingEle.Tag == "ReleaseUnusedUIAssetsInterval")
			{
				ReleaseUnusedUIAssetsInterval = int.Parse(settingEle.Text);
				// The interval has a floor of 2 seconds: a stored 0 or 1 becomes 2, while 10 stays
				// 10.
				ReleaseUnusedUIAssetsInterval = Mathf.Max(2, ReleaseUnusedUIAssetsInterval);
			}
			else if (settingEle.Tag == "backgroundMusic")
			{
				backgroundMusic=bool.Parse(settingEle.Text);
			}
			else if (settingEle.Tag == "gameMusicEffect")
			{
				gameMusicEffect=bool.Parse(settingEle.Text);
			}
			else if (settingEle.Tag == "ResolutionMode")
			{
				// Enum.Parse expects the member name that SaveDebugSetting writes; an unknown name
				// throws ArgumentException.
				resolutionMode = (ResolutionSetting.ResolutionMode)Enum.Parse(typeof(ResolutionSetting.ResolutionMode), settingEle.Text);
			}
			else if (settingEle.Tag == "FirstPlayVideo")
			{
				FirstPlayVideo = bool.Parse(settingEle.Text);
			}else if(settingEle.Tag =="LocalType")
            {
                // The tag is LocalType, and it must match the name used in SaveDebugSetting for
                // the language to round-trip.
                localeType =(ELocaleType)Enum.Parse(typeof(ELocaleType), settingEle.Text);
      
            }


  }
        cReader.Close();
        cFile.Close();


        SaveDebugSetting();    // 这一行不能去掉，因为读取完后有的数据可能根本不存在（比如空文件）
    }

	
	/// <summary>
	/// Reached from SaveSetting and from ReadDebugSetting; it truncates and rewrites the whole file
	/// each time.
	/// </summary>
	private static void SaveDebugSetting()
    {
        string path = GetPath();

        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        path += FileNameDebug;
        FileStream cFile = new FileStream(path, FileMode.OpenOrCreate);
        cFile.SetLength(0);
        SecurityElement xEleSettingRoot = new SecurityElement("Setting");
		xEleSettingRoot.AddChild(new SecurityElement("loadingMatchSceneCoroutineCount", loadingMatchSceneCoroutineCount.ToString()));
		xEleSettingRoot.AddChild(new SecurityElement("guideNewMaskNoClickFrameCount",guideNewMaskNoClickFrameCount.ToString()));
		xEleSettingRoot.AddChild(new SecurityElement("ReleaseUnusedUIAssetsInterval", ReleaseUnusedUIAssetsInterval.ToString()));
        xEleSettingRoot.AddChild(new SecurityElement("ShowOpenUITime", ShowOpenUITime.ToString()));
		xEleSettingRoot.AddChild(new SecurityElement("backgroundMusic",backgroundMusic.ToString()));
		xEleSettingRoot.AddChild(new SecurityElement("gameMusicEffect",gameMusicEffect.ToString()));
		xEleSettingRoot.AddChild(new SecurityElement("ResolutionMode", resolutionMode.ToString()));
		xEleSettingRoot.AddChild(new SecurityElement("FirstPlayVideo", FirstPlayVideo.ToString()));
        // 语言设置
        xEleSettingRoot.AddChild(new SecurityElement("LocalType", localeType.ToString()));
       


        StreamWriter cWriter = new StreamWriter(cFile);
        cWriter.Write(xEleSettingRoot.ToString());
        cWriter.Close();
        cFile.Close();
    }


	public static void ReadPlatformUserSetting(string platformUser)
	{
		// The postfix is set before the path is built and stays set, so SavePlatformUserSetting
		// later writes to the same file.
		PlatformUserfileNamePostFix = platformUser;
		string path = GetPath() + PlatformUserFileName;
		if(!File.Exists(path))
		{
			GameLocalSetting.SavePlatformUserSetting();
			return;
		}
		FileStream cFile = new FileStream(path, FileMode.Open);
		StreamReader cReader = new StreamReader(cFile);
		string lines = cReader.ReadToEnd();
		SecurityParser xParser = new SecurityParser();
		xParser.LoadXml(lines);
		SecurityElement xEle = xParser.ToXml();
		foreach (SecurityElement settingEle in xEle.Children)
		{
			if (settingEle.Tag == "lastLoginServerId")
			{
				// Only lastLoginServerId is kept in this file; it stays -1 until a value has been
				// stored.
				GameLocalSetting.lastLoginServerId=int.Parse(settingEle.Text);
			}
		}
		cReader.Close();
		cFile.Close();
		
		GameLocalSetting.SavePlatformUserSetting();
	}

	/// <summary>
	/// Writes only lastLoginServerId, to the file named by the postfix from the last
	/// ReadPlatformUserSetting call.
	/// </summary>
	public static void SavePlatformUserSetting()
	{
		string path = GetPath();
		
		if (!Directory.Exists(path))
		{
			Directory.CreateDirectory(path);
		}
		
		path += PlatformUserFileName;
		FileStream cFile = new FileStream(path, FileMode.OpenOrCreate);
		cFile.SetLength(0);
		SecurityElement xEleSettingRoot = new SecurityElement("Setting");
		xEleSettingRoot.AddChild(new SecurityElement("lastLoginServerId", GameLocalSetting.lastLoginServerId.ToString()));
		
		StreamWriter cWriter = new StreamWriter(cFile);
		cWriter.Write(xEleSettingRoot.ToString());
		cWriter.Close();
		cFile.Close();
	}
}
