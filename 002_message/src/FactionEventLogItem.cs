/*
 * Turns one faction activity record into a rich-text log line and a timestamp.
 * FactionDynamicInfoToString wraps the acting and affected members' names in font markup colored
 * by their quality, then fills a localized template chosen by record type, drawing on
 * FactionBuildName and the getFactionBuildValue delegate for building records; that delegate must
 * be set before SetData handles a FDIT_BuildFaction record.
 */
using UnityEngine;

public class FactionEventLogItem : MonoBehaviour
{
    public UIRichText logDesc;

    public UILabel logTime;

    public GetFactionBuildValue getFactionBuildValue;

    public void SetData(FactionDynamicInfo info)
    {
        logDesc.text = FactionDynamicInfoToString(info);
        // The stored operate time is converted to a DateTime and shown as year-month-day with
        // 24-hour time to the second.
        logTime.text = TimeUtil.ConvertIntDateTime(info.mOperateTime).ToString("yyyy-MM-dd HH:mm:ss");
    }

    public string FactionDynamicInfoToString(FactionDynamicInfo info)
    {
        string returnString = string.Empty;

        string operateString = string.Empty;

        // With no operator user, operateString stays empty and the actor slot renders blank; the
        // name comes from mOperateName while the color comes from the user's mQua.
        if (info.mOperateUser != null)
        {
            operateString = string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#{1}'><effect style='shadow' color='#251a10' x='1' y='1'></effect>{0}</font>", info.mOperateName, NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(info.mOperateUser.mQua)));
        }

        string beOperateStr = string.Empty;

        if (info.mBeOperateUser != null)
        {
            beOperateStr = string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#{1}'><effect style='shadow' color='#251a10' x='1' y='1'></effect>{0}</font>", info.mBeOperateName, NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(info.mBeOperateUser.mQua)));
        }

        // Types not listed here return an empty string; add, kick, new vice leader and new leader
        // put the affected member in {1}.
        switch (info.mType)
        {
            case FactionDynamicInfoType.FDIT_BuildFaction:
                returnString = string.Format(LanguageMgr.languageData.faction_buildFaction, operateString, getFactionBuildValue(info.mParam1));
                break;
            case FactionDynamicInfoType.FDIT_AddMember:
                returnString = string.Format(LanguageMgr.languageData.faction_addMember, operateString, beOperateStr);
                break;
            case FactionDynamicInfoType.FDIT_LeaveFaction:
                returnString = string.Format(LanguageMgr.languageData.faction_leaveFaction, operateString);
                break;
            case FactionDynamicInfoType.FDIT_KickMember:
                returnString = string.Format(LanguageMgr.languageData.faction_kickMember, operateString, beOperateStr);
                break;
            case FactionDynamicInfoType.FDIT_NewViceLeader:
                returnString = string.Format(LanguageMgr.languageData.faction_newViceLeader, operateString, beOperateStr);
                break;
            case FactionDynamicInfoType.FDIT_BuildUpgrade:
                // For an upgrade, mParam1 is a building type resolved to a name and mParam2 goes
                // in as {2}; for example mParam1 = 2 yields the faction_shop text.
                returnString = string.Format(LanguageMgr.languageData.faction_buildUpgrade, operateString, FactionBuildName(info.mParam1), info.mParam2);
                break;
            case FactionDynamicInfoType.FDIT_NewLeader:
                returnString = string.Format(LanguageMgr.languageData.faction_newLeader, operateString, beOperateStr);
                break;
        }

        return returnString;
    }
    /// <summary>
    /// Maps building type codes 1 to 5 to localized names; any other code, including 0 or a
    /// negative, gives the literal placeholder of five asterisks.
    /// </summary>
    private string FactionBuildName(int buildType)
    {
        switch (buildType)
        {
            case 1:
                return LanguageMgr.languageData.faction_hall;
            case 2:
                return LanguageMgr.languageData.faction_shop;
            case 3:
                return LanguageMgr.languageData.faction_visit;
            case 4:
                return LanguageMgr.languageData.faction_pve;
            case 5:
                return LanguageMgr.languageData.faction_task;
        }

        return "*****";
    }
    public delegate int GetFactionBuildValue(int buildLevel);
}
