/*
 * Supported locales; a zero-initialised value is zh_CN, not empty.
 */
namespace ArtSharedDll
{
    public enum ELocaleType
    {
        empty = -1,
        zh_CN = 0,
        zh_TW = 1,
        ko_KR = 2,
        vi_VN = 3,
        th_TH = 4,
        en = 5,
    }
}
