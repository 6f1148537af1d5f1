/*
 * One row of the result list. SetData stores the info, titles the row with its index and fills one
 * pool with the main reward and another with the extra reward.
 */
using UnityEngine;

public class CallGodsResultItem : MonoBehaviour
{
    public UILabel titleLabel;
    public UILabel contentLabel;
    public UILabel extraContentLabel;
    public UIPrefabPool getPrefablPool;
    public UIPrefabPool otherGetPrefabPool;

    private CallCultivationInfo mInfo;
    public CallCultivationInfo callCultivationInfo
    {
        get
        {
            return mInfo;
        }
    }

    public void SetData(CallCultivationInfo callCultivationInfo,int index)
    {
        // Kept so callers can read the shown info back through callCultivationInfo.
        mInfo = callCultivationInfo;
        titleLabel.text = string.Format(LanguageMgr.languageData.callgods_result_count, index);
        contentLabel.text = string.Format(LanguageMgr.languageData.callgods_result_get_tip, callCultivationInfo.mCallCultivation.mName);
        getPrefablPool.SetSpawnCount<SpiritualityResultItem>().SetData(callCultivationInfo.mReward, null);
        otherGetPrefabPool.SetSpawnCount<SpiritualityResultItem>().SetData(callCultivationInfo.mExteraReward, null);
    }
}
