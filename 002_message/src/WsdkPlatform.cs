/// <summary>
/// Platform codes of the store builds, numbered after PluginDefine.Platform's.
/// </summary>
public static class WsdkPlatform
{
    public const int Pf_Dalderex_YYB = 3;
    public const int AndroidDemo_Normal = 4;
}
