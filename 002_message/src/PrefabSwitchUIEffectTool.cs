/*
 * Swaps the prefab a UIEffectPrefabSpawn spawns for a locale-specific copy, using the same path
 * rewrite and locale caching as the atlas variant, but with the locale folder at the fourth path
 * segment. Unlike that variant, StartCheckEffect does not require play mode to skip.
 */
using UnityEngine;
using ArtSharedDll;

public class PrefabSwitchUIEffectTool : PrefabSwitchTool
{
    UIEffectPrefabSpawn effectSpawn;

    ELocaleType mCurLocalType = ELocaleType.empty;
    public void StartCheckEffect()
    {
        // Skips when a prefab is already assigned and the locale recorded by realSourcePath still
        // matches the app's.
        if (null != effectSpawn && null != effectSpawn.game_Prefab && GameApp.Inst != null && mCurLocalType == GameApp.Inst.LocaleType)
        {
            return;
        }

        if (null == effectSpawn)
        {
            effectSpawn = GetComponent<UIEffectPrefabSpawn>();
        }

        GameObject lPrefab = LoadRealResPrefab();

        if (null != lPrefab)
        {
            effectSpawn.game_Prefab = lPrefab;
        }
    }

    public void SetDefaultLocal()
    {
        mCurLocalType = ELocaleType.empty;
    }

    public override string realSourcePath
    {
        get
        {
            if (Application.isPlaying && null != GameApp.Inst)
            {
                mCurLocalType = GameApp.Inst.LocaleType;
            }

            string lURL = prefabPath;

            if (string.IsNullOrEmpty(prefabPath))
            {
                LogWrapper.LogError("Please execute Get Target Prefab Path");
            }
            else
            {
                lURL = lURL.Replace(".prefab", string.Empty);
                if (prefabPath.Contains("Assets/Resources"))
                {
                    // Example: "Assets/Resources/Effect/xx/Fx" becomes
                    // "Assets/Resources/Effect/{0}/Fx", then "Effect/{0}/Fx", then
                    // "Effect/<locale>/Fx".
                    lURL = ProcessUrlLocalInfo(lURL);

                    lURL = lURL.Replace("Assets/Resources/", string.Empty);

                    lURL = string.Format(lURL, mCurLocalType.ToString());
                }
                else
                {
                    // Example: "Assets/StaticResource/Effect/Fx" becomes "Effect/<locale>/Fx";
                    // paths elsewhere pass through with only the extension removed.
                    lURL = lURL.Replace("Assets/StaticResource/Effect", "Effect/" + mCurLocalType.ToString());
                }
            }

            LogWrapper.LogCritical("faily url:" + lURL);
            return lURL;
        }
        set
        {
            base.realSourcePath = value;
        }
    }

    string ProcessUrlLocalInfo(string url)
    {
        string[] parts = url.Split('/');

        int i = 0;
        string tsUrl = string.Empty;

        foreach (var p in parts)
        {
            // Index 3 is checked before the last-segment case, so a four-segment path loses its
            // file name and ends with "{0}/".
            if (i == 3)
            {
                tsUrl += "{0}/";
            }
            else if (i == parts.Length - 1)
            {
                tsUrl += p;
            }
            else
            {
                tsUrl += p + "/";
            }

            ++i;
        }

        return tsUrl;
    }
    public override GameObject targetPrefab
    {
        get
        {
            if (null == effectSpawn)
            {
                effectSpawn = GetComponent<UIEffectPrefabSpawn>();
            }
            // Reads the spawner directly, so a value given to the setter is kept on the base but
            // not returned here.
            return effectSpawn.game_Prefab;
        }
        set
        {
            base.targetPrefab = value;
        }
    }
}
