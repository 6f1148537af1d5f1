using UnityEngine;

/// <summary>
/// Maps tower enums to display values: mystic floor types to sprite names and localized names, and
/// a floor's pass rule to a localized description.
/// </summary>
public class TowerUtil {
    public static string GetFloorTypeSpriteName(TowerMysticFloorType type)
    {
        // Types outside the three cases return an empty string.
        string spriteName = string.Empty;

        switch (type)
        {
            case TowerMysticFloorType.TMFT_God:
                spriteName = "xian";
                break;
            case TowerMysticFloorType.TMFT_Buddha:
                spriteName = "fo";
                break;
            case TowerMysticFloorType.TMFT_Monster:
                spriteName = "mo";
                break;
        }

        return spriteName;
    }

    public static string GetFloorTypeName(TowerMysticFloorType type)
    {
        // Same three cases as the sprite lookup; any other type gives an empty string.
        string spriteName = string.Empty;

        switch (type)
        {
            case TowerMysticFloorType.TMFT_God:
                spriteName = LanguageMgr.languageData.tower_xian;
                break;
            case TowerMysticFloorType.TMFT_Buddha:
                spriteName = LanguageMgr.languageData.tower_fo;
                break;
            case TowerMysticFloorType.TMFT_Monster:
                spriteName = LanguageMgr.languageData.tower_mo;
                break;
        }

        return spriteName;
    }

    public static string GetPassConditionDesc(TowerFloor floor)
    {
        string passConditionDesc = string.Empty;

        // Kill-all takes no parameter; the other three rules insert mPassParam into their
        // localized format, so its meaning depends on mPassType. Unknown rule types return an
        // empty string.
        switch (floor.mPassType)
        {
            case TowerFloorPassType.TFPT_AllKill:
                // string.Format with no arguments still parses braces, so this localized text must
                // not contain unescaped braces.
                passConditionDesc = string.Format(LanguageMgr.languageData.tower_killAll);
                break;

            case TowerFloorPassType.TFPT_DeadPlayerLessThan:
                passConditionDesc = string.Format(LanguageMgr.languageData.tower_deadPlayerLessThan, floor.mPassParam
);
                break;

            case TowerFloorPassType.TFPT_FightTimeLessThan:
                passConditionDesc = string.Format(LanguageMgr.languageData.tower_fightTimeLessThan, floor.mPassParam
);
                break;

            case TowerFloorPassType.TFPT_RemainHpMoreThan:
                passConditionDesc = string.Format(LanguageMgr.languageData.tower_remainHpMoreThan, floor.mPassParam);
                break;
        }

        return passConditionDesc;
    }
}
