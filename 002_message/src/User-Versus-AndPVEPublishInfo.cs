/// <summary>
/// 玩家公告信息基类
/// </summary>
public abstract class UserPublishInfo
{
    /// <summary>
    /// desc is a composite format string filled by each subclass. When the config has no template
    /// for the type it is empty, and GetShowInfo then returns an empty string.
    /// </summary>
    public UserPublishInfo(string desc, GeneralsTemplate user, string name)
    {
        mDescTemplate = desc;
        mUserTemplate = user;
        mUserName = name;
    }
    /// <summary>
    /// 获取显示字符串
    /// </summary>
    /// <returns></returns>
    public abstract string GetShowInfo();
    /// <summary>
    /// 激活玩家卡牌模板
    /// </summary>
    public GeneralsTemplate mUserTemplate { get; private set; }
    /// <summary>
    /// 玩家姓名
    /// </summary>
    public string mUserName { get; private set; }
    /// <summary>
    /// 玩家描述模板
    /// </summary>
    public string mDescTemplate { get; private set; }

    /// <summary>
    /// 名字着色
    /// </summary>
    /// <param name="rType"></param>
    /// <param name="star"></param>
    /// <param name="qua"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public string GetFormatColorNameString(ResourceType rType,int star,int qua,string name)
    {
        // The colour comes from the resource type, star and quality, with a fixed last argument of
        // 1. The result is name wrapped as "<font color='c'>name</font>", where c is the formatted
        // colour.
        var color = CardUtil.FormatColorForRichText(CardUtil.GetCardNameTextColor(rType, star,qua, 1));
        string format = string.Format("<font color='{0}'>{1}</font>", color, name);
        return format;
    }
}
/// <summary>
/// 激活玩家卡牌，参与卡牌
/// </summary>
public class UserGeneralParamPublishInfo : UserPublishInfo
{
    public UserGeneralParamPublishInfo(string mDescTemplate, GeneralsTemplate user, string name, GeneralsTemplate getGenerals)
        : base(mDescTemplate, user, name)
    {
        mGetGeneralsTemplate = getGenerals;
    }
    /// <summary>
    /// 获得卡牌模板
    /// </summary>
    public GeneralsTemplate mGetGeneralsTemplate { get; private set; }
    public override string GetShowInfo()
    {
        // {0} is the player name, coloured by the player card's star and quality. {1} is the
        // obtained card's name, coloured by that card. A template that uses {2} or higher throws
        // FormatException.
        string str1 = GetFormatColorNameString(ResourceType.RT_General,mUserTemplate.mStar,mUserTemplate.mQua, mUserName);
        string str2 = GetFormatColorNameString(ResourceType.RT_General, mGetGeneralsTemplate.mStar, mGetGeneralsTemplate.mQua, mGetGeneralsTemplate.mName);
        return string.Format(mDescTemplate, str1, str2);
    }
}
/// <summary>
/// 激活玩家，参与整数参数
/// </summary>
public class UserIntParamPublishInfo : UserPublishInfo
{
    public UserIntParamPublishInfo(string mDescTemplate, GeneralsTemplate user, string name,int param)
        : base(mDescTemplate, user, name)
    {
        mParam = param;
    }
    /// <summary>
    /// 整数参数
    /// </summary>
    public int mParam { get; private set; }
    public override string GetShowInfo()
    {
        string str1 = GetFormatColorNameString(ResourceType.RT_General, mUserTemplate.mStar, mUserTemplate.mQua, mUserName);
        // {1} is the raw integer. For example, "{0} reached {1}" with mParam 30 ends in "reached
        // 30".
        return string.Format(mDescTemplate,str1, mParam);
    }
}
/// <summary>
/// 激活玩家，无参数
/// </summary>
public class UserNoParamPublishInfo : UserPublishInfo
{
    public UserNoParamPublishInfo(string mDescTemplate, GeneralsTemplate user, string name)
        : base(mDescTemplate, user, name)
    {
    }
    public override string GetShowInfo()
    {
        string str1 = GetFormatColorNameString(ResourceType.RT_General, mUserTemplate.mStar, mUserTemplate.mQua, mUserName);
        // Only {0} is supplied, so the template may use the coloured player name only.
        return string.Format(mDescTemplate,str1);
    }
}
/// <summary>
/// 激活玩家，法宝
/// </summary>
public class UserMagicWeaponParamPublishInfo : UserPublishInfo
{
    public UserMagicWeaponParamPublishInfo(string mDescTemplate, GeneralsTemplate user, string name, MagicWeaponTemplate magicWeapon)
        : base(mDescTemplate, user, name)
    {
        mMagicWeapon = magicWeapon;
    }
    /// <summary>
    /// 法宝
    /// </summary>
    public MagicWeaponTemplate mMagicWeapon { get; private set; }
    public override string GetShowInfo()
    {
        string str1 = GetFormatColorNameString(ResourceType.RT_General, mUserTemplate.mStar, mUserTemplate.mQua, mUserName);
        // The magic weapon is coloured with RT_MagicWeapon and its own star and quality, so its
        // colour can differ from a card of the same star and quality.
        string str2 = GetFormatColorNameString(ResourceType.RT_MagicWeapon, mMagicWeapon.mStar, mMagicWeapon.mQua, mMagicWeapon.mName);
        return string.Format(mDescTemplate, str1, str2);
    }
}

