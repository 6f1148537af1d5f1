/*
 * Turns a pushed broadcast into a player announcement. It reads the type, fetches the description
 * template, resolves the acting player's card from int_param1, then picks a subclass by type and
 * fills its extra values from the remaining params through the generals, equipment, magic weapon,
 * arena and PVE modules. In arena entries a negative id stands for a robot. The result is null for
 * unhandled types or missing robots.
 */
using message;

public class UserPublishInfoFactory
{
    IGenerals mGeneralsModule;
    IMagicWeapon mMagicWeaponModule;
    IEquip mEquipModule;
    SystemPublishConfig mConfig;
    IArena mArenaModule;
    IPve mPveModule;

    public UserPublishInfoFactory(IGenerals generalsModule, IMagicWeapon magicWeaponModule, IEquip equipModule, IArena arenaModule, IPve pveModule, SystemPublishConfig config)
    {
        mGeneralsModule = generalsModule;
        mMagicWeaponModule = magicWeaponModule;
        mEquipModule = equipModule;
        mConfig = config;
        mArenaModule = arenaModule;
        mPveModule = pveModule;
    }
    /// <summary>
    /// 创建用户公告信息
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public UserPublishInfo CreateUserPublishInfo(Push_SysBroadCast info)
    {
        // bc_type is cast straight to the enum, so its numbers must match the server's codes.
        SystemPubilshType type = (SystemPubilshType)info.bc_type;
        string desc = mConfig.GetSystemPublishDesc(type); //根据类型获取公共模板
        // This lookup runs for every type. The arena case may replace the result when the player
        // is a robot.
        GeneralsTemplate user = mGeneralsModule.GetGeneralsTemplate(info.int_param1); //激活玩家
        switch (type)
        {
            case SystemPubilshType.SBT_REFRESH_GENERAL:
            // Both types produce the same card announcement, with the obtained card taken from
            // int_param2.
            case SystemPubilshType.SBT__LIMIT_REFRESH_GENERAL:
                {
                    GeneralsTemplate getGenerals = mGeneralsModule.GetGeneralsTemplate(info.int_param2);
                    UserGeneralParamPublishInfo ret = new UserGeneralParamPublishInfo(desc, user, info.str_param1, getGenerals);
                    return ret;
                }
            case SystemPubilshType.SBT_TOWER_MAX_FLOOR:
                {
                    // int_param2 is passed on as a raw integer.
                    UserIntParamPublishInfo ret = new UserIntParamPublishInfo(desc, user, info.str_param1, info.int_param2);
                    return ret;
                }
            case SystemPubilshType.SBT_ARENA_RANK:
                {
                    string name1 = info.str_param1;
                    // For example, int_param1 = -7 looks up robot 7, and both the card and the
                    // name then come from that robot instead of the push.
                    if (info.int_param1 < 0)       //玩家1小于0，是机器人
                    {
                        var robot1 = mArenaModule.GetArenaRobotTemplate(-1 * info.int_param1);
                        if (robot1 == null)
                        {
                            // A single missing robot drops the whole announcement.
                            return null;
                        }
                        user = GetArenaRobotGeneralsTemplate(robot1);
                        name1 = robot1.mName;
                    }
                    string name2 = info.str_param2;
                    GeneralsTemplate general2 = null;
                    if (info.int_param2 < 0)       //玩家2小于0，是机器人
                    {
                        var robot2 = mArenaModule.GetArenaRobotTemplate(-1 * info.int_param2);
                        if (robot2 == null)
                        {
                            return null;
                        }

                        general2 = GetArenaRobotGeneralsTemplate(robot2);
                        name2 = robot2.mName;
                    }
                    else
                    {
                        // A non-negative id is looked up as a card, and the name stays str_param2.
                        general2 = mGeneralsModule.GetGeneralsTemplate(info.int_param2);
                    }
                    string name3 = info.str_param3;
                    GeneralsTemplate general3 = null;
                    if (info.int_param3 < 0)       //玩家3小于0，是机器人
                    {
                        var robot3 = mArenaModule.GetArenaRobotTemplate(-1 * info.int_param3);
                        if (robot3 == null)
                        {
                            return null;
                        }

                        general3 = GetArenaRobotGeneralsTemplate(robot3);

                        name3 = robot3.mName;
                    }
                    else
                    {
                        general3 = mGeneralsModule.GetGeneralsTemplate(info.int_param3);
                    }
                    UserArenaPublishInfo ret = new UserArenaPublishInfo(desc, user, name1, general2, name2, general3, name3);
                    return ret;
                }
            case SystemPubilshType.SBT_MAIN_GENERAL_UP_STAR:
            case SystemPubilshType.SBT_MAIN_GENERAL_NEW_RELATION:
                {
                    UserNoParamPublishInfo ret = new UserNoParamPublishInfo(desc, user, info.str_param1);
                    return ret;
                }
            case SystemPubilshType.SBT_ADVANCE_GENERAL:
                {
                    GeneralsTemplate general = mGeneralsModule.GetGeneralsTemplate(info.int_param2);
                    // The card comes from int_param2 and the integer from int_param3.
                    UserGeneralIntParamPublishInfo ret = new UserGeneralIntParamPublishInfo(desc, user, info.str_param1, general, info.int_param3);
                    return ret;
                }
            case SystemPubilshType.SBT_COMPOSE_EQUIP:
                {
                    EquipTemplate equip = mEquipModule.GetEquipTemplate(info.int_param2);
                    UserEquipParamPublishInfo ret = new UserEquipParamPublishInfo(desc, user, info.str_param1, equip);
                    return ret;
                }
            case SystemPubilshType.SBT_COMPOSE_MAGIC_WEAPON:
                {
                    MagicWeaponTemplate general = mMagicWeaponModule.GetMagicWeaponTemplate(info.int_param2);
                    UserMagicWeaponParamPublishInfo ret = new UserMagicWeaponParamPublishInfo(desc, user, info.str_param1, general);
                    return ret;
                }
        }
        // Types not listed above return null, which SystemPublishModule discards.
        return null;
    }
    /// <summary>
    /// 得到竞技场机器人的激活主卡牌
    /// </summary>
    /// <param name="robot"></param>
    /// <returns></returns>
    private GeneralsTemplate GetArenaRobotGeneralsTemplate(ArenaRobotTemplate robot)
    {
        // A robot's card is the first entry in mPlayers, resolved through its PVE player template.
        // When that list is empty or the template is missing, the result is null even though the
        // robot exists.
        if (robot.mPlayers.Count > 0)
        {
            var pvePlayer = mPveModule.GetPvePlayerTemplate(robot.mPlayers[0]);
            if (pvePlayer != null)
            {

                return mGeneralsModule.GetGeneralsTemplate(pvePlayer.mGeneralsId);
            }
        }
        return null;
    }
}
