/*
 * UI sound cues, where 0 is no sound. Click cues are 1–4 and 19. Trigger cues are 5–18, 20 and 21,
 * so the two kinds do not form one contiguous range.
 */
namespace ArtSharedDll
{
    public enum UISound
    {
        Sound_None = 0,
        Click_Btn1 = 1,
        Click_Btn2 = 2,
        Click_Tab = 3,
        Click_Number = 4,
        Trigger_LevUp = 5,
        Trigger_JinJie = 6,
        Trigger_JinHua = 7,
        Trigger_LiBao = 8,
        Trigger_BaoXiang = 9,
        Trigger_DaoJu = 10,
        Trigger_Win = 11,
        Trigger_Lose = 12,
        Trigger_QiangHua = 13,
        Trigger_QiangHuaBaoJi = 14,
        Trigger_LingJiang = 15,
        Trigger_ChangJingQieHuan = 16,
        Trigger_HeCheng = 17,
        Trigger_Error = 18,
        Click_EnterGame = 19,
        Trigger_WuJiangShangZhen = 20,
        Trigger_ShuaJiang = 21,
    }
}