/// <summary>
///激活玩家，装备 
/// </summary>
public class UserEquipParamPublishInfo : UserPublishInfo
{
    /// <summary>
    /// 装备
    /// </summary>
    public UserEquipParamPublishInfo(string mDescTemplate, GeneralsTemplate user, string name, EquipTemplate equip)
        : base(mDescTemplate, user, name)
    {
        mEquip = equip;
    }
    /// <summary>
    /// 装备
    /// </summary>
    public EquipTemplate mEquip { get; private set; }
    public override string GetShowInfo()
    {
        string str1 = GetFormatColorNameString(ResourceType.RT_General, mUserTemplate.mStar, mUserTemplate.mQua, mUserName);
        // The equipment is coloured with RT_Equip and its own star and quality, and fills {1}.
        string str2 = GetFormatColorNameString(ResourceType.RT_Equip, mEquip.mStar, mEquip.mQua, mEquip.mName);
        return string.Format(mDescTemplate, str1, str2);
    }
}

/// <summary>
/// 激活玩家，卡牌，整数参数
/// </summary>
public class UserGeneralIntParamPublishInfo : UserPublishInfo
{
    public UserGeneralIntParamPublishInfo(string mDescTemplate, GeneralsTemplate user, string name, GeneralsTemplate general,int param)
        : base(mDescTemplate, user, name)
    {
        mGeneral = general;
        mParam = param;
    }
    /// <summary>
    /// 卡牌
    /// </summary>
    public GeneralsTemplate mGeneral { get; private set; }
    /// <summary>
    /// 整数参数
    /// </summary>
    public int mParam { get; private set; }
    public override string GetShowInfo()
    {
        string str1 = GetFormatColorNameString(ResourceType.RT_General, mUserTemplate.mStar, mUserTemplate.mQua, mUserName);
        string str2 = GetFormatColorNameString(ResourceType.RT_General, mGeneral.mStar, mGeneral.mQua, mGeneral.mName);
        // {0} is the player, {1} is the card name and {2} is the raw integer, which gives three
        // placeholders in all.
        return string.Format(mDescTemplate, str1, str2, mParam);
    }
}
/// <summary>
/// 激活玩家，竞技场
/// </summary>
public class UserArenaPublishInfo : UserPublishInfo
{
    /// <summary>
    /// 竞技场
    /// </summary>
    public UserArenaPublishInfo(string mDescTemplate, GeneralsTemplate user, string name, GeneralsTemplate general2, string name2, GeneralsTemplate general3, string name3)
        : base(mDescTemplate, user, name)
    {
        mGeneral2 = general2;
        mName2 = name2;
        mGeneral3 = general3;
        mName3 = name3;
    }
    /// <summary>
    /// 对手
    /// </summary>
    public GeneralsTemplate mGeneral2 { get; private set; }
    /// <summary>
    /// 对手姓名
    /// </summary>
    public string mName2 { get; private set; }
    /// <summary>
    /// 机器人
    /// </summary>
    public GeneralsTemplate mGeneral3 { get; private set; }
    /// <summary>
    /// 机器人姓名
    /// </summary>
    public string mName3 { get; private set; }

    public override string GetShowInfo()
    {
        // The three cards, the player's, the opponent's and the robot's, must all be non-null
        // here, since each is read for its star and quality. Each name is coloured by its own
        // card.
        string str1 = GetFormatColorNameString(ResourceType.RT_General, mUserTemplate.mStar, mUserTemplate.mQua, mUserName);
        string str2 = GetFormatColorNameString(ResourceType.RT_General, mGeneral2.mStar, mGeneral2.mQua, mName2);
        string str3 = GetFormatColorNameString(ResourceType.RT_General, mGeneral3.mStar, mGeneral3.mQua, mName3);
        return string.Format(mDescTemplate, str1, str2, str3);
    }
}
