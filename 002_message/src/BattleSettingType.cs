/// <summary>
/// Slots of GameLocalSetting.pveSpeeds, one per kind of match (MatchStateHandler reads the same
/// indices).
/// </summary>
public enum SettingSpeedType
{
    SPEED_PK = 0,
    SPEED_Treasure = 1,
    SPEED_Activity = 2,
    SPEED_Tower = 3,
    SPEED_WorldBoss = 4,
    SPEED_MagicWeaponSecret = 5,
    SPEED_FriendChallenge = 6,
    SPEED_FactionDuplicate = 7,
    CatchMonsterDuplicate = 8,
    PetDuplicate = 9,
}

/// <summary>
/// Slots of GameLocalSetting.pveAutos (MatchStateHandler reads the same indices).
/// </summary>
public enum SettingAutoType
{
    AUTO_Arena = 0,
    AUTO_Activity = 1,
    AUTO_WorldBoss = 2,
    AUTO_MagicWeapon = 3,
    AUTO_FactionDuplicate = 4,
    AUTO_CatchMonsterDuplicate = 5,
    AUTO_PetDuplicate = 6,
}
