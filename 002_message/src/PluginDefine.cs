/// <summary>
/// Platform codes that PluginMgr.GetPlatformCode answers with; 0 is none of them.
/// </summary>
public static class PluginDefine
{
    public enum Platform
    {
        IXNENIX = 1,
        JIUYOU = 2,
    }
}
