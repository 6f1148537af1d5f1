/*
 * Points a UIAtlas at a locale-specific atlas prefab, loaded from a path built by rewriting
 * prefabPath with the current locale name. The realSourcePath getter records the locale it used,
 * so StartCheckAtlas skips reloading until that locale changes or SetDefaultLocal clears it.
 */
using UnityEngine;
using ArtSharedDll;

public class PrefabSwitchUIAtlasTool : PrefabSwitchTool
{
    UIAtlas atlas;

    ELocaleType mCurLocalType = ELocaleType.empty;
    public void StartCheckAtlas()
    {
        // Skips only while playing, with a replacement already set and the recorded locale
        // matching the app's current one.
        if (Application.isPlaying && null != atlas && atlas.replacement != null && GameApp.Inst != null && mCurLocalType == GameApp.Inst.LocaleType)
        {
            return;
        }

        if (null == atlas)
        {
            atlas = GetComponent<UIAtlas>();
        }

        GameObject lPrefab = LoadRealResPrefab();

        if (null != lPrefab)
        {
            atlas.replacement = lPrefab.GetComponent<UIAtlas>();
        }
    }

    public void SetDefaultLocal()
    {
        // With the locale reset to empty, the next StartCheckAtlas reloads unless the app locale
        // is itself empty.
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
                    // Example: "Assets/Resources/UI/Atlas/xx/Main" gets its fifth segment replaced
                    // by "{0}", loses the "Assets/Resources/" prefix and formats to
                    // "UI/Atlas/<locale>/Main"; any other brace in the path would make Format
                    // throw.
                    lURL = ProcessUrlLocalInfo(lURL);

                    lURL = lURL.Replace("Assets/Resources/", string.Empty);

                    lURL = string.Format(lURL, mCurLocalType.ToString());
                }
                else
                {
                    lURL = lURL.Replace("Assets/StaticResource/", string.Empty);
                    // Example: "Assets/StaticResource/UI/Atlas/Main" becomes
                    // "UI/Atlas/<locale>/Main".
                    lURL = lURL.Replace("UI/Atlas", "UI/Atlas/" + mCurLocalType.ToString());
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
            if (i == 4)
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
            if (null == atlas)
            {
                atlas = GetComponent<UIAtlas>();
            }
            if (null != atlas.replacement)
            {
                return atlas.replacement.gameObject;
            }
            LogWrapper.LogError("This atlas is not ref atlas!");
            // Removes this component itself, even when it sits on an asset, since the atlas has no
            // replacement to switch.
            Object.DestroyImmediate(this, true);
            return base.targetPrefab;
        }
        set
        {
            base.targetPrefab = value;
        }
    }
}
