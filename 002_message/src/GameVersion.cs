using System;
using UnityEngine;

public class GameVersion
{
    public const int Major = 1;     // 当前客户端支持的最小服务器版本号
    public const int Minor = 5;     // 当前客户端支持的最小客户端资源版本号

    private int mRivision;
    private int mAssetVersion;  // 资源不作强制升级,安装包内此值为0
    private String mFullVersion;
    /// <summary>
    /// Each setter rebuilds the cached string, so it never goes stale.
    /// </summary>
    public int Rivision
    {
        private get
        {
            return mRivision;
        }
        set
        {
            mRivision = value;
            BuildFullVersion();
        }
    }
    public int AssetVersion
    {
        private get
        {
            return mAssetVersion;
        }
        set
        {
            mAssetVersion = value;
            BuildFullVersion();
        }

    }

    public String GetFullVersion()
    {
        if (String.IsNullOrEmpty(mFullVersion))
        {
            BuildFullVersion();
        }
        return mFullVersion;
    }
    public GameVersion()
    {
        Rivision = 0;    // 默认安装包为0
        AssetVersion = 0;
    }

    private void BuildFullVersion()
    {
        mFullVersion = String.Format("{0}.{1}.{2}.{3}", Major, Minor, Rivision, AssetVersion);
    }
}
