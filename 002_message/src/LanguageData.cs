/*
 * Holds the game's display text as public string fields on a Unity ScriptableObject. The values
 * are mostly Simplified Chinese, grouped by screen or feature in regions. The class has no
 * methods, so each value is reached through its own field, and the field name acts as the lookup
 * key. Many values are composite format strings with numbered slots such as {0}. Many carry inline
 * rich-text markup, either angle-bracket font, gradient, effect and img tags or bracketed colour
 * codes. The arguments supplied and the label that renders a value therefore have to match that
 * value's slots and tags. Besides plain strings there is one static field, one object field and
 * three string arrays.
 */
using UnityEngine;

/// <summary>
/// Instances come from ScriptableObject.CreateInstance or from a saved asset, not from new. Unity
/// runs these field initializers first and then writes the serialized asset values over them. The
/// literals below therefore appear only in a fresh instance, or for a field added after the asset
/// was last saved. Unity matches stored data by field name, so moving fields around is harmless.
/// Renaming a field makes its stored text fall back to the initializer.
/// </summary>
public class LanguageData : ScriptableObject
{
	#region NGUI
	/// <summary>
	/// Unity does not serialize static fields, so this value never lives in the asset and is the
	/// same for every instance. It is neither const nor readonly, so any assignment made at runtime
	/// changes it for every reader until the script domain reloads.
	/// </summary>
	public static string ERRORCODE_SUFFIX_STRING = "errorcode";
	/// <summary>
	/// The #region blocks in this class only let editors fold the code. They change neither what
	/// compiles nor what Unity stores, so a field can move between regions without losing its saved
	/// value.
	/// </summary>
	public string autoBattle = "自动战斗";
    public string manualBattle = "手动战斗";

    public string pveLevelEasy = "简单";
    public string pveLevelNormal = "普通";
    public string pveLevelHard = "困难";
    /// <summary>
    /// The single slot takes the required level. For example, string.Format(pveLevelLimit, 30)
    /// yields "主角Lv.30开启". Any object can fill the slot, because composite formatting calls
    /// ToString on it.
    /// </summary>
    public string pveLevelLimit = "主角Lv.{0}开启";

    public string BattleReplayTitle = "战斗回放中";
    public string BattleSumDamageTitle = "当前总伤害";
    /// <summary>
    /// Only the level is a slot. The "2" of the 2x speed is literal text, so a different multiplier
    /// means editing this value rather than passing another argument.
    /// </summary>
    public string BattleSpeedTips = "{0}级开启2倍加速";

    /// <summary>
    /// The slot opens the sentence, so the inserted text becomes its subject. With string.Format, a
    /// call with no arguments throws FormatException, because index 0 must exist.
    /// </summary>
    public string BattleAutoOnlyPrompt = "{0}只支持自动战斗";
    public string BattleTypeName_Area = "竞技场";
    public string BattleTypeName_SnatchTreasure = "夺宝";
    public string BattleTypeName_LearnSkill = "学习技能";
    public string SkillBookBreak_SkillBookBreak = "技能书分解";
    public string ilegalArgument = "参数错误";
    public string BattleSkipPrompt = "战斗正在跳过";
    /// <summary>
    /// The level is joined directly after a lowercase "vip" with no space, so the argument appears
    /// glued to it. For example, 5 gives "vip5级开启跳过功能".
    /// </summary>
    public string BattleJumpTips = "vip{0}级开启跳过功能";
    public string AddHpByCouple = "仙侣回血";

    public string BattlePauseQuitPromptTile = "退出战斗";
    /// <summary>
    /// Title and body text for the same quit prompt. Together with BattlePauseQuitBtn and
    /// BattlePauseResumeBtn they make up the full set of text for that dialog.
    /// </summary>
    public string BattlePauseQuitPromptContent = "退出战斗将无法获得奖励";

    /// <summary>
    /// These square brackets are plain characters. NGUI-style bracket parsing only acts on codes it
    /// recognises, such as six-digit hex colours or [b], so "[开]" and "[关]" are shown exactly as
    /// typed.
    /// </summary>
    public string BattlePauseSoundOpen = "声音[开]";
    public string BattlePauseSoundClose = "声音[关]";
    public string BattlePauseQuitBtn = "退出战斗";
    public string BattlePauseResumeBtn = "继续战斗";
    /// <summary>
    /// The "opened" and "closed" status lines form a pair, so a label switching between them needs
    /// both fields to stay in step with the two button texts above.
    /// </summary>
    public string BattlePauseSoundStatusOpened = "当前声音已打开";
    public string BattlePauseSoundStatusClosed = "当前声音已关闭";

	/// <summary>
	/// A generic fallback message and a dialog title. Neither has a slot, so no error number or
	/// detail can be inserted into them.
	/// </summary>
	public string errorCode_Default = "未知错误";
	public string errorCode_Title = "错误消息";

    public string assetUpdateTitle = "资源更新";
    /// <summary>
    /// Title, hint and retry texts used around the asset download flow. None takes arguments, so
    /// sizes or file counts cannot be shown through these values.
    /// </summary>
    public string assetUpdateHint = "需要下载资源";
    public string assetUpdateFailTitle = "更新失败";
    public string assetUpdateRetryMsg = "资源更新未完成，请重试";
    /// <summary>
    /// The message is fixed prose with no slot, so exception text or a path can only be shown by
    /// joining it to this value outside the string.
    /// </summary>
    public string assetWriteException = "无法写文件，可能因为磁盘剩余空间不足";

    public string assetLoading = "加载资源中，请稍后";
    /// <summary>
    /// Ends with three ASCII periods rather than a single ellipsis character. That matters to a
    /// font that lacks one of the two forms, or to a width check on the label.
    /// </summary>
    public string assetBusyLoading = "加载中...请稍候";

    /// <summary>
    /// Shared stat labels. The same words are stored again under other names, for example
    /// geneLabel_life and geneLabel_attack and the CaptainLabelStr group. Each copy is a separate
    /// serialized field, so editing one leaves the others unchanged.
    /// </summary>
    public string com_generalPower = "战力";
    public string com_generalQuality = "资质";
    public string com_levelLabel = "等级";
    public string com_hpLabel="生命";
    public string com_captainLabel="魅力";
    public string com_attackLabel="攻击";
    public string com_forceLabel="武力";
    public string com_phyDefLabel="物防";
    public string com_magicLabel="智力";
    public string com_magicDefLabel="法防";
    public string com_lastDamageLabel="最终伤害";
    public string com_lastDamageDefLabel="最终免伤";
    public string com_attackSpeedLabel="攻速";
    public string com_back = "返回";
    public string com_sale = "出售";
    public string com_info = "详情";
    /// <summary>
    /// The space between the two characters is part of the value. Many button captions in this
    /// class follow this spaced two-character pattern ("出 售", "确 定"), while plain labels such as
    /// com_sale have none.
    /// </summary>
    public string com_soulCompose = "合 成";
    public string com_lookFall = "查看掉落";
    /// <summary>
    /// One slot for the per-sale limit. The same sentence is stored again as saleBag_onceSaleMuch,
    /// and the two copies are independent fields.
    /// </summary>
    public string com_saleLimitNum = "一次最多出售{0}个";

    public string com_noOpen = "暂未开放";
    public string com_functionNoOpen = "该功能暂未开放，敬请期待";
    public string com_open = "开启";

    public string com_bag = "背包";
    /// <summary>
    /// Two slots, each padded by an ASCII space. For example, ("装备背包", 100) gives "装备背包 已达到最大容量
    /// 100，无法操作".
    /// </summary>
    public string com_bag_isMax = "{0} 已达到最大容量 {1}，无法操作";
    public string com_bag_clearBag = "去清理";
    /// <summary>
    /// Three slots. The last two sit around a slash, so (X, 105, 100) renders "您的 X
    /// 物品数量超出上限：105/100". The colon is the full-width form and is part of the text.
    /// </summary>
    public string com_bag_bagCount_isMax = "您的 {0} 物品数量超出上限：{1}/{2}";
    public string com_bag_bagCount_notEnough = "背包容量不足";
    public string com_bag_bagCount_add = "扩充";
    public string com_bag_bagCount_neaten = "整理";
    public string com_bag_bagCount_notFight = "背包携带数已达上限，不能再战斗。";
    public string com_bag_bagCount_toDo = "背包携带数已达上限，不能再扩充。您可以进行背包整理操作。";
    public string com_bag_addBagCount = "扩充背包";
    /// <summary>
    /// The slots appear in order {0}, {1}, {2} inside one question. With string.Format, supplying
    /// fewer than three arguments throws FormatException rather than leaving a gap.
    /// </summary>
    public string com_bag_addBagCount_useGold = "确定花费{0}，购买{1}个{2}携带上限？";
    public string com_bag_bagCount_notAdd = "无法扩充";
    public string com_bag_bagCount_notAddOther = "背包携带数已达上限，不能再扩充。"; //增加VIP之后提示内容。
    /// <summary>
    /// Only the bag type is a slot. The amount 5 is written into the text, so it will not follow
    /// any other expansion amount unless this value is edited.
    /// </summary>
    public string com_bag_bagCount_addSucc = "扩充成功！已增加5个{0}背包携带量";
    public string com_bag_qianghua = "强化";

    /// <summary>
    /// Equipment slot names. For com_horse and com_book the stored words are 宝石 and 古经, so go by
    /// the text when matching a label to its slot, not by the field name.
    /// </summary>
    public string com_weapon = "武器";
    public string com_armor = "盔甲";
    public string com_helmet = "头盔";
    public string com_necklace = "饰品";
    public string com_horse = "宝石";
    public string com_book = "古经";
    public string com_refreshGeneral = "寻宝";
    public string com_awake = "觉醒";
    public string com_awake_shop = "觉醒商店";

    /// <summary>
    /// The trailing "~" is an ASCII tilde, not a full-width one, and it belongs to the value.
    /// </summary>
    public string text_lackGold = "你的金币不足了哦~";
    public string text_lackSliver = "银币不足";
    public string text_lackHonor = "声望不足";
    public string text_lackWashStone = "洗炼石不足";
    public string text_lackPetWashItem = "洗髓丹不足";
    public string text_lackPetChangeSkillItem = "驯化石不足";
    public string text_lackSoulJade = "灵玉不足";
    public string text_lackGodSoul = "神魂不足";
    public string text_NoWash = "该装备无法洗炼";
    public string text_reforeceSuccess = "强化成功";
    public string text_washSuccess = "洗炼成功";
    public string text_reforceLevelLimit = "强化等级已达上限";
    public string text_changeSuccess = "兑换成功";
    /// <summary>
    /// A plain validation message with no slot, so the rejected value cannot be shown inside it.
    /// </summary>
    public string text_ValueMinus = "传入的值不能为负";

    /// <summary>
    /// These two differ only in the final verb, 购买 versus 兑换. A caller must pick the field that
    /// matches the shop's action, because the verb is not passed in.
    /// </summary>
    public string shop_LevelLimit = "主角Lv.{0}可购买";
    public string shop_LevelLimit2 = "主角Lv.{0}可兑换";
	/// <summary>
	/// The two slots sit side by side with no separator, so the two arguments run together. For
	/// example, ("兑换", 3) gives "最多可兑换3次".
	/// </summary>
	public string shop_sellMax = "最多可{0}{1}次";
    public string shop_todaySellMax = "今天可{0}{1}次";
    /// <summary>
    /// The parentheses are full-width characters inside the literal. Only the number is supplied,
    /// for example 10 gives "（最多10）".
    /// </summary>
    public string shop_MaxTips = "（最多{0}）";
    public string shop_contribute = "贡献";
    public string shop_todayRemain = "今日剩余{0}";
    /// <summary>
    /// The same text is stored again under factionShop_buyLimited. Changing one field does not
    /// change the other.
    /// </summary>
    public string shop_canChange = "商店Lv.{0}可兑换";
    public string shop_needStr = "需要";
    public string shop_notEnough = "不足";
    public string shop_noItem = "暂无商品";

    /// <summary>
    /// Differs from text_propBuy_1_2 only by the trailing note in full-width parentheses. Both take
    /// the same single count slot.
    /// </summary>
    public string text_propBuy_1_1 = "今日可购买{0}个（购买价格随购买次数递增）";
    public string text_propBuy_1_2 = "今日可购买{0}个";
    public string text_propBuy_2 = "购买提示";
    public string text_propBuy_3 = "购买";
    
    public string text_propBuy_4 = "今日可兑换{0}个";
    public string text_propBuy_5 = "兑换提示";
    public string text_propBuy_6 = "兑换";

    /// <summary>
    /// Uses five slots, in the order {0}, {4}, {1}, {3}, {2}. {4} and {3} sit inside the opening
    /// font tags, where attributes go. For example, a {4} of "color='#ff0000'" turns the tag into
    /// &lt;font name='Arial' color='#ff0000'&gt;. With string.Format, at least five arguments are
    /// needed. Text passed to {3} or {4} has to be valid attribute markup, or the tag will not
    /// parse.
    /// </summary>
    public string text_propBuy_now = "现有<font name='UI/Font/FZDHTJW'>{0}</font><font name='Arial' {4}>{1}</font>个，今日可购买<font name='Arial' {3}>{2}</font>次";

    public string gameguide_skipguide = "您确认要跳过整个新手引导吗？";
    public string gameguide_skipnewguide = "您确定要跳过该组新功能的全部引导吗？";
    public string gameguide_clickContinueLabel = "点击继续";
    /// <summary>
    /// The leading "&gt;&gt;" is two ASCII greater-than signs that stand as literal text. Inside
    /// angle-bracket markup a stray "&gt;" is not a tag, but any "&lt;" added here would be read as
    /// one.
    /// </summary>
    public string gameguide_clickSkipLabel = ">> 点击跳过引导";
    #endregion

    #region 大厅
    /// <summary>
    /// The lobby entry labels below hold the display names for each feature. Several are stored
    /// again elsewhere, for example lobby_bossname and boss_name.
    /// </summary>
    public string lobby_generalBagLabel = "神将背包啊";
    public string lobby_formationLabel = "布阵";
    public string lobby_pveLabel = "副本";
    public string lobby_rankLabel = "排行";
    public string lobby_mysticShop = "神秘商店";
    public string lobby_bossname = "上古神兽";
    public string lobby_magicWeapon = "法宝幻境";
    public string lobby_magicWeapontips = "挑战成功可以获得法宝碎片";
    public string lobby_cultivation = "灵修";
    public string lobby_acivityDuplicate = "历炼之地";
    public string lobby_faction = "宗门";
    public string lobby_tower = "试炼塔";
    public string lobby_petDuplicate = "宠物幻境";
    public string lobby_petDuplicatetips = "挑战成功可以获得宠物经验";
    public string lobby_catchMonsterDup = "捉妖幻境";
    public string lobby_catchMonsterDupTips = "挑战成功可以获得元神";
    public string lobby_snatchTresure = "夺宝";
    public string lobby_snatchTresureTips = "可以夺得大量宝物碎片";
    public string lobby_arana = "竞技场";
    public string lobby_aranatips = "可以获得大量声望";
    public string lobby_pvpfight = "比武";
    public string lobby_pvpfighttips = "可以获得大量荣誉";
    public string lobby_disaster = "渡劫";
    public string lobby_refine_furance = "炼化炉";
    public string lobby_petnest = "御灵阁";
    public string lobby_famous = "超神阁";
    /// <summary>
    /// The same sentence is stored under famoueGeneral_noOpen and propItem_cant_int_famous_hint
    /// too. There are three separate fields, so a wording change has to be made in each.
    /// </summary>
    public string lobby_famousTips = "当前还没有获得4星或4星以上神将，无法进入超神阁";
    public string lobby_astrology = "占星台";
	public string lobby_registrewards = "签到奖励";
    public string lobby_exploring = "封妖探宝";
    public string lobby_exploringDesc = "进入洞穴探宝可获得大量银币";

    /// <summary>
    /// Menu captions carry a space between the two characters, like the other button captions in
    /// this class.
    /// </summary>
    public string lobby_menu_shop = "商 店";
    public string lobby_menu_maigcweapon = "法 宝";
    public string lobby_menu_equip = "装 备";
    public string lobby_menu_prop = "道 具";
    public string lobby_menu_formation = "阵 容";
    public string lobby_menu_general = "神 将";

	public string lobby_main_sign = "签到";
    public string lobby_main_firstdayreward = "首日奖励";
    public string lobby_main_openser = "开服狂欢";
	public string lobby_main_charge = "充值";
	public string lobby_main_fansactivity = "粉丝活动";
	public string lobby_main_task = "任务";
	public string lobby_main_firend = "好友";
	public string lobby_main_mail = "邮件";
	public string lobby_main_getrewards = "领奖";
    public string lobby_main_dailyquest = "每日任务";
    public string lobby_main_cardMap = "图鉴";
    public string lobby_main_onePayReward = "单笔充值";
    public string lobby_main_arenaDouble = "竞技翻倍";
    public string lobby_main_magicWeaponDouble = "法宝翻倍";

    public string lobby_main_lowlevel="等级不足";
    /// <summary>
    /// Identical to magicWeaponList_LownLevelPrompt. {0} is styled with a font path, size and
    /// colour. {1} sits inside a size-24 &lt;b&gt; element before "级", so a level of 30 renders as
    /// bold "30级".
    /// </summary>
    public string lobby_main_needleveltips="<font name='UI/Font/FZDHTJW' size='22' color='#ea8d1a'>{0}</font> 开启需要主角等级：<font size='24'><b>{1}级</b></font>";
    /// <summary>
    /// Identical to op_titleName_open_lv. The level slot {0} uses the Arial font after "Lv.", and
    /// {1} follows "开启" in the titled font.
    /// </summary>
    public string lobby_main_avatarleveltips = "<font name='UI/Font/FZDHTJW' size='25' color='#fffdbe'>主角</font><font name='Arial' size='20'>Lv.{0}</font> <font name='UI/Font/FZDHTJW' size='25'>开启{1}</font>";
    /// <summary>
    /// Same text as com_functionNoOpen. It is a separate field, so the two can drift apart.
    /// </summary>
    public string lobby_main_fun_no_open = "该功能暂未开放，敬请期待";
    #endregion

    #region 竞技场
    public string lobby_arena_rewardsgettips = "竞技场奖励领取成功！";
    #endregion

    #region 领奖
    public string lobby_no_rewardstips = "当前暂无奖励!";
    #endregion

    #region 玩家信息
    public string userInfo_title = "玩家信息";
    public string userInfo_owerfaction = "所属宗门";
    /// <summary>
    /// Time-label pairs for the two recovery resources: "eng" for the next point and the full
    /// refill, and "stam" for the same two times.
    /// </summary>
    public string userInfo_eng_overTime = "体力恢复时间";
    public string userInfo_eng_allTime = "体力回满时间";
    public string userInfo_stam_overTime = "耐力恢复时间";
    public string userInfo_stam_allTime = "耐力恢复时间";
    public string userInfo_nofactiontips = "（暂未加入宗门）";
    public string userInfo_noChangeNameItem = "更名牌不足";
    public string userInfo_changeNameTip = "修改角色名称";
    public string userInfo_inputNameTip = "输入角色名称";
    /// <summary>
    /// Default placeholder text for the name input box. It has no slot.
    /// </summary>
    public string userInfo_inputDefaultStr = "玩家名称六字";
    public string userInfo_inputName_null = "角色名称不能为空";
    /// <summary>
    /// Rich text with an inline img tag that names a sprite and sets a base width, and a gradient
    /// tag around the item word. The only slot, {0}, sits inside the trailing full-width
    /// parentheses, so a held count of 2 shows "（现有2）".
    /// </summary>
    public string userInfo_descInfo = "<font  size='18' color='#ffe4b4'>消耗</font><img name='gengmingpai' basewidth = '26'></img><font name='UI/Font/FZDHTJW' size='20' color='#fffcd3'><gradient topColor='#fffbea' bottomColor='#f3cc97'>更名牌1个</gradient></font><font  size='18' color='#ffe4b4'>（现有{0}）</font>" ;
    public string userInfo_changeNameSuccess = "改名成功";
    #endregion

    #region 签到
    /// <summary>
    /// The *_no_open_desc texts are fixed descriptions shown for locked features. None has a slot,
    /// so any numbers in them are prose.
    /// </summary>
    public string daily_quest_no_open_desc = "完成每日任务可获取积分，积累积分可换取各种奖励！";
    public string sign_no_open_desc = "每天可签到一次，每次签到都可领取奖励，每天都来签到能使签到的收益不断增加！";
    public string refine_furance_no_open_desc = "在炼化炉炼化神将、装备、宝物可获得灵玉，灵玉可用来在神秘商店内兑换极其珍稀的道具和神将元神！";
    public string mystic_shop_no_open_desc = "在神秘商店可用灵玉兑换极其珍稀的道具和神将元神！";
    public string catastrophe_no_open_desc = "渡劫通过消耗副本中获取的星星永久提升主角属性，渡过一定数量的劫难后可将晋升主角资质和获取新的羁绊。";
    public string famous_general_no_open_desc = "在超神阁消耗祭品可提升特定神将的神格，从而永久增强该神将的属性，当积累所有神将的总神格达到一定时，可永久提升主角的耐力上限。";
    public string activity_duplicate_no_open_desc = "参与不同的历炼玩法可分别获取用来提升宝石、古经等级的经验宝物、升级神将等级的人参果和大量银币。";
    public string tower_no_open_desc = "挑战试炼塔，获取稀有奖励，并与全服玩家进行排名比拼！";
    public string pet_no_open_desc = "在御灵阁训练宠物可使宠物变强，训练宠物还会掉落装有稀有物品的宝箱。";
    public string faction_no_open_desc = "加入宗门，与伙伴们共闯西游世界！";
    public string cultivation_no_open_desc = "召唤神灵，获取斗魂，可给神将极大地提升实力！";
    public string astrology_no_open_desc = "在占星台占星可获取大量资源，以及强力神将元神和最稀有的项链碎片。";
    public string world_boss_no_open_desc = "与全服玩家共同抵抗上古神兽的入侵可获取大量声望奖励。";
    #endregion

    #region 公用提示
    /// <summary>
    /// The \n escape compiles to a newline character in the value. A label that wraps or allows
    /// several lines therefore shows the sentence on two lines.
    /// </summary>
    public string global_prompt_connection_failed_title = "施主的网络不给力啊T_T\n请尝试重新连接吧";
    public string global_prompt_connection_failed_retry = "重新连接";
    public string global_prompt_connection_failed_login = "返回登录";
    
    /// <summary>
    /// Session prompts for a duplicate login, a client that is too old or too new, a pending asset
    /// update, server maintenance and an unhandled error. None takes arguments.
    /// </summary>
    public string global_prompt_duplicat_login = "账号已在其他设备登录，请确认登录信息";
    public string global_prompt_client_version_old="游戏版本过旧需要下载新安装包";
    public string global_prompt_OK="确定";
    public string global_prompt_NO="取消";
    public string global_prompt_client_version_too_new="游戏版本太新无法登录";
    public string global_prmopt_update_asset_needed="有新资源需要更新";
    public string global_prmopt_server_maintaining="当前正在维护中";
    public string global_prmopt_unknown_error="未处理错误";
    #endregion

    #region 背包(神将)

    //背包
    public string generalBag_heroNumTitleLabel = "神将数量";
    /// <summary>
    /// Hint and empty-state texts for the general bag. Each empty pair has a short title ("暂无…")
    /// and a longer suggestion, and neither takes arguments.
    /// </summary>
    public string generalBag_soulDes = "点击卡牌查看元神详细信息";
    public string generalBag_noGeneralSoul = "暂无元神";
    public string generalBag_getGeneralSoulTip = "当前还没有元神，快去战斗中获得吧！";
    public string generalBag_noGeneral = "暂无神将";
    public string generalBag_getGeneralTip = "当前还没有神将，快去战斗中获得吧！";
    public string generalBag_noGeneralForSale = "当前无神将可出售";
    public string generalBag_unInBattleGeneral = "未出战神将";
    /// <summary>
    /// Two slots, a count and what was gained. For example, (3, "500银币") yields "已出售3个神将，获得500银币".
    /// </summary>
    public string salegeneralBag_saleResultTip = "已出售{0}个神将，获得{1}";
    public string salegeneralBag_selectTip = "请选择要出售神将！";
    public string salegeneralBag_selectSaleTip = "点击选择要出售的神将";
    public string selectByStar_title = "按星级出售";
    /// <summary>
    /// selectByStar_title and selectByStar_Title differ only in letter case. C# treats them as two
    /// distinct fields with different texts.
    /// </summary>
    public string selectByStar_Tip = "请选择要{0}的{1}星级";
    public string selectByStar_Title = "按星级{0}";
    public string selectByStar_selectAll = "选择全部";
    public string selectByStar_cancleAll = "取消选择";
    /// <summary>
    /// Single words for the kind of object or the action, such as 道具, 物品 and 吞噬. They suit the
    /// slots of the selectByStar strings above.
    /// </summary>
    public string selectByStar_prop = "道具";
    public string selectByStar_item = "物品";
    public string selectByStar_eat = "吞噬";
    //阵容
	public string geneInfo_advence="进 阶";
	/// <summary>
	/// The captions in this group mix tab and space indentation. That has no effect on the values.
	/// </summary>
	public string geneInfo_refore="升 级";
	/// <summary>
	/// The \n splits the four-character caption into two lines of two characters on a multi-line
	/// label.
	/// </summary>
	public string geneInfo_getEquip="一键\n装备";
    public string geneInfo_propInfo = "详 情";
	public string geneInfo_imgInfo="图 鉴";
    public string geneInfo_soul = "斗 魂";
    public string geneInfo_soulTitle = "斗魂";
    public string geneInfo_getSoul = "一键斗魂";
    public string geneInfo_prop = "属性";
	public string geneInfo_skill="技能";
	public string geneInfo_fetter="羁绊";
	public string geneInfo_talent="天赋";
	public string geneInfo_desc="简介";
	public string geneInfo_couple="仙侣";
    public string geneInfo_generalStr = "神将";
    public string geneInfo_noEquip = "当前无装备";
    public string geneInfo_noFightSpirit = "当前无斗魂";
    public string geneInfo_noAdvence="该神将不可进阶";
	/// <summary>
	/// The number 146 is literal text inside an Arial font tag, not a slot.
	/// </summary>
	public string geneInfo_fetterTips="主角渡劫至<font name='Arial'>146</font>层可增加紫色套装羁绊";
    /// <summary>
    /// A short marker string beginning with an ASCII period, followed by the character for
    /// "normal". It is used as a type tag next to the bracketed 【法术】 and 【物理】 labels.
    /// </summary>
    public string general_skillNormal = ".普";
    public string general_skillFashu = "【法术】";
    public string general_skillWuli = "【物理】";
    public string general_skillWeizhi = "【未知】";
    /// <summary>
    /// After formatting, for example "[进阶+3解锁]", the bracket text is not a recognised colour or
    /// style code. It therefore shows with its brackets under NGUI-style parsing as well.
    /// </summary>
    public string general_skill_unlock = "[进阶+{0}解锁]";
	
    //神将简介(普通)
    public string generalNormalInfo_composeInfo = "集齐<font name = 'Arial' size = '22'>{0}</font>个元神即可召唤";
    /// <summary>
    /// The count slot sits inside an Arial font tag of size 22, so the number renders in a
    /// different face from the surrounding text. The attributes are written with spaces around "=".
    /// </summary>
    public string fallInfo_composeInfo = "集齐<font name = 'Arial' size = '22'>{0}</font>个碎片即可获得";
        
    //神将升级界面
    public string geneLabel_upgrade = "升 级";
    /// <summary>
    /// The 5 is part of the caption, not a slot.
    /// </summary>
    public string geneLabel_upgradeMuti = "升级5次";  
    /// <summary>
    /// The newline splits the caption into two lines.
    /// </summary>
    public string geneLabel_autoAdd= "自动\n添加";
    public string geneLabel_needExp="经验：";
    public string geneLabel_needCoin="消耗:";
    public string geneLabel_life="生命";
    public string geneLabel_phyDef="物防";
    public string geneLabel_attack="攻击";
    public string geneLabel_magicDef="法防";
    public string geneLabel_helpSkill="援护技";
    public string geneLabel_maxTip="神将等级已达上限";
    /// <summary>
    /// A confirmation prompt with no slot. It does not name which general is about to be consumed.
    /// </summary>
    public string general_reforceSwallowHint = "当前有高级神将即将被吞噬，是否确定要升级？";
    public string general_maxLevelTips = "神将等级不能超过主将哦";
    public string general_chooseLimit = "一次只能选{0}个神将！";
    public string general_noOneHero = "已无低资质神将卡，可选择手动添加";
    public string general_reforceIntroduceTittle = "神将升级介绍";
    /// <summary>
    /// The \n\n pairs put a blank line between points. The numbering "1." to "4." is typed into the
    /// text and is not generated.
    /// </summary>
    public string general_reforceIntroduceContent = "1.主角等级提升通过战斗获取主角经验；其他神将需要通过神将升级提升神将等级。\n\n2.神将升级可以为主角提供属性加成。\n\n3.神将升级有【卡牌】和【将魂】两种途径。\n\n4.不论【卡牌】升级或【将魂】升级均需要消耗一定的银币。";
    public string general_reforceCoinDeficiency = "银币不足，无法完成升级操作";
    public string general_reforceSoulDeficiency = "将魂数目不足";
    public string general_reforceSucc = "升级成功！";
    public string general_reforceUp = "提升";
    public string general_reforceLevel = "级";
    public string general_reforceNexeLevel = "升级下级需要";
    public string general_reforceNowHave = "现有";

    //升级吞噬界面
    public string selectGeneralExp_eatTips = "点击选择要吞噬的神将";

	//神将进阶界面
    public string general_advenceResult = "进阶 <gradient topColor='#eafe51' bottomColor='#7fc629'>等级+{0}</gradient>";
	/// <summary>
	/// The leading tab and the extra spacing before "=" only affect layout of the source.
	/// </summary>
	public string general_advenceLabelMaxLevel 	= "神将进阶等级已达上限";
    public string general_advenceLimit = "该神将不能进阶";
	public string general_advenceDeficit = "进阶资源不足";
    /// <summary>
    /// One slot for the required level, inside full-width parentheses. For example, 40 gives
    /// "（Lv.40可进阶）".
    /// </summary>
    public string general_advenceLevelLimit = "当前神将等级不足（Lv.{0}可进阶）";
    public string general_advenceIntroduceTittle = "神将进阶介绍";
    /// <summary>
    /// A three-point rule text using the same \n\n separation as the other introduce texts.
    /// </summary>
    public string general_advenceIntroduceContent = "1.进阶可以为神将提供大量的战斗属性提升\n\n2.进阶还可以解锁神将天赋\n\n3.不同品质的神将进阶需要消耗的材料不同，有神将卡、宝物、进阶丹等";
    #endregion
    #region 觉醒
    public string cardAwakeLabel_decompose = "分解";
    public string cardAwakeLabel_num = "数量";
    public string cardAwakeLabel_get = "获得";
    public string cardAwakeLabel_compose = "合成";
    public string cardAwakeLabel_bag = "觉醒背包";
    public string cardAwakeLabel_attribute = "觉醒属性";
    public string cardAwakeLabel_talent = "觉醒天赋";
    public string cardAwakeLabel_equip = "觉醒装备";
    public string cardAwakeLabel_awake = "觉醒";
    public string cardAwakeLabel_shop = "觉醒商店";
    public string cardAwakeLabel_bagTips = "分解觉醒装备可获得<img name='shenhun'></img>神魂";//道具名"神魂"icon
    public string cardAwakeLabel_equipDetail = "觉醒装备详情";
    public string cardAwakeLabel_equipBtn = "装备";
    public string cardAwakeLabel_goGive = "去获取";
    //规则
    public string cardAwake_roleTitle = "觉醒规则";
    /// <summary>
    /// The curly quotation marks around the character 真 are part of the text, and so are the \n\n
    /// separators between the five points.
    /// </summary>
    public string cardAwake_roleContent = "1.神将觉醒可为神将提供大量属性，并且解锁觉醒天赋。\n\n2.神将可通过消耗觉醒石及其他道具进行觉醒，每名神将可觉醒数次。\n\n3.首次觉醒后，神将由普通神将变为觉醒神将，并名称中有“真”字前缀出现。\n\n4.觉醒后的神将获得6个觉醒装备专用的觉醒装备栏，装备觉醒装备可提升神将特定的属性，觉醒装备被穿戴至神将身上后不可再脱下。\n\n5.当觉醒神将的觉醒装备佩戴齐全时，神将可消耗所有觉醒装备进行再次觉醒。";
    public string cardAwake_levelLimit = "神将升至{0}级后可继续觉醒";
    /// <summary>
    /// Two numbers in Arial font: {0} before 阶 and {1} before 级. For example, (2, 5) reads
    /// "当前觉醒等级2阶5级".
    /// </summary>
    public string cardAwake_level = "当前觉醒等级<font name='Arial'>{0}</font>阶<font name='Arial'>{1}</font>级";
    public string cardAwake_advenceResult = "觉醒<gradient topColor='#eafe51' bottomColor='#7fc629'>等级{0}阶{1}级</gradient>";
    public string cardAwake_awakeLevel_unlock = "[觉醒{0}阶解锁]";
    /// <summary>
    /// One slot at the end for the new awake level.
    /// </summary>
    public string cardAwake_levelUpgradeSucc = "觉醒升级成功！觉醒等级{0}";
	public string cardAwake_charAdvance = "阶";
	public string cardAwake_charLevel = "级";
    public string cardAwake_awakeEquip = "觉醒装备";
    public string cardAwake_detail = "详情";
    public string cardAwake_awakeEquipDetail = "觉醒装备详情";
    /// <summary>
    /// Reads "神魂 +" followed by the amount. For example, 30 gives "神魂 +30".
    /// </summary>
    public string cardAwake_decompose = "神魂 +{0}";
    /// <summary>
    /// The leading spaces and the \n are part of the value. They set where the first line starts
    /// relative to the second in a multi-line label.
    /// </summary>
    public string cardAwake_composeSuc = "  合成成功！\n获得 {0}";
    public string cardAwake_talentUnlock = "觉醒天赋解锁 <font size='24'>{0}</font>";
    public string cardAwake_unlock = "神将觉醒后可开启觉醒装备位";
    /// <summary>
    /// Repeats the text of cardAwake_levelLimit with a prefix added. The two are separate fields.
    /// </summary>
    public string cardAwake_levelLimit2 = "被等级限制：神将升至{0}级后可继续觉醒";

    #endregion
    #region 阵容
    public string formation_formationName = "布阵";
	public string formation_partner	="伙伴";
	public string formation_formationBtNames="布阵";
    public string formation_magicWeaponNum = "法宝";
    public string formation_formationNum = "上阵人数";
    /// <summary>
    /// The count slot goes between 上阵人数 and 人. For example, 5 gives "上阵人数5人".
    /// </summary>
    public string formation_formationNumItem = "上阵人数{0}人";
    public string partner_numDesc = "阵上神将激活{0}个羁绊";
	public string partner_rule_Title="规则说明";
	/// <summary>
	/// Rule text with three numbered points separated by blank lines.
	/// </summary>
	public string partner_rule_Desc="1.使用专属小伙伴，可和上阵神将搭配激活羁绊。\n\n2.安置在小伙伴位置上的神将，按照其所在位置的序号，可在战斗时按顺序入场释放1次援护技能。\n\n3.进阶可提升神将的援护技能效果。";
	public string formation_generalNum="上阵神将数";
	/// <summary>
	/// Three slots. {0} is placed after a literal '#' in the colour attribute, so the argument has
	/// to be bare hex digits. "ffcc00" gives color='#ffcc00', while "#ffcc00" would produce
	/// '##ffcc00'. {1} is the coloured name and {2} the bond name inside 【】.
	/// </summary>
	public string general_fetter_open="<font color='#{0}'>{1}</font>的<font color='#ffffff'><gradient topColor='#fffbc9' bottomColor='#f2bf76'>【{2}】</gradient></font>羁绊已开启";
    /// <summary>
    /// Uses the same '#{0}' colour scheme as general_fetter_open. Here the text after the name is
    /// fixed at '#bb9a9a'.
    /// </summary>
    public string general_fetter_close = "<font color='#{0}'>{1}</font><font color='#bb9a9a'>的【{2}】羁绊已失效</font>";

    //选择神将界面

    public string selectGeneral_selectGeneralTitle = "点击选择神将上阵";

    #endregion
    #region 副本界面
    /// <summary>
    /// Short fragments such as 后开启 and 级后开启 have no slot. Any number or stage name has to be joined
    /// in front of them outside the string.
    /// </summary>
    public string pveScene_noOpen = "未开启";
    public string pveScene_pass = "通关";
    public string pveScene_willOpen = "后开启";
    public string pveScene_reach = "达到";
    public string pveScene_levelWillOpen = "级后开启";
    public string pveScene_passThis = "已通关!太棒了";
    public string pveScene_opened = "已开启";
    public string pveStation_successGetReward = "成功获得宝箱奖励";
    public string pveSelection_dayNum = "今日挑战次数";
    public string pveSelection_needPay = "消耗:";
    public string pveSelection_catchReward = "抓怪掉落";
    public string pveSelection_rewardItem = "概率掉落";
    public string pveSelection_nofallItemTip = "暂无物品掉落";
    /// <summary>
    /// The \n breaks "recommended power" into two lines.
    /// </summary>
    public string pveSelection_needPower = "推荐\n战力";
    public string pveSelection_fightTip = "消灭全部部队可获得一颗星";
    public string pveSelection_fight = "战斗";
    public string pveSelection_fightSigle = "战";
    public string pevSelection_selectStation = "当前章";
    public string pevSelection_nextStation = "下一章";
    public string pveSelection_geneBagIsFullCannotFight = "神将背包已满！不能挑战";
    public string pveSelection_levelCauseCannotFight = "由于等级原因未解锁！不能挑战";
    public string pveSelection_enargyLack = "体力不足！";
    /// <summary>
    /// pveSelection_confirmPay and pveSelection_buyEnargyDes read as two halves of one question
    /// with a price placed between them. The [b]…[/b] pair is NGUI bold markup, and the 99 is
    /// literal.
    /// </summary>
    public string pveSelection_confirmPay = "确定花费";
    public string pveSelection_buyEnargyDes = "金币,购买[b]99体力[/b]吗？";
    public string pveSelection_fightNumLack = "挑战次数不足！";
    /// <summary>
    /// With pveSelection_resetFightNum, this is the middle and tail of a sentence that, like
    /// pveSelection_confirmPay, leaves the amount to be joined from outside.
    /// </summary>
    public string pveSelection_moneyReset = "金币，重置";
    public string pveSelection_resetFightNum = "挑战次数吗？";
    public string pveSelection_fightNumError = "挑战次数错误！";
    public string pveSelection_coolTime = "冷却时间未到！";
    public string pveSelection_resetMultNum = "重置连战？";
    /// <summary>
    /// The 10-gold cost is literal text.
    /// </summary>
    public string pveSelection_resetMultNumDes = "是否花费10金币重置连战？";
    /// <summary>
    /// Two slots, the cost and the name of what is cooling down.
    /// </summary>
    public string pveSelection_clearCDDes = "确定花费{0}，结束{1}冷却时间吗？";
    public string pveSelection_vipNoCdDes = "(Vip3没有连战冷却时间)";
    public string pveSelection_fightNum = "战{0}次";
    /// <summary>
    /// The difficulty word is wrapped in a size-22 font tag. These two strings differ only in that
    /// word.
    /// </summary>
    public string pveSelection_simpleLockTips = "打败<font  size='22'>简单</font>开启";
    public string pveSelection_normalLockTips = "打败<font  size='22'>普通</font>开启";
    #endregion
    #region 宝箱收集界面
    public string pveRewardBox_Title = "宝箱奖励";
    /// <summary>
    /// One slot in front of ",可获得". The comma here is ASCII, while most sentences in this class use
    /// full-width punctuation.
    /// </summary>
    public string pveRewardBox_Need = "达到{0},可获得";
    public string pveRewardBox_get = "领取";
    public string pveRewardBox_known = "知道了";
    public string pveRewardBox_geneBagIsFull = "神将背包已满！不能领取奖励";
    public string pveRewardBox_needStar = "星星不足！";
    public string pveRewardBox_canotGet = "不能领取相应奖励！";
    public string pveRewardBox_hasGet = "已经领取过星星奖励宝箱！";
    public string pveRewardBox_congraAchieve = "恭喜获得奖励";
    #endregion
    #region 副本排行
    /// <summary>
    /// Rank labels with no slots. The rank number is shown apart from the text.
    /// </summary>
    public string pveRank_rankInfo = "你在副本中排名";
    public string pveRank_norank = "未上榜";
    public string pveRank_rankprogress = "副本进度";
    #endregion
    #region 操作提示
    public string operation_title = "操作提示";
    #endregion

    #region 确认提示
    /// <summary>
    /// Dialog captions. The spaced two-character button texts follow the same pattern as elsewhere.
    /// </summary>
    public string confirmBox_title = "确认提示";

    public string confirmBox_cancle = "取 消";
    public string confirmBox_confirm = "确 定";

    public string comfirmBox_compound = "合 成";
    public string confirmBox_activate="激 活";

    public string confirmBox_exchange = "兑 换";
    public string confirmBox_challenge = "挑 战";
    public string confirmBox_TargetInfo = "对方阵容";
    public string confirmBox_DamageInfo = "伤害统计";
    public string confirmBox_SendInfo = "发送战报";
	public string comfirmBox_unload = "卸 下";
	public string comfirmBox_replace = "更 换";
    public string confirmBox_equip = "装 备";
    public string confirmBox_reforce = "强 化";
    public string confirmBox_quit = "退 出";
    public string confirmBox_challengeOnce = "再次挑战";
    #endregion
    #region pve多次战斗结果
    public string pveMultResult_multFightReward = "获得战利品";
    /// <summary>
    /// The count sits inside an Arial size-22 font tag between "连战" and "次".
    /// </summary>
    public string pveMultResult_multFightCount = "连战 <font name='Arial' size='22'>{0}</font> 次";
    public string pveMultResult_lookInfo = "查看详情";
    public string pveMultResult_lookAllInfo = "查看总结";
    /// <summary>
    /// One slot for the run number. For example, 2 gives "第 2 次".
    /// </summary>
    public string pveMultResult_multFightTheCount = "第 {0} 次";
    #endregion
    #region 装备的强化
    //装备洗炼
    //上部分
    public string equip_ItemWash = "道具洗炼";
	/// <summary>
	/// Three wash modes, matched to 道具, 银币 and 金币.
	/// </summary>
	public string equip_MoneyWash = "银币洗炼";
	public string equip_DiamondWash = "金币洗炼";

    public string equip_NowHaveCount = "现有";

    //下部分
	//洗练类型

    public string equip_WashOnce = "洗1次";
    /// <summary>
    /// Fixed captions for 5 and 10 washes sit next to the general equip_WashCount and its slot. The
    /// spaced versions equip_reforceWash*Label are separate fields again.
    /// </summary>
    public string equip_WashFive = "洗5次";
    public string equip_WashTen = "洗10次";

    /// <summary>
    /// The general wash caption. For example, 3 gives "洗3次".
    /// </summary>
    public string equip_WashCount = "洗{0}次";
	public string equip_Replace = "替换";
    public string equip_Quality = "品级";
    public string equip_maxWashValue = "最大{0}";//maxname + maxWashValue

    public string equip_equipCount = "装备{0}件";
    public string equip_ReforceLimitLabel = "强化等级已达上限";
    /// <summary>
    /// Both limit messages are fixed text with no level slot.
    /// </summary>
    public string equip_equipReachLimit = "当前装备等级已达主角等级上限";

    //装备背包
    public string equip_tipsLabel = "暂无装备";
    /// <summary>
    /// Empty-state message for the equipment bag, paired with the equip_tipsLabel title.
    /// </summary>
    public string equip_descLabel = "当前还没有装备，快去战斗中获得吧！";
    public string equip_haveEquip = "已装备";
    public string equip_noEquip = "未装备";
    public string equip_levelMaxStr = "等级上限";
    public string equip_taozhuangLabel = "七绝套装";
    public string equip_washBtnLabel = "洗 炼";
    public string equip_emptyLabel = "当前还没有装备碎片，快去战斗中获得吧！";
    public string equip_chipNumStr = "碎片数量";

    /// <summary>
    /// One slot in front of "可出售".
    /// </summary>
    public string equip_noCanSale = "当前无{0}可出售";
    public string equip_equipStr = "装备";
    public string equip_equipChipStr = "装备碎片";
    public string equip_bagFull = "装备背包已满";
    public string equip_composeFailure = "合成失败";
    //选择一个装备的界面
    public string equipSelect_tipLabel = "点击选择神将装备";
    //装备强化
    public string equip_everyLevel = "每级";
    /// <summary>
    /// The parentheses are full-width, and the text has no slot.
    /// </summary>
    public string equip_reachMaxLevel = "（已达上限）";
    public string equip_collect = "集齐{0}个碎片即可合成装备";
    public string equip_washMaxLevel = "所有洗炼属性已达上限";
    /// <summary>
    /// The success text writes the 1 literally between two gradient spans and ends with a space.
    /// The critical version just below puts a {0} where this one has the 1.
    /// </summary>
    public string equip_refourceSuccess = "强化成功！<gradient topColor='#edff52' bottomColor='#76c126'>提升</gradient>1<gradient topColor='#edff52' bottomColor='#76c126'>级</gradient> ";
	public string equip_refourceStrike = "强化暴击！<gradient topColor='#edff52' bottomColor='#76c126'>提升</gradient>{0}<gradient topColor='#edff52' bottomColor='#76c126'>级</gradient> ";
	public string equipFall_achieveWay="获得途径";
	public string equipFall_noInfo="该物品出处不明，有待探索！！";
	/// <summary>
	/// Describes smelting giving back upgrade silver. The value is plain text with no slot.
	/// </summary>
	public string euqip_reforceDescLabel="炼化后将返还强化所花费的银币";
	public string equip_reforceAutoReforce ="自动强化";
	public string equip_selectWashTypeLabel ="请选择洗炼方式";
    /// <summary>
    /// Spaced caption versions of the wash counts. The digits are literal.
    /// </summary>
    public string equip_reforceWashOneLabel = "洗 1 次";
    public string equip_reforceWashFiveLabel = "洗 5 次";
    public string equip_reforceWashTenLabel = "洗 10 次";
    #endregion

    #region 宝物的强化界面
    /// <summary>
    /// Both limit messages take the level in the "(Lv.{0})" slot.
    /// </summary>
    public string treasure_limitLevel = "宝物等级已达上限(Lv.{0})";
    public string treasure_canUpgradeLevel = "宝物将要升到的等级已达上限(Lv.{0})";
    public string treasure_haveAdd = "当前吞噬物品已填满";
    public string treasure_haveNoTreasure = "没有可以吞噬的宝物";
    public string treasure_reforceSuccess = "强化成功！";
    public string treasure_addStr = "提升";
    public string treasure_levelStr = "级";
    public string treasure_RefineEssenceFew = "宝物精华不足";
    /// <summary>
    /// A confirmation with no slot, the treasure counterpart of general_reforceSwallowHint.
    /// </summary>
    public string treasure_reforceSwallowHint = "当前有高级宝物将被吞噬，是否确定要强化?";
    #endregion

    #region 宝物背包
    public string treasure_tipsLabel = "暂无宝物";
    public string treasure_descLabel = "当前还没有宝物，快去夺宝中抢夺吧！";
    public string treasure_refine = "精炼";
    public string treasure_checkBtnLabel = "查看羁绊";
    public string treasure_refineBtnLabel = "精 炼";
    public string treasure_treasureStr = "宝物";
    /// <summary>
    /// One slot in front of 不足, so any item name can be passed.
    /// </summary>
    public string treasure_RefineTreasureFew = "{0}不足";
    public string treasureOpe_autoAddBtnLabel = "自动添加";
    public string treasure_noCanRefine = "该宝物不能精炼";

    public string treasure_refineSure = "精炼确认";
    /// <summary>
    /// A confirmation question with no slot.
    /// </summary>
    public string treasure_refineSureOrNot = "此宝物未装备在神将身上，确定要精炼吗？";

    public string treasure_fetterTittle = "宝物羁绊";
    #endregion
    #region 吞噬宝物界面
    public string treasureExp_tittleLabel = "点击选择要吞噬的宝物";
    public string treasureExp_noTreasureLabel = "没有可吞噬的宝物";
    public string treasureExp_noTreasureDescLabel = "获得更多宝物，快去夺宝中抢夺吧！";
    #endregion

    #region 更换宝物界面
    public string treasureSelect_tipLabel = "点击选择要穿的宝物";
    #endregion


    #region 宝物的精炼界面
    public string treasure_refineLevel = "精炼等级";
    public string treasure_RefinelimitLabel = "精炼等级已达上限";
    public string treasure_locakAttrLockLabel = "解锁";
    #endregion
    #region 出售界面
    /// <summary>
    /// Three sale result lines, each with a count and a gain slot. For example, equipment chips
    /// with (4, "200银币") read "已出售4堆装备碎片，获得200银币".
    /// </summary>
    public string saleEquipBag_saleResultTip = "已出售{0}个装备，获得{1}";
    public string saleTreasureBag_saleResultTip = "已出售{0}个宝物，获得{1}";
    public string saleEquipChipBag_saleResultTip = "已出售{0}堆装备碎片，获得{1}";

    /// <summary>
    /// Confirmation texts and labels for the sale panel. The label texts end in a colon meant to be
    /// followed by a value.
    /// </summary>
    public string saleBag_comfirmSaleStr = "确定出售?";
    public string saleBag_comfirmBtnLabel = "确定出售";
    public string saleBag_SelectLabel = "已选数量:";
    public string saleBag_getLabel = "获得:";
    public string saleBag_clickSelect = "点击选择要出售的";
    public string saleBag_clickSelectChip = "点击选择要出售的装备碎片";
    public string saleBag_individual = "个";//单位个
    /// <summary>
    /// Two slots each, describing what is sold and what is gained. They differ only in the item
    /// noun.
    /// </summary>
    public string saleBag_descEquip = "确定出售{0}装备，获得{1}";
    public string saleBag_descTreasure = "确定出售{0}宝物，获得{1}";
    public string saleBag_descEquipChip = "确定出售{0}装备碎片，获得{1}";
    /// <summary>
    /// The units differ: 堆 (stacks) in onceSaleOver and 个 (pieces) in onceSaleMuch.
    /// </summary>
    public string saleBag_onceSaleOver = "一次最多出售{0}堆";
    public string saleBag_onceSaleMuch = "一次最多出售{0}个";
    #endregion
    #region 历炼
    public string activityPve_StaticDesc = "挑战即可获得";
    public string activityPve_MoneyStaticDesc = "摇钱即可获得";

    /// <summary>
    /// A long rule text. Counts, weekdays and hours in it are prose, and nothing in this class ties
    /// them to the values the game uses. It includes a full-width "４．" style numbering mark before
    /// point 4.
    /// </summary>
    public string acitvityPve_Rule_Desc = "1.历炼之地中有三种副本，进入不同的副本可获得不同的奖励内容。\n\n2.经验宝物副本每天都会开放，每天有2次挑战次数，挑战次数用完后可以使用金币购买。副本挑战成功可以获得经验古书和经验宝石。经验古书和经验宝石可用于宝物强化。\n\n3.人参果副本每周二、四、六、日的10点到24点开放，每天有2次挑战次数，挑战次数用完后可以使用金币购买。人参果副本挑战成功后可以获得人参果，人参果可用于神将升级，提升神将经验。\n\n4．摇钱树每天都会开放，每天有2次伐木次数，伐木次数用完后可以使用道具“伐木令”增加伐木次数，也可以花金币购买。每次伐木根据玩家的等级获得固定的银币数。";
    public string acitvityPve_Rule_Title = "历炼之地";

    public string activityPve_PveCount = "挑战次数已经用完！";
    public string activityPve_HavePveCount = "还有剩余挑战次数不可购买";

    public string activityPve_NoMoney = "金币不足";
	/// <summary>
	/// Four slots. {0} is the cost next to a cash icon img, and the line after \n shows Vip{1} and
	/// {2}/{3}. For example, (20, 3, 1, 5) ends with "(你是Vip3, 今日可购买1/5次)".
	/// </summary>
	public string activityPve_CoustMoneyGetCount = "确定花费<img name='cash'></img>{0}，购买1次挑战次数吗？\n(你是Vip{1}, 今日可购买{2}/{3}次)";
    /// <summary>
    /// Same layout and slots as activityPve_CoustMoneyGetCount, with only the noun changed to 摇钱次数.
    /// </summary>
    public string activityPve_CoustMoneyGetCount_moneyTree = "确定花费<img name='cash'></img>{0}，购买1次摇钱次数吗？\n(你是Vip{1}, 今日可购买{2}/{3}次)";
    
    public string activityPve_PveCountNotEnough = "今日所有挑战次数都已用完，明天再来吧";
    public string activityPve_PveCountNotEnough_VIP = "今日购买次数已用完，提升VIP等级可增加购买次数";
    /// <summary>
    /// {1} is used inside the colour attribute '#{1}' and {0} is the shown count. The argument
    /// order is therefore the reverse of their reading order, and {1} has to be bare hex digits.
    /// </summary>
    public string activityPve_PveDescInfo = "可用 <font name='FZDHTJW' size='20' color='#aeff00'><effect style='shadow' color='#251a10' x='1' y='1'>伐木令</effect></font> 挑战（现有<font name='Arial' size='20' color='#{1}'> {0} </font>）";

    public string MoneyTreeInfoTitle = "摇钱树奖励";
    public string MoneyTreeInfoDesc = "达到对应等级时，每次摇钱可获得对应银币";
    public string MoneyTreeInfoKillNum = "等级";
    public string MoneyTreeInfoMoney = "每次摇钱获得银币";
    public string MOneyTreeInfo_noTime = "摇钱次数不足！";

    public string activityPve_begainPlay = "点击开始挑战";
    /// <summary>
    /// The slot sits inside nested font, effect and gradient tags. For example, 2 renders as
    /// "今日剩余次数2次" with those styles.
    /// </summary>
    public string activityPve_Tody_Count = "<font name='FZDHTJW' size='20' color='#ffffff'><effect style='outline' color='773f0b' x='2' y='2'><gradient topColor='#fffce1' bottomColor='#eabc85'>今日剩余次数{0}次</gradient></effect></font>";
    /// <summary>
    /// A font element is nested inside another. The inner Arial font styles only the level number
    /// {0}.
    /// </summary>
    public string activityPve_Player_Lv = "<font name='FZY3JW' size='20' color='#d53a3a'><effect style='shadow' color='#251A10' x='1' y='1'>主角Lv.<font name='Arial' size='20' color='#d53a3a' >{0}</font>开启</effect></font>";
    #endregion
    #region 活动
	/// <summary>
	/// Activity type names. Most field names spell the Chinese in Latin letters, while the text
	/// holds the display form.
	/// </summary>
	public string activityType_pantaoshengyan = "蟠桃盛宴";
    public string activityType_dengjilibao = "等级礼包";
    public string activityType_xianshihuodong = "限时活动";
    public string activityType_xianshishangdian = "限时商店";
    public string activityType_chengzhangjihua = "成长计划";
    public string activityType_jikajiangli = "月卡";
    public string activityType_xianshishenjiang = "限时神将";
    public string activityType_dengluhuodong = "登录奖励";
    public string activityType_chongzhihuodong = "充值回馈";
    public string activityType_chongzhisongli = "充值送礼";
    public string activityType_xiaofeihuodong = "消费奖励";
    public string activityType_renwufuli = "任务奖励";
    public string activityType_allPeopleRewards = "全民福利";

	public string activityType_fansCrops="粉丝团";
	public string activityFans_leftUrl="https://www.facebook.com/examplefanpage";
	public string activityFans_leftBtnText="前往粉丝团";
	public string activityFans_rightUrl="http://forum.gamer.com.tw/A.php?bsn=29321";
	public string activityFans_rightBtnText="前往哈啦板";

    /// <summary>
    /// Single-slot progress conditions. For example, activityRewards_TotalPay with 500 reads
    /// "累计充值500金币".
    /// </summary>
    public string activityRewards_TotalPay = "累计充值{0}金币";
    public string activityRewards_TotalConsume = "累计消费{0}金币";
    public string activityRewards_TotalLogin = "累计登录{0}天";
    public string activityRewards_OncePay = "单笔充值{0}金币";
    /// <summary>
    /// Two slots, a count and a star level. For example, (3, 5) gives "获得3件5星级以上装备".
    /// </summary>
    public string activityRewards_EquipStar = "获得{0}件{1}星级以上装备";
    public string activityRewards_ArenaRank = "竞技场历史最高排名达到{0}名";
    public string activityRewards_ComposeTreasure = "合成{0}个{1}品质以上的宝物";
    public string activityRewards_PveUseCatchMagicWeapon = "普通副本使用抓怪法宝{0}次";
    public string activityRewards_FightSpiritStar = "获得{0}个{1}星级以上斗魂";
    public string activityRewards_MysticRefresh = "执行神秘商店刷新{0}次";
    public string activityRewards_MysticBuy = "执行神秘商店购买{0}次";
    public string activityRewards_FinishPve = "累计胜利完成普通副本{0}次";
    public string activityRewards_FinishMagicWeaponDuplicate = "累计胜利完成法宝副本{0}次";
    public string activityRewards_WelfareTask = "福利任务";

    public string activityLimitShop_ruleTitle = "限时商店介绍";
    /// <summary>
    /// A three-point rule text. The numbers it mentions are prose.
    /// </summary>
    public string activityLimitShop_ruleDesc = "1.在限时半价商店活动开放时，每次可使用金币购买整组的商品。\n\n2.每组商品有限购次数，购买达到上限次数后商品售磬无法继续购买。\n\n3.活动结束后限时半价商店关闭，无法购买此商店内的物品。";
    public string activityLimitShop_goodsName = "折扣商品";//限时商店static 
    /// <summary>
    /// {0}/{1} in Arial after a coloured "可购买". For example, (1, 3) gives 1/3.
    /// </summary>
    public string activityLimitShop_buyTimes = "<font color='#a49660'>可购买</font><font name='Arial' >{0}/{1}</font>次";
    /// <summary>
    /// Three slots in reading order, a cost pair and then the goods name.
    /// </summary>
    public string activityLimitShop_confirm = "确定要消耗{0}{1}，购买{2}吗？";
    public string activityLimitShop_vipLevelLimitDesc = "当前VIP等级不足，请提升VIP等级后购买";
    #endregion
    #region 法宝
    public string magicWeaponList_LowLevel = "等级不足";
    /// <summary>
    /// Identical text to lobby_main_needleveltips, stored as a separate field.
    /// </summary>
    public string magicWeaponList_LownLevelPrompt = "<font name='UI/Font/FZDHTJW' size='22' color='#ea8d1a'>{0}</font> 开启需要主角等级：<font size='24'><b>{1}级</b></font>";
    public string magicWeaponList_known = "知道了";
    public string magicWeaponList_mwToMount = "选择要给主将穿上的法宝";
    public string magicWeaponList_magicCount = "法宝数量";

    /// <summary>
    /// {0} is bare hex for the '#{0}' colour, {1} is the name before "碎片", and {2} is the count in
    /// Arial. &lt;br&gt;&lt;/br&gt; is this markup's line break, used instead of a \n escape.
    /// </summary>
    public string magicWeaponReforce_WCCountDificiency = "<font size='22'>您的<font name='UI/Font/FZDHTJW' size='22' color='#{0}'>{1}碎片</font>数量不足<br></br>是否消耗<font name='Arial' size='22' color='#aeff00'>{2}</font><font color='#aeff00' >个</font><font name='UI/Font/FZDHTJW' size='24' color='#a5c442'><effect style='shadow' color='#251a10' x='1' y='1'>万能碎片</effect></font>进行强化?</font>";
    public string magicWeaponReforceItem_ReachLimit = "强化等级已达上限";
    /// <summary>
    /// Fully static rich text. The rise of 1 level is written in, and the fonts are named without a
    /// "UI/Font/" path, unlike many other strings here.
    /// </summary>
    public string magicWeaponReforceItem_LevelUpPrompt = "<font name='FZDHTJW' size='30' color='#ffffff'><gradient topColor='#FDF955' bottomColor='#FF7834'><effect style='outline' color='#000000' x='1' y='1'>强化成功！</effect></gradient></font><font name='HKYT' size='30' color='#ffffff'><gradient topColor='#eafe51' bottomColor='#7fc629'><effect style='outline' color='#000000' x='1' y='1'>提升</effect></gradient></font><font name='HKYT' size='30' color='#ffffff'><gradient  topColor='#FDF955' bottomColor='#FF7834'><effect style='outline' color='#000000' x='1' y='1'>1</effect></gradient></font><font name='HKYT' size='30' color='#ffffff'><gradient topColor='#eafe51' bottomColor='#7fc629'><effect style='outline' color='#000000' x='1' y='1'>级</effect></gradient></font>";

    public string magicWeaponInfo_SkillNeedMagic = "点";
    /// <summary>
    /// The count slot is bold and in Arial font.
    /// </summary>
    public string magicWeaponInfo_SkillTransferCount = "累计释放<font name='Arial' size='22' ><b>{0}</b></font>次相同技能";
    public string magicWeaponInfo_SkillCd = "秒";

    /// <summary>
    /// The level slot follows a lowercase "lv." inside full-width parentheses.
    /// </summary>
    public string magicWeaponInfo_WeaponLimit = "当前法宝等级已达主角等级上限（主角等级为lv.{0}后可强化）";

    public string magicWeaponInfoRule_Title = "法宝强化规则";
    /// <summary>
    /// A rule text whose "every 10 levels, +1" ratio is prose only.
    /// </summary>
    public string magicWeaponInfoRule_Desc = "1.法宝强化可以提升法宝属性和法宝技能效果。\n\n2.法宝强化消耗银币和法宝碎片，其中法宝碎片可以用万能碎片代替。\n\n3.法宝最大强化等级受玩家等级限制，玩家每升10级，法宝强化等级上升1级。";

    #region 法宝副本
    public string magicWeaponCarbonRule_Title = "法宝副本规则";
    /// <summary>
    /// A long rule text with \n\n between numbered points and single \n lines for the list of
    /// refund amounts at the end. All its counts and times are literal text.
    /// </summary>
    public string magicWeaponCarbonRule_Desc = "1.法宝副本每日00:00重置为10次，并且分别在12:00和18:00各增加5次。\n\n2.每次挑战法宝副本都有几率获得法宝碎片，越靠后的关卡获得法宝碎片的概率越高。\n\n3.每日0点排行榜排名最高的玩家，可以成为法宝副本的隐藏BOSS。\n\n4.玩家每日可以挑战每个法宝的隐藏Boss一次，有很高的概率获得法宝碎片。\n\n5.集齐法宝碎片后，可以在法宝副本中执行合成法宝的操作。\n\n6.每次通关法宝副本，或进行关卡战斗后，都有一定概率乱入隐藏法宝副本。\n\n7.可以通过付费开启全服收益增加的效果。\n\n8.法宝操作炼化时，会依照法宝品质不同，返还不同数量的法宝万能碎片。\n返回规则如下\n绿色法宝炼化后返还10个万能法宝碎片\n蓝色法宝炼化后返还20个万能法宝碎片\n紫色法宝炼化后返还50个万能法宝碎片\n橙色法宝炼化后返还80个万能法宝碎片";
    public string magicWC_ChallengeNumLabel = "今日挑战次数";
    public string magicWC_NowPicesLabel = "现有碎片";
    public string magicWC_MyHighestScore = "我的最高得分{0}";
    public string magicWC_WCCountDificiency = "法宝碎片不足";
	/// <summary>
	/// Eight slots, {0} to {7}, in order and none reused, so eight arguments are required. The
	/// literal parts carry no markup, so any styling or line breaks have to arrive through the
	/// arguments.
	/// </summary>
	public string magicWC_UseCommonChipStr = "{0}您的{1}碎片{2}数量不足{3}是否消耗{4}个{5}万能碎片{6}进行合成？{7}";
    public string magicWC_RemainChallengeNumLabel = "剩余挑战次数";
    public string magicWC_ReachGoalAchieveScorelabel = "达成以下目标即可获得额外加分哦~";
    public string magicWC_EveryTimeConsume = "每次挑战消耗{0}";
    public string magicWC_AllServerPriceLabel = "全服收益";
    public string magicWC_tipsLabel = "当前没有法宝";
    public string magicWC_descLabel = "快去法宝幻境中获得吧！";
    /// <summary>
    /// The "≥" is a Unicode character in the text. Only the threshold number is a slot.
    /// </summary>
    public string magicWC_userLevel = "玩家等级 ≥ {0}";
    public string magicWC_vipLevel = "VIP等级 ≥ {0}";
    public string magicWC_commomPVE = "普通PVE副本累积星星总数  ≥ {0}";
    public string magicWC_achieve = "获得过 {0}";
    public string magicWC_passed = "{0} 已通关";
    public string magicWC_fightSuccess = "战斗胜利";
    /// <summary>
    /// Win-condition lines, each with one numeric slot placed before or after a fixed comparison
    /// word.
    /// </summary>
    public string magicWC_FSDead = "战斗胜利后，死亡人数小于等于{0}";
    public string magicWC_FSAllHarm = "战斗胜利后，总伤害大于{0}";
    public string magicWC_FSTimeLess = "战斗胜利后，战斗总时间小于{0}秒";
    public string magicWC_FSTimeGreate = "战斗胜利后，战斗总时间大于{0}秒";
    public string magicWC_FSMeHarmGreate = "战斗胜利后，我方承受总伤害量大于{0}";
    public string magicWC_FSMeHarmLess = "战斗胜利后，我方承受总伤害量小于{0}";
    public string magicWC_FSMagicHarm = "战斗胜利后，造成的魔法伤害值大于{0}";
    public string magicWC_FSPhyHarm = "战斗胜利后，造成的物理伤害值大于{0}";
    public string magicWC_clickSeeTarget = "点击查看目标";
    /// <summary>
    /// The 14-character limit is stated in the text only.
    /// </summary>
    public string magicWC_clickEdit = "点击编辑签名（14个中文字）";
    public string magicWC_reforceCost = "法宝强化消耗同名法宝碎片";
    public string magicWC_magicCost = "法力消耗";
    public string magicWC_skillCD = "技能冷却";
    public string magicWC_changeCondition = "变身条件";
    public string magWC_magicWeaPice = "法宝幻境的碎片";
    public string magWC_havePassMagicWeapon = "已通关";
    public string magWC_havePassBoss = "通关Boss";
	/// <summary>
	/// {1} fills the colour attribute after '#', and {0} is the star count. The effect tag wraps
	/// the whole sentence.
	/// </summary>
	public string magWC_hadStarNum = "<font name='FZY3JW' size='18' color='#{1}'><effect style='shadow' color='#251a10' x='1' y='1'>>普通副本累积{0}颗星</effect></font>";
	public string magWC_havePasInfo_Tip1 = "开启了";
	public string magWC_havePasInfo_Tip2 = "副本时间延长";
    public string magWc_buyPlayCount = "购买挑战次数";
    public string magWc_palyCount_0 = "挑战次数已用完";
    /// <summary>
    /// Four slots: the cost after a cash img, and Vip{1} with {2}/{3} on the second line after
    /// &lt;br&gt;&lt;/br&gt;. The spaces before the parenthesised line are part of the text.
    /// </summary>
    public string magWc_messageTip_info = "确定要花费 <img name='cash'></img><font color='ffff00'><b>{0} </b></font>，购买<font color='ffff00'><b> 1次  </b></font>挑战次数吗？<br></br>       <font color='ffff00' size='18'>（你是Vip{1}, 今日可购买{2}/{3}次）</font>";
    public string magWc_addVip_BuyCount = "提升Vip等级可增加购买次数";
    public string magWc_tomorrowCome = "请明日再来";
    public string magWc_buyCount_0 = "可购买次数 已用完！";
    /// <summary>
    /// The NGUI [b]…[/b] pair makes the count bold, and {1} is appended at the very end with no
    /// separator.
    /// </summary>
    public string magWc_buyCount_haveCount = "可购买次数 已用完！你还有[b] {0}次 [/b]挑战次数。{1}";
    public string magWc_buyCount_haveCount_0 = "挑战次数 已用完，购买次数 也已用完！";
    public string magWc_compoundedMagicWeapon = "法宝已合成";
    public string magWc_playBossCount_0 = "Boss挑战次数 已用完！";
    /// <summary>
    /// A validation message for an empty signature input.
    /// </summary>
    public string magWc_notInputAny = "你没有输入任何文字!";
    public string magWc_inputSuccess = "签名修改成功";
    public string magWc_noTime = "到期关闭";
    public string magWc_haveClose = "副本已消失";
    public string magWc_playBossCount = "Boss挑战次数";
    public string magWc_noMoreAnyThing = "这家伙很低调，什么都没留下";
    /// <summary>
    /// The 【】 brackets are full-width characters that are part of the text.
    /// </summary>
    public string magWc_luanru_diaoluo = "【乱入】法宝幻境掉落";
    public string magWc_feifabao_diaoluo = "非法宝幻境掉落法宝";
    public string magWc_doubleTime = "碎片2倍掉落";
    public string magWc_rankTotalScole = "挑战总分";
    public string magWc_bufferFailure = "后失效";
    public string magWc_magClose = "未解锁";
    public string magWc_challengeScore = "挑战得分";
    public string magWc_task = "达成目标";
    public string magWc_ranking = "排行榜";
    public string magWc_myRankTotalScole = "我的挑战总分";
    /// <summary>
    /// Result text for a run that gave no loot.
    /// </summary>
    public string magWc_notAnyThing = "本次挑战没有获得战利品";
    #endregion
    #endregion

    #region 道具背包
    /// <summary>
    /// propBag_noProp ends with an ASCII comma, and propBag_getPropTip reads as the second half of
    /// the same sentence.
    /// </summary>
    public string propItemInfo_NumTextDesc = "现有";

    public string propItemBag_propNumLabel = "道具数量";
    public string propItemBag_itemNum = "数量";
    public string saleBtnLable = "出 售";
    public string propBag_noProp = "当前没有道具,";
    public string propBag_getPropTip = "在商店购买，或去战斗中获得吧!";
    #endregion

    #region 竞技场

    /// <summary>
    /// Empty-state text for the arena report list.
    /// </summary>
    public string arena_emptyReport = "当前无战报记录";
    public string arena_arenaTittleLabel = "竞技场";
    public string arena_honorShop = "竞技场兑换";
    public string arena_honorLabel = "声望";
    public string arena_desLabel = "后领取排行奖励";
    public string arena_everyChallengeLabel = "每次挑战消耗耐力";
    public string arena_confirmBox_confirm = "挑 战";
    /// <summary>
    /// Ends without a level. The number is joined on outside the string.
    /// </summary>
    public string area_openLevelDesc = "竞技场开启需要等级";

    public string arena_HighRankRT = "最高排名{0}，首次进入前{1}名，{2}奖励{3}{4}";//竞技场最高排名奖励
    public string arena_HighRankRtNoFirst = "最高排名{0}";//竞技场最高排名奖励以外

    public string areaShop_sellOut = "今天已经卖光了~";

    public string areaReport_RankDesc = "名";
    public string areaReport_WinDesc = "你胜利了";
    public string areaReport_LoserDesc = "你失败了";
    /// <summary>
    /// Two slots: a name in front of 挑战了你 and a trailing phrase before "！".
    /// </summary>
    public string areaReport_ResultDesc = "{0}挑战了你，{1}！";

    /// <summary>
    /// The \n splits the message into two lines.
    /// </summary>
    public string area_onlyOneTipLabel = "你是进入竞技场的全服第一人哇！\n稍等一下就会有小伙伴来了哦！";


    public string arena_ArenaIntroduceTittle = "竞技场介绍";
    /// <summary>
    /// A five-point rule text. The evening reward hour is written into the prose.
    /// </summary>
    public string arena_ArenaIntroduceContent = "1. 竞技场中可以挑战除自己以外的其他玩家。\n\n2. 每天晚上22点会根据竞技场排名进行发奖，排名越高的玩家获得的奖励越多。\n\n3. 每天会选出一些排名成为幸运排名，处于幸运排名上的玩家将会额外获得幸运排名的奖励！\n\n4. 获得的排名奖励会发到奖励中心。\n\n5. 在竞技场中获得的声望可以用来兑换稀有道具。";

    public string arena_SendInfoLable = "已发送";
    /// <summary>
    /// One slot, the new rank.
    /// </summary>
    public string arena_rankUp = "你的排名提升至{0}！";
    public string arena_theBestRecord = "首次进入前{0}名！";
    public string arena_doubleRewardLabel = "(2倍奖励)";

    public string arena_FailVictoryLose = "胜败乃兵家常事，千万别动怒";
    public string arena_FailPass = "通过以下途径提高实力，再来试试吧！";
    public string arena_FailChaoshen = "超 神";
    public string arena_RelyReplay = "重播";
    public string arena_theBestConLabel = "恭喜你～";
    public string arena_theBestRankLabel = "在竞技场排名达到新高";
    public string arena_theBestRewardCenterLabel = "奖励已发到奖励中心";
    public string arena_theBestRewardLabel = "特此奖励";
    /// <summary>
    /// A fixed label with no slot.
    /// </summary>
    public string arena_FixedLabel = "排名不变";

    #endregion

    #region 夺宝
    /// <summary>
    /// Tip and empty-state texts for the snatch report list. report_obtainTreasure takes the
    /// treasure name in its one slot.
    /// </summary>
    public string report_TitleTip = "点击回放战斗录像";
    public string report_EmptyTip = "当前无抢夺记录";
    public string report_obtainTreasure = "恭喜获得宝物{0}";

    /// <summary>
    /// Two slots next to each other for the cost. The protected hours are written into the text.
    /// </summary>
    public string treasureCarbonRefuse_confirm = "你正处于系统免战中（每天0-10点），是否还要消耗{0}{1}，开启一个免战？";

    public string treasureCarbonRule_Title = "夺宝规则";
    /// <summary>
    /// Each point here ends with a space before its \n\n, and the space is kept in the value.
    /// </summary>
    public string treasureCarbonbonRule_Desc = "1. 可以通过抢夺其他玩家来获得宝物碎片 \n\n2. 集齐宝物配方需要的所有宝物碎片可以合成完整宝物 \n\n3. 高品质的宝物需要拥有了宝物碎片，才会出现宝物的合成配方 \n\n4. 战斗胜利有一定几率获得宝物碎片 \n\n5. 每次夺宝会消耗2点耐力值。 \n\n6. 每天0点到10点，是系统免战时间，此时间段内所有玩家都不会被抢夺 \n\n7. 消耗20金币可以获得4小时免战时间，4小时后免战自动解除。 \n\n8. 玩家在免战期间抢夺其他玩家，会解除免战状态。";

    public string treasureCarbonReport_Desc1 = "夺走了";
    public string treasureCarbonReport_Desc2 = "抢夺失败!";

    public string treasureCarbon_freeTips = "免战提示";
    public string treasureCarbon_freeBattleTips = "免战期间进行挑战，免战状态会失效。是否继续挑战？";
    public string treasureCarbon_noAgainBattle = "无法再次抢夺";
    public string treasureCarbon_noSnatchChip = "没有抢到碎片!";
    public string treasureCarbon_composeFail = "合成失败，碎片不足";
    /// <summary>
    /// Two slots, a level and a VIP level. For example, (20, 2) reads "主角Lv.20 或 Vip2开启功能".
    /// </summary>
    public string treasureCarbon_openLevel = "主角Lv.{0} 或 Vip{1}开启功能";
    public string treasureCarbon_freeBattle4Hour = "获得免战4小时";
    public string treasureCarbon_itemLack = "免战牌 数量不足！";
    /// <summary>
    /// Same text as treasureCarbon_freeBattle4Hour. The 4 is literal in both.
    /// </summary>
    public string treasureCarbon_get4HourFree = "获得免战4小时";

    /// <summary>
    /// Two img icons and literal counts of 1 and 4. Only the cash amount {0} is a slot.
    /// </summary>
    public string treasureCarbon_useFreeItem = "可使用免战牌<img name='mianzhanpai'></img><font name='Arial' size='20' color='#e1e4b4'>1</font>个或<img name='cash'></img>{0}免战<font name='Arial' size='20' color='#e1e4b4'>4</font>小时";
    /// <summary>
    /// The colour attribute is written with a space before "=". The count slot sits in Arial inside
    /// the outer font.
    /// </summary>
    public string treasureCarbon_nowItemNum = "<font color ='#ffe4b4'>现有<img name='mianzhanpai'></img><font name='Arial' size='20' >{0}</font></font>";
    /// <summary>
    /// {0} is placed in color='{0}' with no '#', so the argument has to carry its own '#'. The 2
    /// variant below fixes the colour and moves the remaining time to {0}.
    /// </summary>
    public string treasureCarbon_freeStateTips = "你正处在<b>免战</b>中（免战剩余<font name='Arial' size='20' color='{0}'>{1}</font>），抢夺别人将结束免战状态，确定要抢夺吗？";
    public string treasureCarbon_freeOver = "你的<b>免战状态</b>已结束，要执行抢夺吗？";
    public string treasureCarbon_freeStateTips2 = "你正处在<b>免战</b>中（免战剩余<font name='Arial' size='20' color='#88d52c'>{0}</font>），抢夺别人将结束免战状态，确定要抢夺吗？";

    public string treasurePiece_titleLabel = "碎片详情";
    /// <summary>
    /// The count is in bold Arial. The empty size-22 font element contains no text.
    /// </summary>
    public string treasurePicec_collect = "集齐<font name='Arial' size='22' color='#ffe4b4'><b>{0}</b></font>种<font size='22' ></font>碎片即可合成宝物";
    public string treasurePicec_time_countDown = "免战剩余";
    public string treasurePicec_compose = "一键合成";
    public string treasurePicec_changePlayers = "换一组选手";
    public string treasurePicec_loot = "抢夺";            
    /// <summary>
    /// The count is a slot here, while the 10 in treasurePicec_loot_desc1 is literal.
    /// </summary>
    public string treasurePicec_loot_ten = "抢夺{0}次";
    public string treasurePicec_loot_desc1 = "抢夺10次时，成功抢夺一个碎片则抢夺终止";
    /// <summary>
    /// A stamina img followed by a literal bold 2. The 0–10 hour window is prose.
    /// </summary>
    public string treasurePicec_loot_desc2 = "(每次抢夺消耗<img name='staminaIcon'></img><font name='Arial' size='20' color='#aeff00'><b>2</b></font>，0-10点无法抢夺其他玩家)";
    public string treasurePicec_armistice = "免战";
    public string treasurePicec_armistice_desc = "免战期间将不会受其他玩家抢夺，同时若抢夺其他玩家将解除免战状态";
    public string treasurePicec_goToFightPice = "去抢夺";
    #endregion


    #region 超神
    public string famousLabel_resistanceMax = "人物耐力值上限";
    public string famousLabel_totalArrive = "神格等级总和达到";
    public string famousLabel_total = "神格等级总和";
    public string famousLabel_noHero = "当前种族暂无神将";
    /// <summary>
    /// The \n splits the caption over two lines.
    /// </summary>
    public string famous_oneKeyOffer = "一键\n献祭";
    public string famous_name = "超神阁";
    public string famous_btnShop = "商店购买";
    public string famous_btnBattle = "竞技兑换";
    public string famous_NoGoodsDesc = "当前没有祭品，可前往商店购买，或竞技场兑换";
    public string famous_LimitDesc = "当前神格等级已达上限";

    public string famousGeneral_ExpDesc_1 = "直接升级几率";
    public string famousGeneral_ExpDesc_2 = "(神格经验越高，献祭时直接升级的几率越大)";
    /// <summary>
    /// Putting famousGeneral_GiveQuestion_2 into the slot gives the full question "你确定要一键献祭祭品吗？".
    /// </summary>
    public string famousGeneral_GiveQuestion_1 = "你确定要{0}吗？";
    public string famousGeneral_GiveQuestion_2 = "一键献祭祭品";
    /// <summary>
    /// The per-use cap of 50 items is literal text.
    /// </summary>
    public string famousGeneral_GiveDesc = "一键献祭每次最多可以献祭50件祭品，神格等级达到上限即停止赠送";
    public string famoueGeneral_DicDesc = "当前种族暂无神将";
    public string famoueGeneral_upTipsDesc = "点击祭品进行献祭，提升神格经验";
    /// <summary>
    /// The slots appear in the order {0}, {2}, {1}, {3}. With arguments (120, 2, 1, "x") the text
    /// reads "共获得神格+120，神格提升1级，暴击2次 x", so the second argument fills the later crit count.
    /// </summary>
    public string famoueGeneral_upResultDesc = "共获得神格+{0}，神格提升{2}级，暴击{1}次 {3}";
    public string famoueGeneral_upMaxDesc = "献祭成功，神格提升{0}级，{1}神将神格已达上限";
    public string famoueGeneral_noOpen = "当前还没有获得4星或4星以上神将，无法进入超神阁";
    public string famoueGeneral_charUp = "提升";
    public string famoueGeneral_charLevel = "级";
    /// <summary>
    /// These four animation texts take 2, 4, 4 and 6 arguments in order. Each has to be filled with
    /// exactly the count its highest index requires.
    /// </summary>
    public string famoueGeneral_upAnimationDesc_1 = "献祭成功！神格{0}{1}";
    public string famoueGeneral_upAnimationDesc_2 = "献祭暴击！神格{0}{1}{2} {3}";
    public string famoueGeneral_upAnimationDesc_3 = "献祭成功！神格{0}{1}{2}{3}神将神格已达上限";
    public string famoueGeneral_upAnimationDesc_4 = "献祭成功，神格{0}{1}，神格{2}{3}{4} {5}";
    public string famoueGeneral_ruleTitleDesc = "超神阁介绍";
    /// <summary>
    /// A three-point rule text with no slots.
    /// </summary>
    public string famoueGeneral_ruleContentDesc = "1.玩家拥有过的神将就会出现在超神录中。\n\n2.通过给神将献祭，提升神将的神格等级，该神将就会获得相应的战斗属性。\n\n3.神格等级总和达到要求的数值会完成相应的成就，角色的耐力上限就会得到提升。";
    public string famoueGeneral_giftAdd = "神格+{0}";
    #endregion

    /// <summary>
    /// Names of the three trial modes and the result header for the money tree. None has a slot.
    /// </summary>
    public string PVE_ExpPanda = "人参果";
    public string PVE_ExpTreasure = "经验宝物";
    public string PVE_MoneyTree = "摇钱树";
    public string PVE_MoneyTree_achieveLabel = "本次摇钱树获得";

    public test tt = new test();

    #region 竞技场
    /// <summary>
    /// Two slots: a reveal time and the bonus. The comma after 揭晓 is ASCII.
    /// </summary>
    public string arw_RuleTips = "竞技场幸运排名每晚{0}揭晓,获得幸运排名的玩家将获得额外{1}奖励!";
    public string arw_LuckyTitleLast = "上轮幸运排名";

    public string arw_RankingNumLabel = "幸运名次";
    public string arw_rewardNumLabel = "奖励";
    public string arw_NameLabel = "获得者";
    public string arw_LuckyTitleThis = "本轮幸运排名";
    public string arw_yourRankLabel = "你在竞技场中排名";
    public string arw_sendRewardLabel = "发放排行榜奖励";
	/// <summary>
	/// One slot inside ASCII parentheses in front of 揭晓.
	/// </summary>
	public string arw_2200makeKnow = "({0}揭晓)";
    #endregion

    public string SnatchedChipLabel = "请抽取战斗奖励";
    public string SnatchedStrLabel = "抢到";
    public string SnatchedOnceStrLabel = "再抢一次";
    public string timesLabel = "第{0}次";
    public string chipStr = "碎片!";
    /// <summary>
    /// Three slots. For example, (10, 4, "碎片") reads "抢夺10次，第4次获得碎片连续抢夺终止".
    /// </summary>
    public string snatchResultLabel = "抢夺{0}次，第{1}次获得{2}连续抢夺终止";
    public string snatchResultLabelNo = "抢夺{0}次，未获得宝物碎片！连续抢夺终止";
    public string rewardStr = "恭喜获得奖励";
    public string PickCard_title = "抽牌获得";
    public string snatch_confirmBtnLabel = "领取战利品";

    #region 渡劫
    /// <summary>
    /// Stat labels for the trial screen. They duplicate words stored in the com_ labels.
    /// </summary>
    public string CaptainLabelStr = "魅力";
    public string ForceLabelStr = "武力";
    public string MagicLabelStr = "智力";
    public string StarLabel = "星级";

    public string CompleteTips = "恭喜您，所有劫难都已渡过！";//len : 25*40
    /// <summary>
    /// Two slots, a remaining count and what the protagonist gains.
    /// </summary>
    public string disaster_TipsLabel = "再渡过{0}个劫难，主角可以增加{1}";
    public string disaster_CurTipsLabel = "渡过当前劫难，主角可以增加{0}";
    public string disaster_NewCardStr = "一个星级"; //作为 disaster_TipsLabel 或者 disaster_CurTipsLabel 参数
    public string disaster_fatter = "新的羁绊";     //作为 disaster_TipsLabel 或者 disaster_CurTipsLabel 参数
    /// <summary>
    /// The special variants keep the count slot in the first one only. The second has no slot.
    /// </summary>
    public string disaster_TipsLabelSpecial = "再渡过{0}个劫难，主角将遇到特技劫难";
    public string disaster_CurTipsLabelSpecial = "渡过当前劫难，主角将遇到特技劫难";
    public string disaster_DisasterIntroduceTittle = "渡劫介绍";
    /// <summary>
    /// Unlike most rule texts, this one holds a {0} for the VIP level. Shown without formatting,
    /// the braces appear as literal text.
    /// </summary>
    public string disaster_DisasterIntroduceContent = "1.渡劫是专为主角设计的，可以通过消耗在副本中获得的副本星数来提升主角的属性。\n\n2.不同的劫难对应着不同的属性，玩家可以依次完成渡劫。达到VIP {0}后可进行一键渡劫，消耗当前可使用的所有星星渡过与之对应的所有劫难。\n\n3.随着渡劫的成功，主角的属性会越来越强，当渡劫达到一定个数后，还可以令主角变成5星紫卡，属性大幅度提升，形象也会随之发生改变!";
    public string disaster_OneKeyBtnLabel = "一键渡劫";
    /// <summary>
    /// One slot for the VIP level, padded by spaces.
    /// </summary>
    public string disaster_OneKeyVipLevel = "VIP {0} 可使用，快去提升vip等级吧";
    public string disaster_starNoFull = "副本星数不足";
    public string disaster_passBefore = "通过前面的劫难才能操作！";
    public string disaster_passThis = "您已通过该劫难！";
    #endregion
	#region 炼化,重生
	/// <summary>
	/// Label texts for the smelt and rebirth panels. Each value describes returns in prose with no
	/// slot.
	/// </summary>
	public string smeltFce_refineAcquire = "炼化获得";
	public string smeltFce_rebirthAcquire = "重生获得";
	public string smeltFce_smeltLabel = "可炼化神将、装备、宝物和法宝，获得资源和道具";
	public string smeltFce_rebirthLabel = "重生将返还消耗的道具和银币";
	public string smeltFce_smeltGeneralLabel = "神将炼化后会获得一定数量的灵玉、将魂和银币";
	public string smeltFce_smeltEquipLabel = "装备炼化后会获得一定数量的洗炼石和银币";
    public string smeltFce_smeltTreasureLabel = "宝物炼化后会获得一定数量的强化经验、银币和宝物精华";
    public string smtltFce_smeltMagicWeaponLabel = "法宝炼化后返还所有升级花费并获得法宝万能碎片";
    public string smeltFce_rebirthGeneralLabel = "重生将返还培养神将消耗的进阶丹、将魂、银币";
	public string smeltFce_rebirthEquipLabel = "重生将返还培养装备消耗的洗炼石、银币";
    public string smeltFce_rebirthTreasureLabel = "重生将返还培养宝物消耗的宝物精华、银币";

    public string smeltFce_noHaveProductLabel = "暂无符合条件的物品";
    public string smeltFce_clickSelectSmeltProduct = "点击选择要炼化的物品";
    public string smeltFce_clickSelectRebirthProduct = "点击选择要重生的物品";
    public string smeltFce_refineIntroduce = "炼化介绍";
    public string smeltFce_rebirthIntroduce = "重生介绍";

    /// <summary>
    /// A six-point rule text. The curly quotes around "+" and limits such as 5 items per smelt are
    /// literal.
    /// </summary>
    public string smeltFce_refineRuleContent = "1.点击“+”进入选择界面，每次最多可以选择5个神将、装备、宝物或者法宝进行炼化。\n\n2.可炼化4星和5星未进阶神将，且炼化后返还所有升级花费并获得灵玉。\n\n3.可炼化3星及以上装备，且炼化后返还所有升级花费并获得洗炼石。\n\n4.可炼化5星宝物，且炼化后获得宝物精华，并返还所有升级花费和强化经验，返还的经验包含在经验宝物中。\n\n5.可炼化所有法宝，且炼化后返还所有升级花费并获得法宝万能碎片。\n\n6.炼化后，所炼化的物品会消失。";
    public string smeltFce_rebirthRuleContent = "1.点击“+”进入选择界面，每次可选择1个神将、装备、宝物进行重生。\n\n2.可重生4星、5星，等级大于1级的神将，且重生后返还所有花费，重生后的神将恢复进阶等级为0级，等级为1级。\n\n3.可重生5星且强化等级大于1的装备，重生后返还所有强化费用，并根据洗炼属性返还洗炼石。\n\n4.可重生4星及4星以上，强化等级或进阶等级大于0的宝物，且重生后返还所有升级花费，并根据宝物等级返还经验宝物和精炼宝物或宝物精华。";
    public string smeltFce_Smelting = "炼 化";
    public string smeltFce_Smelting0 = "炼化";
    public string smeltFce_rebirthing = "重 生";
    public string smeltFce_rebitthing0 = "重生";
    public string smeltFce_addHero = "添加神将";
    public string smeltFce_addEquip = "添加装备";
    public string smeltFce_addTreasure = "添加宝物";
    public string smeltFce_addMagicWeapon = "添加法宝";
    public string smeltFce_changeHero = "换神将";
    public string smeltFce_changeEquip = "换装备";
    public string smeltFce_changeTreasure = "换宝物";
    public string smeltFce_changeMagicWeapon = "换法宝";
    public string smeltFce_noMaterialDesc = "该类型没有可以炼化的材料";
    /// <summary>
    /// {1} appears twice. Under composite formatting a single argument fills both places, so (name,
    /// "神将") reads "…是5星神将，可用于同名神将进阶…".
    /// </summary>
    public string smeltFce_tipsFormatStr0 = "当前要炼化的 {0} 是5星{1}，可用于同名{1}进阶，确认要炼化吗？";
    /// <summary>
    /// Two slots, with the 12 quality threshold written into the text.
    /// </summary>
    public string smeltFce_tipsFormatStr1 = "当前要炼化的 {0} 是资质12以上的{1}（含12资质），确认要炼化吗？";
    public string smeltFce_tipsFormatStr2 = "当前要炼化的 {0} 是5星{1}，为高品质{1}，确认要炼化吗？";
    public string smeltFce_smelTip = "炼化提示";
    public string smeltFce_rebirthSure = "重生确认";
    /// <summary>
    /// Three slots: {0} the gold cost, {1} bare hex for '#{1}', and {2} the name shown in that
    /// colour.
    /// </summary>
    public string smeltFce_rebitthSureGold = "你确定要花 {0} 金币，对<font name='UI/Font/FZDHTJW' size='22' color='#{1}'>{2}</font>进行重生吗？";
	#endregion
    #region 炼化,重生 选择测试界面
    /// <summary>
    /// Selection messages with slots for the item noun or the action. For example,
    /// smeltSelect_onceSelect with (5, "神将") reads "一次只能选 5 个神将！".
    /// </summary>
    public string smeltSelect_haveNoConditional = "暂无符合条件的{0}";
    public string smeltSelect_haveNoSelect = "还未选择要{0}的{1}";
    public string smeltSelect_onceSelect = "一次只能选 {0} 个{1}！";
    #endregion
    #region 神秘商店
	public string shopLabel_moreActive="更多活动";
	public string mysteryShopLabel_refresh="刷新";
	public string mysteryShopLabel_goSmelt="去炼化";
	/// <summary>
	/// Begins with 后, so a time value has to be placed in front of it from outside. Both gradients
	/// use the same top and bottom colour, which gives a flat colour.
	/// </summary>
	public string mysteryShopLabel_freeRefresh="后获得<font name='Arial' size='20'><gradient topColor='#00ff00' bottomColor='#00ff00'>1</gradient></font><font size='22'><gradient topColor='#00ff00' bottomColor='#00ff00'>次</gradient></font>免费刷新";
    public string mysteryShop_openLevel = "炼化炉开启需要等级";
    public string mysteryShop_itemDeficiency = "刷新令不足！";
    public string mysteryShop_freeRefresh = "免费刷新次数不足！";
    /// <summary>
    /// A fixed message with no VIP slot.
    /// </summary>
    public string mysteryShop_vipRefresh = "金币刷新次数已用完，提升vip等级可增加刷新次数";
    public string mysteryShop_freeCount = "免费刷新次数";
    public string mysteryShop_coinCount = "金币刷新次数";
	/// <summary>
	/// The count slot follows an img icon. Here the effect tag wraps the gradient, while in
	/// mysteryShop_coinTips the gradient wraps the effect.
	/// </summary>
	public string mysteryShop_refreshTips = "可使用<effect style='outline' color='#160a04'><gradient topColor='#f6da59' bottomColor='#97632c'>刷新令</gradient></effect><img name='freshIcon'></img><font name='Arial'>{0}</font>个刷新";
	/// <summary>
	/// Begins with 或 ("or"), reading as the continuation of mysteryShop_refreshTips.
	/// </summary>
	public string mysteryShop_coinTips = "或使用<gradient topColor='#f6da59' bottomColor='#97632c'><effect style='outline' color='#160a04'>金币</effect></gradient><img name='cash'></img><font name='Arial'>{0}</font>刷新";
    public string mysteryShop_rule = "神秘商店介绍";
    /// <summary>
    /// A four-point rule text. The two-hour refresh interval is prose.
    /// </summary>
    public string mysteryShop_ruleContent = "1.橱窗内的商品可使用灵玉或金币进行兑换，灵玉可由炼化炉获取。\n\n2.点击“刷新”可置换当前的所有橱窗商品。\n\n3.每隔2小时系统赠送1次免费刷新机会，若无免费刷新机会，可使用刷新令或金币刷新。\n\n4.每天零点系统将刷新当前橱窗内的所有商品。";
    #endregion
    #region 签到奖励
    public string registerRaw_Comfirm="领 取";
	/// <summary>
	/// One slot for the day number.
	/// </summary>
	public string registerRaw_dayLabel="第{0}天";
	public string registerRaw_ReceiveSuccess="领取成功";
	public string registerRaw_TittleLable="签到奖励";
    #endregion

    #region 登录
    /// <summary>
    /// Login screen labels. Those ending in ":" use an ASCII colon.
    /// </summary>
    public string logIn_AcountStrLabel = "账号:";
    public string logIn_ClickChangeAccountLabel = "点击换号";
    public string logIn_SwitchAccountContent = "确定要更换账号吗？";
    public string logIn_ServerStrLabel = "服务器:";
    public string logIn_ClickChangeServerLabel = "点击换区";
    public string startGame_confirmLabel = "开始游戏";
    public string login_inputAcountStr = "请输入账号";
    public string login_selectServerStr = "请选择服务器";
    public string login_wairtForServerList = "服务器列表加载中，请稍候...";
    public string login_ServerListTitleLabel = "服务器列表";
    public string login_ServerStateNew = "新开";
    public string login_ServerStateRecommend = "推荐";
    public string login_ServerStateFull = "爆满";
    public string login_ServerStateFans = "粉丝";
    public string login_MomentNoLabel = "暂无";
    public string login_LastTimeLabel = "最近登录";
    public string login_RecommendLabel = "推荐";
    public string login_returnLoginWndBtn = "返回登录";
    public string login_pleaseSelectImageLabel = "亲~给自己选一个形象吧~";
    public string login_illegalityLabel = "名称含有非法字符哦~修改一下呗~";
    public string login_nickgameNull = "昵称不能为空";
    /// <summary>
    /// The 1–12 character range appears only in the text.
    /// </summary>
    public string login_inputYourNameLabel = "输入你的昵称(1~12中文字符)";
    /// <summary>
    /// The message states a limit of 12 characters. The number is literal, not a slot.
    /// </summary>
    public string login_inputValueExceedSix = "输入的字符数超过12，修改一下呗~";
    public string login_cannotAchieveServer = "无法获取服务器列表";
    public string login_cannotLogin = "登录失败！";
    public string login_userEmpty = "用户名为空";
    /// <summary>
    /// Begins with an underscore, reading as a suffix appended to another name.
    /// </summary>
    public string login_fans = "_粉丝";
    public string login_myServer = "我的服务器";
    /// <summary>
    /// Two slots with an ASCII tilde between them. For example, (1, 10) gives "1~10区".
    /// </summary>
    public string login_zoneName = "{0}~{1}区";
    public string login_otherZone = "其他";
    public string login_noInstallWX = "尚未安装微信!";
    public string login_WXLoginLabel = "微信登陆";
    public string login_QQLoginLabel = "QQ登陆";
    #endregion

    #region 奖励中心
    /// <summary>
    /// Labels for the reward center. awardCenter_desc puts the 14-day limit in a font tag as
    /// literal text.
    /// </summary>
    public string AwardsCount = "当前奖励";
    public string NoAward = "暂无奖励";
    public string awardCenter_GiveOutAwardLable = "发奖";
    public string awardCenter_desc = "奖励<font name='FZDHTJW' size='20' >14天</font>内不领取会自动消失";
    public string growPlan_tip = "Vip2及以上可购买";
    #endregion

    #region 宠物
    /// <summary>
    /// Pet feature captions. Several use the spaced two-character button form.
    /// </summary>
    public string petLabel_petPve = "宠物幻境";
    public string petLabel_bag = "宠物背包";
    public string petLabel_trainPos = "训练位置";
    public string petLabel_replacing = "更 换";
    public string petLabel_stopTraining = "停止训练";
    public string petLabel_petMap = "图 鉴";
    public string petLabel_skillTitle = "技 能";
    public string petLabel_moodTitle = "心 情";
    public string petLabel_advence = "进 化";
    public string petLabel_setFight = "设置出战";
    public string petLabel_topLevelTips = "当前宠物等级已达上限（进化后可继续升级）";
    public string petLabel_changeSkill = "驯 化";
    public string petLabel_upgradeMood = "提升心情";
    public string petLabel_upgradeMoodTips = "点击选择要送给宠物的礼物，提升心情值";
    public string petLabel_noGift = "暂时没有礼物了~";
    public string petLabel_choosePet = "点击选择要训练的宠物";
    public string petLabel_petNum = "宠物数量";
    public string petLabel_noGetPet = "还没有获得宠物";
    public string petLabel_nonAdvence = "暂无进阶";
    public string petLabel_WashCount = "洗髓{0}次";
    public string petLabel_EquipPet = "点击选择要护佑";
    public string petLabel_EquipPetSuffix = "的宠物";
    public string petLabel_emptyDesc = "暂无";
    public string petAdvence_levelLimit = "宠物未达到进化所需要的等级";
    public string petAdvence_upperLimit = "该宠物已达进化上限";
    public string petAdvence_resourceDeficiency = "进化资源不足";
    /// <summary>
    /// The level gain slot sits inside a gradient span. The text matches the shape of
    /// general_advenceResult with the verb changed.
    /// </summary>
    public string petAdvence_resultTips = "进化 <gradient topColor='#eafe51' bottomColor='#7fc629'>等级+{0}</gradient>";
    public string petAdvence_noSaleTips = "当前无宠物可出售（进化后的宠物不可出售）";
    /// <summary>
    /// Five slots, with {4} placed first before the first \n. The four others fill two lines of two
    /// values each.
    /// </summary>
    public string petAdvence_changePos = "确定要互换训练位置吗？{4}\n更换后\n{0} {1}\n{2} {3}";
    public string petAdvence_addExp = "经验+{0}/小时";
    /// <summary>
    /// One slot for the time left before settlement. petAdvence_petlossExp below takes the same
    /// time as {0}, but places {1} first.
    /// </summary>
    public string petAdvence_lossExp = "你将损失部分未结算经验（{0}后结算）";
    public string petAdvence_petBattle = "当前宠物正在出战，停止训练，宠物将自动下阵！";
    public string petAdvence_noGetbox = "当前有未领取的宠物宝箱，停止训练，宝箱将失效！";
    public string petAdvence_stopTrain = "（{0}原有宠物将中断原有训练）";
    public string petAdvence_boxNoEffect = "当前有未领取的宠物宝箱，替换后宝箱将失效！";
    public string petAdvence_petlossExp = "{1}将损失部分未结算经验（{0}后结算）";
    public string petAdvence_changPosDesc = "确定要将{0}替换到{1}进行训练吗？";
    public string petAdvence_petSkillConfirm = "将要进化的宠物已经被驯化过，进化后技能将改变,";
    public string petAdvence_washConfirm = "将被消耗的宠物已经被洗髓或驯化培养过，";
    public string petAdvence_operConfirm = "您确认要进化吗?";
    public string petSale_washConfirm = "将被出售的宠物已经被洗髓或驯化培养过，您确认要出售吗?";
    public string petMood_Value = "宠物心情值+{0}";
    public string petMood_upperLimit = "当前宠物心情值已达上限（{0}），无法继续送礼物";
    /// <summary>
    /// Three slots: the cap, the wasted amount, and the cap again in the closing note. Because they
    /// are separate indices, the same cap value has to be passed twice.
    /// </summary>
    public string petMood_upperTips = "继续送礼物，当前宠物心情值将超出上限（{0}），超出部分{1}将会浪费，您确认还要继续送礼物吗？\n（心情值超出{2}后不再累积）";
    public string petMood_nowMood = "当前心情";
    public string petMood_mood = "心情";
    /// <summary>
    /// The percent sign is literal text, so the argument has to be already scaled. For example, 15
    /// renders "+15%", while 0.15 would render "+0.15%".
    /// </summary>
    public string petMood_getExp = "当前经验获取效率<font name='Arial' color='#72ff00'>+{0}%</font>";
    public string petNest_upgradeSucc = "{0} 升级成功！";
    public string petNest_petBox = "宠物宝箱";
    /// <summary>
    /// Only {1} appears. Composite formatting still requires two arguments, because index 1 has to
    /// exist. A single argument throws FormatException, and the first argument is never shown.
    /// </summary>
    public string petNest_awards = "宠物心情{1}，奖励价值";
    public string petNest_changeSucc = "出战状态 修改成功！";
    public string petNest_maxLevel = "{0}已是最高级别";
    /// <summary>
    /// Eight slots, {0} to {7}. {7} comes right after the question mark and before {4}, {5} and
    /// {6}, so eight arguments are needed even though the reading order skips around.
    /// </summary>
    public string petNest_nestUpgrade = "确定消耗{0}将{1}由{2}升级成{3}吗？{7}{4}{5}{6}";
    /// <summary>
    /// Three slots, the first two run together before 训练位 and a space before the third.
    /// </summary>
    public string petNest_trainPos = "{0}{1}训练位 {2}";
    public string petNest_stopTrain = "确定要停止训练{0}吗？";
    public string petNest_openBox = "倒计时结束即可开启宝箱";
    public string petNest_upgradeLimit = "当前宠物进化等级已达上限";
    public string petNest_levelLimit = "宠物Lv.{0}才可以进化哦";
    public string petNest_masterLevelLimit = "主角Lv.{0}才能进行下一次进化";
    public string petNest_changePetSucc = "更换成功";
    public string petNest_levelUpperLimit = "当前宠物等级、进化等级都已达上限";
    public string petNest_levelUpperLimit2 = "当前宠物等级已达上限（进化后可继续升级）";
    public string petNest_moodValue = "（心情值{0}）";
    public string petNest_getExp = "当前经验获取效率：{0}%";
    public string petNest_cancelBattle = "取消出战";
    public string petNest_setBattle = "设置出战";
    public string petSkill_main = "主动";
    public string petSkill_passivity = "被动";
    /// <summary>
    /// Slot labels by number. For example, 2 gives "2号位".
    /// </summary>
    public string petBag_pos = "{0}号位";
    public string petBag_map = "图鉴";
    public string petBag_washItem = "洗髓";
    public string petBag_equip = "护佑";
    public string petBag_training = "训练";
    public string petBag_trainPos = "{0}号位训练中";
    public string petBag_glad = "高兴";
    public string petBag_noPet = "暂无宠物";
    public string petBag_noDrillPet = "暂无训练中宠物";
    public string petSale_goTask = "快去完成任务获取宠物吧";
    /// <summary>
    /// Two slots; the currency word 银币 is literal.
    /// </summary>
    public string petSale_income = "已出售{0}个宠物，获得{1}银币";
    public string petSale_choose = "请选择要出售宠物！";
    /// <summary>
    /// One slot for the sale cap.
    /// </summary>
    public string petSale_chooseNum = "每次最多只能出售{0}个宠物";
    public string petSale_select = "点击要选择的宠物";
    public string petSale_clickChoose = "点击选择要出售的宠物";
    public string petSale_succ = "出售成功!";
    public string pet_ruleTitle = "宠物规则";
    /// <summary>
    /// A seven-point rule text. The 20-level evolve step is prose.
    /// </summary>
    public string pet_ruleContent = "1.点击“+”可选择训练的宠物，可通过训练提升宠物的等级或使宠物进化。\n\n2.宠物在获取足够的经验后将自动升至下一级，同时自动提升主动技能的等级。\n\n3.宠物每提升20个等级可进化1次，须消耗同名宠物道具，进化后可提升宠物的被动技能并获得更强大的主动技能。\n\n4.每个训练位置同一时间仅可训练1个宠物，升级训练位的等级可提升单位时间训练获取的经验值。\n\n5.宠物心情值影响训练时获取经验的效率，高心情值可加速经验的获取效率。\n\n6.训练中的宠物心情值随时间逐渐降低，须补充宠物食物维持。\n\n7.训练中的宠物可产出宠物宝箱，宝箱每隔一定时间可开启1次。";
    public string petWash_upLimit = "上限";
    /// <summary>
    /// A cash img followed by the amount slot.
    /// </summary>
    public string petWash_coinDesc = "确定要消耗 <img name='cash'></img>{0}提升属性加成上限吗?";
    /// <summary>
    /// Two slots inside ASCII parentheses. For example, (2, 5) reads "(剩余提升次数2/5)".
    /// </summary>
    public string petWash_timeDesc = "(剩余提升次数{0}/{1})";
    public string petWash_remainNumDesc = "剩余提升次数";
    public string petWash_upgradeLimit = "提升上限";
    public string petWash_1Time = "洗髓1次";
    public string petWash_5Time = "洗髓5次";
    public string petWash_10Time = "洗髓10次";
    public string petWash_skill = "技能驯化";
    public string petWash_Equip = "宠物护佑";
    public string petWash_attAdd = "护佑属性加成";
    public string petWash_upDesc = "可通过洗髓提升宠物护佑属性";
    public string petWash_nowSKill = "当前技能";
    public string petWash_newSkill = "新的技能";
    /// <summary>
    /// The same img appears twice. {0} is the cost and {1} the amount held.
    /// </summary>
    public string petWash_skillConsume = "消耗<img name='xunhuashi'></img>{0}（现有<img name='xunhuashi'></img>{1}）";
    public string petWash_uplimitSucc = "提升上限成功";
    public string petWash_attriMax = "宠物属性已达上限";
    public string petPve_noSweep = "当前无宠物上阵，不能扫荡";
    public string petPve_noCharge = "当前无宠物上阵，不能挑战";
    /// <summary>
    /// One slot for the VIP level.
    /// </summary>
    public string petPve_challenge = "快去成为Vip{0}玩家，开启扫荡功能吧";
    public string petPve_expLimit = "当前宠物经验数量已达上限";
    public string petPve_expLimit2 = "继续扫荡不再获得经验，还要继续扫荡吗？";
    public string petPve_noBuyCount = "还有剩余挑战次数不可购买";
    /// <summary>
    /// petPve_buyCount and petPve_vipBuy split into two fields what activityPve_CoustMoneyGetCount
    /// keeps in one. Here the VIP slots restart at {0}.
    /// </summary>
    public string petPve_buyCount = "确定花费<img name='cash'></img>{0}，购买1次挑战次数吗？";
    public string petPve_vipBuy = "(你是Vip{0}, 今日可购买{1}/{2}次)";
    public string petPve_challengeOver = "今日所有挑战次数都已用完，明天再来吧";
    public string petPve_buyNumOver = "今日购买次数已用完，提升VIP等级可增加购买次数";
    public string petPve_vip = "快去成为VIP玩家，购买额外挑战次数";
    public string petPve_addExp = "出战宠物经验<font name='Arial'>+{0}</font>";
    /// <summary>
    /// The level slot uses Arial font.
    /// </summary>
    public string petPve_masterOpenLevel = "主角Lv.<font name='Arial'>{0}</font>开启";
    public string petPve_sweep = "扫荡{0}次";
    public string petPveSweep_nowLevel = "当前等级：";
    public string petPveSweep_nowExp = "当前经验：";
    public string petPveSweep_addExp = "增加经验：";
    public string petPveSweep_needExp = "升级需要经验：";
    public string petPveSweep_times = "第{0}次";
    public string petPve_ruleTitle = "宠物副本规则";
    /// <summary>
    /// A four-point rule text with no slots.
    /// </summary>
    public string petPve_ruleContent = "1.每天攻打宠物幻境可使当前出战宠物获得大量宠物经验。\n\n2.宠物幻境攻打次数在每天零点重置。\n\n3.VIP可购买额外的攻打次数。\n\n4.当前出战宠物等级达到上限后，不再可获得宠物经验。";
    public string petLabel_petStr = "宠物";
    #endregion

    /// <summary>
    /// A plain exit confirmation.
    /// </summary>
    public string confirmEscapeStr = "确定要退出游戏吗?";
    /// <summary>
    /// Written in Traditional characters, unlike most values in this class, which use Simplified
    /// ones.
    /// </summary>
    public string cheatAppFoundExit = "經Root裝置、使用非法程式無法登入遊戲，勿使用非正常設備！";

    #region 邮件
    public string mail_HaveNoMailLabel = "暂无邮件";
    public string mail_friendInvite = "好友邀请";
    /// <summary>
    /// One slot in front of 留言.
    /// </summary>
    public string mail_friendMessage = "{0}留言";
    public string mail_friendAgree = "同 意";
    public string mail_friendRefuse = "拒 绝";
    public string mail_friendReply = "回 复";
    public string mail_friendCheck = "查 看";
    public string mail_today = "今天";
    /// <summary>
    /// One slot for a day count before 天前.
    /// </summary>
    public string mail_dayBefore = "{0}天前";
    public string mail_arenaRankReward = "竞技场排行奖励";
    /// <summary>
    /// A .NET custom date and time format, not a composite one. yyyy, MM and dd print the year, a
    /// two-digit month and a two-digit day, and the CJK characters pass through as literals, so
    /// month 3 prints "03月".
    /// </summary>
    public string mail_yearMonthDay = "yyyy年MM月dd日";
    /// <summary>
    /// Three slots in reading order: a date, a rank and a reward.
    /// </summary>
    public string mail_arenaRankRewardInfo = "恭喜您在{0}的竞技场中取得了第{1}名的成绩，获得奖励{2}。";
    public string mail_competitionRankReward = "比武排行奖励";
    public string mail_competitionRankRewardInfo = "恭喜您在比武中取得了第{0}名的成绩，获得奖励{1}。";
    public string mail_gmtRewardInfo = "获得奖励{0}。";
    public string mail_sendMessageSuccess = "发送成功！";
    public string mail_FriendAgressSucess = "已添加好友";
    public string mail_FriendRufuseSucess = "已拒绝好友邀请";
    /// <summary>
    /// The player name goes in {0}, mid-sentence, after a literary opening.
    /// </summary>
    public string mail_FriendApplyContent = "盖闻满室琴书，乐知心之交集；床联风雨，常把臂以言欢。玩家{0}对你一见如故，邀请你成为好友";
    public string mail_FriendReponseAgree = "同意好友邀请";
    public string mail_FriendReponseAgreeContent = "玩家{0}同意了你的好友邀请";
    public string mail_FriendReponseRefuse = "拒绝好友邀请";
    public string mail_FriendReponseRefuseContent = "玩家{0}拒绝了你的好友邀请";
    public string mailInfor_MailInfor = "邮件内容";
    /// <summary>
    /// A fixed greeting with no slot.
    /// </summary>
    public string mailInfor_Dear = "亲爱滴~";
    public string mail_guild_title = "合服宗门补偿通知";
    public string mail_guild_content = "亲爱的玩家,由于合服造成您的宗门名称重复,补偿您改名金币,已发到奖励中心,请查收";
    public string mail_userName_title = "合服改名补偿通知";
    public string mail_userName_content = "亲爱的玩家，由于合服造成您的角色名称重复,补偿您改名道具,已发至奖励中心,请查收";
    /// <summary>
    /// The input limit given here is 1–60 characters. Other inputs state 1–40 (chat_input_describe)
    /// and 1–25 (faction_enterInfoLable).
    /// </summary>
    public string chat_inputYourChatLabel = "输入留言内容（1~60个中文字）";
    public string chat_ChatLabel = "留 言";
    public string chat_illegalityWordWarningLabel = "有敏感词出现，改一下呗";
    public string chat_ReplyLeaveMessage = "回复留言";
    /// <summary>
    /// One slot for the required level.
    /// </summary>
    public string chat_ChatNeedLevel = "主角达到{0}等级后，才可以进行邮件的留言和回复";
    #endregion

    #region 奖励信息
    /// <summary>
    /// Short currency and resource names. By text, rewardInfo_God holds 金币 and rewardInfo_Hour
    /// holds 声望, so go by the value when matching these to rewards.
    /// </summary>
    public string rewardInfo_God = "金币";
    public string rewardInfo_Energy = "体力";
    public string rewardInfo_Endurance = "耐力";
    public string rewardInfo_Silver = "银币";
    public string rewardInfo_NpcTimes = "npc挑战次数";
    public string rewardInfo_Chip = "碎片";
    public string rewardInfo_Battle_Soul = "斗魂";
    public string rewardInfo_General_Soul = "将魂";
    public string rewardInfo_God_Soul = "神魂";
    public string rewardInfo_User_Exp = "经验";
    public string rewardInfo_Decomposed_Soul = "灵玉";
    public string rewardInfo_Hour = "声望";
    /// <summary>
    /// Fallback label with no slot.
    /// </summary>
    public string haveNotConfiguration = "还未配置";
    public string onlineReward_desc1 = "距离下次领奖时间";
    public string onlineReward_desc2 = "恭喜获得奖励";
    #endregion

    #region 寻宝
    public string refreshGeneral_noItem = "降妖令不足";
    /// <summary>
    /// One slot for the place name.
    /// </summary>
    public string refreshGeneral_intro = "在{0}寻宝可随机获赠下列1名神将";
    public string refreshGeneral_ruleTitle = "抽卡规则";
    /// <summary>
    /// A rule text whose silver amounts and star ranges are literal.
    /// </summary>
    public string refreshGeneral_ruleContent = "1.“人间”寻宝可获得1000银币，并可随机附赠一张2~5星的神将卡。\n\n2.“鬼府”寻宝可获得2000银币，并可随机附赠一张3~5星的神将卡。\n\n3.“仙境”寻宝每次可获得5000银币，并可随机附赠一张4~5星的神将卡。";
    public string refreshGeneral_continueRefresh = "继续寻宝";
    public string refreshGeneral_freeDesc = "本次寻宝免费";
    #endregion

    #region 等级礼包 蟠桃 限时神将
    public string activity_leading = "主角";
    public string activity_open = "开启";
    public string activity_curPlayerLabel = "当前主角";
    /// <summary>
    /// With activity_TittleHintLevel in the slot it reads "主角达到一定等级即可领取超丰富的等级礼包哦~".
    /// </summary>
    public string activity_TittleHintRichText = "主角达到一定等级即可领取超丰富的{0}哦~";
    public string activity_TittleHintLevel = "等级礼包";
    public string activity_RewardAchieveSuccess = "奖励领取成功";
    public string activity_LabelEatPeach = "吃蟠桃";
    /// <summary>
    /// One slot for the stamina gained.
    /// </summary>
    public string activity_EatPeachSuccess = "吃蟠桃成功，体力增加{0}";
    /// <summary>
    /// Three time slots. The 50 stamina is literal red Arial text. The End variant below keeps the
    /// same slots with a different opening.
    /// </summary>
    public string activity_EatPeachTipsBegin = "年轻人~~蟠桃宴已经开始了！！\n每天{0}、{1}和{2}都要记得来赴宴哦~吃了蟠桃可以增长<font name='Arial' color='#ff0000'>50</font>体力哟~~";
    public string activity_EatPeachTipsEnd = "年轻人~~记得瑶池边的蟠桃盛宴么？\n每天{0}、{1}和{2}都要记得来赴宴哦~吃了蟠桃可以增长<font name='Arial' color='#ff0000'>50</font>体力哟~~";
    /// <summary>
    /// An hour range. For example, (12, 14) gives "12~14点". The second variant takes one hour.
    /// </summary>
    public string activity_EatPeachTips_1 = "{0}~{1}点";
    public string activity_EatPeachTips_2 = "{0}点 记得来赴宴";
    public string activity_LimtRGAwardDesc = "活动结束在奖励中心领取";
    public string activity_LimitRGAwardType_Score = "积分奖励";
    public string activity_LimitRGAwardType_List = "排行奖励";
    /// <summary>
    /// The 60-point threshold appears literally here, in activity_LimitRGRule_Desc and in
    /// limRG_60Socre. These are three separate copies.
    /// </summary>
    public string activity_LimitRGAwardType_No = "积分未达到60分，未获得奖励";
    public string activity_socre = "积分";
    public string activity_LimitRGBy_Money = "金币寻宝";
    public string activity_LimitRGBy_Free = "免费寻宝";
    public string activity_LimitRGBy_Score = "积分寻宝";
    public string activity_LimitRGOn_Once = "寻宝1次";
    public string activity_LimitRG_Title = "限时神将";
    public string activity_LimitRGRule_Title = "活动说明";
    /// <summary>
    /// A three-point rule text. Its counts and reward amounts are prose.
    /// </summary>
    public string activity_LimitRGRule_Desc = "1.每次抽取都会获得活动积分，活动结束后会根据积分排名进行发奖，积分相同时获得该积分时间越早排名越靠前。\n\n2.每获得150点活动积分将得到一次额外抽取的机会，这时可不消耗金币进行一次“金币抽取”。\n\n3.活动时间内获得积分达到60点，可在活动结束发奖时获取灵玉*800、法宝万能碎片*2、人参果*2、进阶丹*500。";
    /// <summary>
    /// Two slots: the cost after a cash img and a name in a coloured font.
    /// </summary>
    public string serverBuf_sureConsume = "确定要花费 <img name='cash'></img><font color='ffff00'><b>{0} </b></font>，开启法宝幻境<font color='ffff00'>{1}</font>吗？";
    public string serverBuf_somebodyOpen = "有人刚刚开启了呢~我们坐享其成吧!";
    #endregion

    #region 试炼塔
    public string towerLabel_mysticTips = "有概率获得5星元神";
    public string towerLabel_challengeTime = "挑战次数";
    public string towerLabel_consumeEnargy = "消耗体力";
    public string towerLabel_condition = "通关条件：";
    public string towerLabel_condition2 = "通关条件";
    public string towerLabel_fightNum = "挑战次数：";
    public string towerLabel_passAward = "通关奖励";
    public string towerLabel_reset = "重置";
    public string towerLabel_sweep = "扫荡";
    public string towerLabel_stopSeep = "停止扫荡";
    public string towerLabel_quickFinish = "立即完成";
    public string towerLabel_sweepTitle = "扫 荡";
    public string towerLabel_moveChooseFloor = "滑动选择扫荡层数";
    /// <summary>
    /// The run of spaces between 到 and 层 is part of the value. Trimming it changes the gap in the
    /// middle of the label.
    /// </summary>
    public string towerLabel_autoSweepOver = "自动扫荡到        层后结束";
    public string towerLabel_noMysticFloor = "暂无神秘层";
    public string towerLabel_Rank = "你在游戏中排名";
    public string towerLabel_noRank = "未上榜";
    public string towerLabel_floorStep = "爬塔进度";
    public string towerLabel_floor = "层";
    public string towerLabel_failTips = "胜败乃兵家常事，千万别动怒通过以下途径提高实力， 再来试试吧！";
    public string tower_ruleTitle = "试炼塔规则";
    /// <summary>
    /// An eight-point rule text. The 2 attempts, 2 resets and 30 seconds are literal.
    /// </summary>
    public string tower_ruleContentDesc = "1.试炼塔进入后开启第一层供玩家挑战。\n\n2.成功通关当前关卡则会激活下一层。\n\n3.每一层每天有2次挑战机会。\n\n4.玩家可选择从当前层重置回第一层重新挑战，每天有2次重置机会。\n\n5.重置后的关卡可选择扫荡功能来完成，扫荡一层需要花费30秒钟，也可花费金币立即完成。\n\n6.攻打试炼塔每一层都有机会触发神秘层。\n\n7.神秘层分仙、佛、魔三种，挑战对应的神秘层有可能获得对应种族的神将。\n\n8.神秘层有时间限制，需要在规定的时间内进行挑战，时间到了神秘层就会消失。";
    public string tower_floorDesc = "试炼塔{0}层";
    public string tower_floorDesc2 = "试炼塔第{0}层";
    public string tower_canBuyDesc = "（今天可购买{0}次）";
    /// <summary>
    /// Two slots, an index and a floor number. For example, (1, 15) reads "1.第15层".
    /// </summary>
    public string tower_mysticFloorDesc = "{0}.第{1}层";
    public string tower_floorNumDesc = "第{0}层";
    public string tower_getRewards = "恭喜获得奖励（已发放到奖励中心）";
    public string tower_activeMystic = "激活神秘层";
    public string tower_activeMysticDesc = "里面有高品质神将等你来抢";
    public string tower_gotoLook = "去看看";
    public string tower_challengeOver = "今日所有挑战次数都已用完，明天再来吧";
    public string tower_challengeVipOver = "今日购买次数已用完，提升VIP等级可增加购买次数";
    /// <summary>
    /// Five slots across two lines split by \n. The VIP level is {2} and the purchases are {3}/{4}.
    /// </summary>
    public string tower_confirmBuyChallengeNum = "确定花费{0}{1},购买1次挑战次数吗？\n（你是vip{2}），今日可购买{3}/{4}次";
    public string tower_passFloor = "通关第{0}层，即可获得";
    public string tower_firstFloorTips = "第一层不能重置";
    public string tower_resetNum = "确定要消费{0}{1}重置吗？";
    public string tower_resetNumOver = "今日所有付费重置次数都已用完，明天再来吧";
    public string tower_resetNumVipOver = "今日重置次数已用完，提升VIP等级可增加重置次数";
    /// <summary>
    /// Three slots: the VIP level, the paid reset count and the attempts restored. The free variant
    /// below takes two.
    /// </summary>
    public string tower_payResetNum = "(你是Vip{0}，今日可使用付费重置 {1}次，重置后将返还试炼塔第1层，同时所有关卡挑战次数恢复到 {2}次)";
    public string tower_freeResetNum = "(剩余免费重置{0}次，重置后将返回试炼塔第1层，同时所有关卡挑战次数恢复到{1}次)";
    public string tower_confirmReset = "确定要重置吗？";
    public string tower_sweepResetTips = "重置后再进行扫荡";
    public string tower_noChallengeNumTips = "当前层今日挑战次数已用完";
    /// <summary>
    /// One slot for floors swept. The awards variant adds a \n line after it.
    /// </summary>
    public string tower_sweepResult = "扫荡已停止，本次扫荡了{0}层";
    public string tower_sweepQuickComplete = "确定花费{0}{1}，立即完成扫荡吗？";
    public string tower_sweepResultAwards = "扫荡已完成，本次扫荡了{0}层\n(奖励已发放到奖励中心)";
    public string tower_challengeState = "挑战中{0}";
    public string tower_remainNum = "剩余{0}次";
    public string tower_mysteryFloor = "神秘层";
    public string tower_buyMysteryFloor = "购买神秘层";
    public string tower_clickChallenge = "点击挑战";
    public string tower_topFloorTips = "你已打败前{0}层所有BOSS!太牛了";
    public string tower_newBoss = "敬请期待新BOSS";
    public string tower_buyNumOver = "今日所有购买次数都已用完，明天再来吧";
    /// <summary>
    /// Six slots, with {5} used before {3} and {4}. String.Format needs six arguments in index
    /// order, whatever order they read in.
    /// </summary>
    public string tower_buyMysteryFloorConfirm = "确定花费{0}{1},购买{2}吗？\n（神秘层存在{5}小时，你是{3}，今日可购买{4}次）";
    public string tower_EnargyLack = "挑战神秘层体力不足";
    /// <summary>
    /// Single-character race names.
    /// </summary>
    public string tower_xian = "仙";
    public string tower_mo = "魔";
    public string tower_fo = "佛";
    public string tower_killAll = "消灭所有敌人";
    /// <summary>
    /// Tower clear conditions, each with one numeric slot. The last one's percent sign is literal,
    /// so the number passed is already a percentage.
    /// </summary>
    public string tower_deadPlayerLessThan = "消灭所有敌人时神将死亡数小于{0}个";
    public string tower_fightTimeLessThan = "消灭所有敌人消耗时间不超过{0}秒";
    public string tower_remainHpMoreThan = "消灭所有敌人时剩余神将血量总和超过{0}%";
    #endregion

    #region 宗门
    /// <summary>
    /// Faction screen labels. The button captions follow the spaced two-character pattern.
    /// </summary>
    public string factionLabel_applyTime = "申请时间";
    public string factionLabel_agree = "同 意";
    public string factionLabel_refuse = "拒 绝";
    public string factionLabel_member = "成员";
    public string factionLabel_apply = "申 请";
    public string factionLabel_coin = "消耗";
    public string factionLabel_construct = "建 设";
    public string factionLabel_rank = "贡献排行";
    public string factionLabel_visit = "参拜";
    public string factionLabel_visitAwards = "宗门圣地奖励";
    public string factionLabel_eventLogTitle = "宗门动态";
    public string factionLabel_emptyEvent = "暂无动态";
    public string factionLabel_tanhe = "弹劾宗门主";
    public string factionLabel_renming = "任命副宗门主";
    public string factionLabel_zhuanrang = "转让宗门主";
    public string factionLabel_quit = "逐出宗门";
    public string factionLabel_myRank = "我的宗门排名";
    public string factionLabel_memberTitle = "成员数量";
    public string factionLabel_createTips = "暂无其他宗门，自己创建一个吧~";
    public string factionLabel_applyNum = "申请数量";
    public string factionLabel_noApply = "暂无申请";
    public string factionLabel_noteTitle = "宗门留言";
    public string factionLabel_emptyNote = "暂无留言";
    /// <summary>
    /// A fixed note. The seven-day period is literal.
    /// </summary>
    public string factionLabel_save7Days = "留言内容保留七天";
    public string faction_enounceTitle = "宗门宣言";
    public string faction_searchTitle = "搜索结果";
    public string faction_enterInfoLable = "输入宣言内容（1~25个中文字）";
    public string faction_enterNameDefaultStr = "输入宗门名称";
    public string faction_create = "创建宗门";
    public string faction_createName = "为你的宗门起个名字吧";
    public string faction_coinCreate = "金币创建";
    public string faction_modify = "修改";
    public string faction_modifyName = "修改宗门名称";
    public string faction_enounce = "宣言";
    public string faction_editEnounce = "编辑宗门宣言";
    /// <summary>
    /// One slot, inside full-width parentheses, at the end.
    /// </summary>
    public string faction_quitTip = "退出宗门后24小时后才可以申请加入（{0}）";
    public string faction_applySuc = "申请发送成功";
    public string faction_applyCancel = "已取消申请";
    public string faction_defaultEnounce = "欢迎来到“师父，有妖气”！";
    public string faction_fullMember = "成员已满";
    public string faction_stopApplyed = "已停止招募";
    public string faction_levelPve = "进入宗门秘境需要大殿等级Lv.";
    public string faction_levelShop = "进入藏宝阁需要大殿等级Lv.";
    public string faction_operSucc = "操作成功";
    /// <summary>
    /// Same text as faction_buildFaction. The two are separate fields.
    /// </summary>
    public string faction_buildingLog = "{0}提供了{1}宗门建设";
    public string faction_hallUpgrade = "确定要消耗{0}{1}将宗门大殿升级至{2}吗?";
    public string faction_building = "宗门建设";
    public string faction_disband = "宗门还有其他成员，先逐出所有成员才能解散";
    public string faction_disbandTitle = "确定要解散宗门吗？";
    /// <summary>
    /// Two slots inside ASCII parentheses. faction_quitDesc below has the same shape.
    /// </summary>
    public string faction_disbandDesc = "(解散后{0}内不可加入其他宗门，{1})";
    public string faction_disbandDesc2 = "个人贡献数量减半";
    /// <summary>
    /// The name slot is wrapped in &lt;b&gt;.
    /// </summary>
    public string faction_quitConfirm = "确定要退出<b>{0}</b>吗？";
    public string faction_quitDesc = "(退出后{0}内不可加入其他宗门，{1})";
    public string faction_joinSuccess = "此玩家已加入你的宗门";
    public string faction_applyRefuse = "已拒绝申请";
    public string faction_applyOpen = "当前宗门已开始招募成员";
    public string faction_applyStop = "当前宗门已停止招募成员";
    /// <summary>
    /// The leading spaces and the \n set up a two-line result with the first line indented. It has
    /// two slots.
    /// </summary>
    public string faction_buildingResult = "        建设完毕！\n宗门建设+{0},个人贡献+{1}";
    public string faction_leader = "宗门主";
    public string faction_ViceLeader = "副宗门主";
    public string faction_arenaNoRank = "(竞技场未上榜)";
    public string faction_arenaRank = "（竞技排行{0}）";
    public string faction_addFriend = "好友邀请已发送";
    public string faction_setSuccess = "任命成功";
    public string faction_unsetSuccess = "撤销完毕";
    public string faction_changeLeader = "确定要将{0}转让给{1}吗?";
    public string faction_changeSuccess = "转让成功";
    public string faction_replaceLeader = "确定要弹劾当前宗门主{0}?";
    public string faction_replaceLeaderSucc = "弹劾成功！你已成为宗门主";
    public string faction_kickOut = "确定要将{0}逐出宗门吗?";
    public string faction_kickOutSucc = "已逐出宗门";
    public string faction_setLeader = "任命副宗门主";
    public string faction_unsetLeader = "撤销副宗门主";
    public string faction_addFriendLabel = "加为好友";
    public string faction_isFriendLabel = "已是好友";
    public string faction_resumeApply = "恢复招募";
    public string faction_stopApply = "停止招募";
    public string faction_buildFaction = "{0}提供了{1}宗门建设";
    /// <summary>
    /// Event log lines with two or three slots. The actor usually comes first.
    /// </summary>
    public string faction_addMember = "{0}同意了{1}加入宗门";
    public string faction_leaveFaction = "{0}主动离开了宗门";
    public string faction_kickMember = "{0}将{1}踢出宗门";
    public string faction_newViceLeader = "{0}被{1}提升为副宗门主";
    public string faction_buildUpgrade = "{0}将{1}建筑提升至Lv.{2}";
    public string faction_newLeader = "{0}被{1}任命为新宗门主";
    public string faction_hall = "宗门大殿";
    public string faction_shop = "藏宝阁";
    public string faction_task = "宗门要务";
    public string faction_visit = "宗门圣地";
    public string faction_pve = "宗门秘境";
    public string faction_noteNum = "今日可留言{0}次";
    public string faction_contributeDeficiency = "个人贡献不足";
    public string faction_contributeConsume = "消耗个人贡献{0}";
    public string faction_construct = "建设";
    public string faction_visitLevel = "宗门圣地Lv.{0}";
    /// <summary>
    /// Time fragments. The two refresh texts begin with 后, so a time is joined in front of them.
    /// </summary>
    public string factionShopLabel_0Time = "每天零点";
    public string factionShopLabel_RefreshList = "后刷新道具列表";
    public string factionShopLabel_RefreshGoodList = "后刷新珍品列表";
    public string factionShop_sellOut = "今日已售罄";
    public string factionShop_todayBuyed = "今日已购买";
    public string factionShop_buyLimited = "商店Lv.{0}可兑换";
    public string factionShop_upgradeTip = "确定要消耗{0}{1}将藏宝阁升级至{2}吗?";
    public string factionShop_buildingUpgarde = "建筑升级成功";
    public string factionVisit_upgradeTip = "确定要消耗{0}{1}将宗门圣地升级至{2}吗?";
    public string factionVisit_coinVisit = "花费{0}可再次参拜,是否进行?（金币参拜不消耗个人贡献）";
    /// <summary>
    /// Three slots on the second line after \n.
    /// </summary>
    public string factionVisit_resultTip = "参拜完毕！\n体力+{0} 声望+{1} 银币+{2}";
    /// <summary>
    /// The hour range sits in a green Arial font tag. For example, (10, 20) gives "10~20".
    /// </summary>
    public string factionVisit_openTime = "每天<font name='Arial' color='#72ff00'>{0}~{1}</font>点参拜 宗门圣地等级越高奖励越丰富";
    public string factionVisit_contributeConsume = "消耗个人贡献";
    public string factionVisit_todayOver = "今日参拜完毕";
    #endregion

    #region 激活账号
    public string actAccount_tittleLabel = "激活账号";
    public string actAccount_clickInputStr = "点击输入{0}来激活您的账号吧";
    /// <summary>
    /// The text says 8 characters, and the number is literal.
    /// </summary>
    public string actAccount_twelveActivateCode = "8位激活码";
    public string actAccount_actiSuccess = "恭喜激活成功";
    /// <summary>
    /// A fixed validation hint.
    /// </summary>
    public string actAccount_notHaveO = "兑换码不含有字母o";
    #endregion

    #region 系统设置
    /// <summary>
    /// Settings labels. The on/off pairs each need both fields so that a toggle can show either
    /// state.
    /// </summary>
    public string gameSetting_TittleLable = "系统设置";
    public string gameSetting_BgMusic = "游戏音乐";
    public string gameSetting_BgMusicOn = "音乐已开启";
    public string gameSetting_BgMusicOff = "音乐已关闭";
    public string gameSetting_GameMusicEffect = "游戏音效";
    public string gameSetting_GameMusicEffectOn = "音效已开启";
    public string gameSetting_GameMusicEffectOff = "音效已关闭";
    public string gameSetting_Announcement = "游戏公告";
    public string gameSetting_NoAnnouncement = "暂无公告";
    public string gameSetting_AnnouncementBtnLabel = "查看";
    public string gameSetting_ExchangeCode = "兑换码";
    public string gameSetting_ExchangeCodeBtnLabel = "兑换";
    public string gameSetting_ExchangeCodeInput = "点击输入兑换码";
    public string gameSetting_ExchangeReward = "兑换奖励";
    public string gameSetting_CongraAchieve = "恭喜兑换以下奖励";
    public string gameSetting_PQ = "画质";
    public string gameSetting_PQLowBtnLabel = "省电";
    public string gameSetting_PQMidBtnLabel = "流畅";
    public string gameSetting_PQHighBtnLabel = "高清";
    public string gameSetting_Language = "语言";
    /// <summary>
    /// Language button captions. Each is a fixed word with no code attached.
    /// </summary>
    public string gameSetting_LanVietBtnLabel = "越南";
    public string gameSetting_LanThaiBtnLabel = "泰语";
    public string gameSetting_LanEngBtnLabel = "英语";
    #endregion

    #region 好友
    public string friend_DayRecivedLabel = "今日剩余收取次数";
    public string friend_ReveiveBtnLabel = "一键收取";
    public string friend_GaveBtnLabel = "一键赠送";
    public string friend_inputLabel = "输入玩家姓名";
    public string friend_SearchBtnLabel = "搜 索";
    public string friend_ChangeBtnLabel = "换一批";
    public string friend_FriendNoLabel = "当前你还没有好友\n快去添加吧";
    public string friend_BlackNoLabel = "当前没有被你拉黑的玩家";
    public string friendItem_ReceiveBtnLabel = "收取";
    public string friendItem_GaveBtnLabel = "赠送";
    public string firendItem_GivenLabel = "已赠送";
    public string friendItem_MenuBtnLabel = "菜单";
    public string friendItem_InviteBtnLabel = "邀请";
    public string firendItem_InvitedLabel = "已邀请";
    public string friendItem_RemoveBtnLabel = "解除";
    public string friend_MyFirend = "我的好友";
    public string friend_MyBlack = "我的黑名单";
    public string friend_EnduranceReceiveCount = "没有足够的收取次数";
    public string friend_EnduranceMax = "当前耐力已达上限，不能收取了";
    public string friend_EnduranceNoReceive = "没有可收取的耐力";
    /// <summary>
    /// {0} appears twice, so one argument fills both places. For example, 3 reads "收取3次，耐力+3".
    /// </summary>
    public string friend_EnduranceReceive = "收取{0}次，耐力+{0}";
    /// <summary>
    /// One slot for the friend count. The 1 point per friend is literal.
    /// </summary>
    public string friend_EnduranceGave = "已赠送{0}个好友（每个好友1点耐力）";
    public string friend_EnduranceReceiveOne = "收取成功，耐力+1";
    public string friend_EnduranceGaveOne = "赠送成功";
    public string friend_InviteSuccess = "发送成功";
    public string friend_RemoveBlackSuccess = "解除成功";
    public string friend_RemoveSureHint = "解除黑名单后，将能接收此玩家的聊天信息和邀请邮件，确定要解除吗？";
    public string friendMenu_AddBlackBtnLabel = "加入黑名单";
    public string friendMenu_DelFriendBtnLabel = "删除好友";
    public string friendMenu_DelFriendSuccess = "删除成功";
    public string friendMenu_AddBlackSuccess = "已加入黑名单";
    /// <summary>
    /// One slot for the name, placed before 好友.
    /// </summary>
    public string friendMenu_RemoveSure = "确认删除{0}好友";
    public string friendChall_tittleLabel = "提 示";
    /// <summary>
    /// Six slots over two paragraphs split by \n\n. {1}, {3} and {5} directly follow the counts
    /// they sit beside.
    /// </summary>
    public string friendChall_remainFight = "你当前剩余挑战次数{0}次{1}\n\n每天可挑战同一好友{2}次{3}（当前剩余挑战次数{4}次{5}）";
    public string friend_InviteLabel = "邀 请";
    public string friend_InviteYourself = "不能邀请自己为好友";
    public string friend_IsYourFriend = "该玩家已经是你的好友了";
    public string friend_IsYourBlack = "该玩家在你的黑名单中，先解除黑名单才能邀请";
    public string friend_FriendCeil = "你的好友数量已达上限";
    #endregion

    #region 聊天
    public string chat_talk = "对话";
    public string chat_input_name = "输入玩家名";
    public string chat_sensitive = "有敏感字出现，改一下呗~";
    /// <summary>
    /// States a 1–40 character limit in the text.
    /// </summary>
    public string chat_input_describe = "点击输入（1~40个中文字）";
    public string chat_send = "发 送";
    public string chat_lookup_formation = "查看阵容";
    public string chat_add_friends = "加好友";
    public string chat_private_talk = "私 聊";
    public string chat_add_to_black = "加入黑名单";
    public string chat_player_not_exist = "玩家名不存在";
    public string chat_already_add_to_black = "已被加入黑名单";
    public string chat_net_error = "网络错误";
    public string chat_sys = "系统";
    public string chat_error_target = "聊天对象错误";
    public string chat_open_faction_hint = "加入宗门才能进入宗门频道哦";
    public string chat_faction_fired_hint = "你已被请出宗门，无法发送消息";
    public string chat_leave_message = "点击输入留言内容";
    /// <summary>
    /// {1} comes before {0}, then {2}. With ("30", "x", "y") the text reads "主角x30y才可以发送聊天消息".
    /// </summary>
    public string chat_player_level_hint = "主角{1}{0}{2}才可以发送聊天消息";
    public string chat_report = "[点击看战报]";
    #endregion

    #region 上古神兽
    public string boss_name = "上古神兽";
    /// <summary>
    /// Four slots around two phrases: {0}/{1} enclose 上古神兽 and {2}/{3} enclose 大量声望.
    /// </summary>
    public string boss_richTxt_activity_hint = "挑战{0}上古神兽{1}可获得{2}大量声望{3}";
    public string boss_last_three = "上轮前三";
    public string boss_last_kill = "上轮击杀";
    public string boss_fail_unkill = "BOSS挑战失败，无人击杀BOSS";
    /// <summary>
    /// Three slots run together between 每天 and 开启.
    /// </summary>
    public string boss_richTxt_open = "每天{0}{1}{2}开启";
    public string boss_auto_ing = "自动攻击中";
    public string boss_auto = "自动攻击";
    public string boss_start_fight = "开始战斗";
    public string boss_after_end = "后消失";
    public string boss_after_open = "后开启";
    public string boss_sliver_encourage = "银币鼓舞";
    public string boss_gold_encourage = "金币鼓舞";
    public string boss_attacked = "已攻击";
    public string boss_total_damage = "伤害总数";
    public string boss_cur_rank = "当前排名";
    public string boss_damage_add = "伤害加成";
    public string boss_attack = "攻 击";
    public string boss_award_preview = "奖励预览";
    public string boss_total_damage2 = "总伤害";
    public string boss_reward = "获得奖励";
    public string boss_times = "{0}次";
    public string boss_birth = "神兽已出世";
    /// <summary>
    /// Six slots in two triplets, one around each number.
    /// </summary>
    public string boss_richTxt_battle_sum1 = "本次挑战总伤害{0}{1}{2}（包括鼓舞加成伤害{3}{4}{5}）";
    public string boss_richTxt_battle_sum2 = "神兽未击杀，活动时间已到，本次你的伤害不计入伤害排行。";
    /// <summary>
    /// Five slots run together before 击杀.
    /// </summary>
    public string boss_richTxt_battle_sum3 = "神兽已被{0}{1}{2}{3}{4}击杀，本次你的伤害不计入伤害排行。";
    public string boss_activity_end = "上古神兽活动已结束，你的战绩如下";
    public string boss_exit = "退 出";
    public string boss_where_award = "在奖励中心领取你的奖励哦~";
    public string boss_damage_rank = "伤害排名";
    public string boss_finnal_kill = "最终击杀";
    public string boss_get_reward = "获得战利品";
    public string boss_damage_rank_reward = "伤害排行奖励";
    public string boss_finnal_kill_reward = "最终击杀奖励";
    public string boss_no_rank = "暂时无人上榜";
    public string boss_rank_hint = "伤害排名前三的玩家获得高额奖励哦~最终击杀的玩家会额外获得个人击杀奖励！";
    public string boss_reward_kill = "击杀奖励";
    /// <summary>
    /// Rank ranges. reward_rank takes one slot and rank_from_to takes two.
    /// </summary>
    public string boss_reward_rank = "伤害第 {0} 名";
    public string boss_reward_rank_end = "伤害第 {0} 名到以后";
    public string boss_reward_rank_from_to = "伤害第 {0} 到 {1} 名";
    public string boss_can_auto = "可进行自动攻击";
    public string boss_hint_sliver_cd = "银币鼓舞正在冷却倒计时中";
    public string boss_hint_full_damage_add = "伤害加成已达上限，不需要再鼓舞了";
    /// <summary>
    /// Ends with a space, and the value shown is appended after it.
    /// </summary>
    public string boss_hint_encourage_success = "鼓舞成功!伤害加成 ";
    public string boss_hint_full_damage_add2 = "伤害加成已达上限";
    public string boss_hint_encourage_fail = "鼓舞失败";
    public string boss_after_final = "后结束";
    public string boss_recover = "复 活";
    public string boss_after_recover = "后复活";
    #endregion

    #region VIP
    public string Vip_rechargeBtnLabel = "充 值";
    public string VipBox_haveBuy = "您已经购买过该宝箱";
    /// <summary>
    /// Four slots. Two VIP levels sit around the word 宝箱 and one parenthesised range.
    /// </summary>
    public string VipBoxBuy_goalRichText = "{0}VIP.{1}宝箱{2}(VIP.{3}及以上可购买)";
    public string VipBoxBuy_PriceStrLabel = "总价";
    public string VipBoxBuy_BuyBtnLabel = "购 买";
    public string VipBoxBuy_BuySuccess = "购买成功";
    public string Vip_CurStrLabel = "当前";
    public string Vip_MoreMoneyForLevel = "再充值{0}，即可升级为";
    public string Vip_VipBoxBtnLabel = "宝箱";
    public string Vip_HighestLevelStrLabel = "Vip等级已达上限";
    public string Vip_PowerStrLabel = "特权";
    public string Vip_AccumulateRechargeRt = "需要累计充值{0}";
    public string Vip_DayRewardLabel = "每日福利";
    #endregion

    #region 占星
    public string Astrology_AstrologyBtnLabel = "占 星";
    public string Astrology_FreeRefreshBtnLabel = "免费刷新";
    public string Astrology_RefreshBtnLabel = "刷新";
    /// <summary>
    /// Two slots, a count and a per-use gain.
    /// </summary>
    public string Astrology_AstrologyCount = "今日占星次数{0}（每次占星获得{1}）";
    public string Astrology_clickSelect = "点击选择要激活的星图块";
    public string Astrology_RefreshResultLabel = "刷新可以改变占星结果，获得想要的星图";
    public string Astrology_ActiveStarPicRT = "激活以下{0}块星图可获得{1}奖励";
    /// <summary>
    /// The NGUI code [ffce37] colours "1次", and [-] returns to the colour in effect before it.
    /// </summary>
    public string Astrology_TodayFreeRefreshLabel = "今日免费刷新 [ffce37]1次[-]";
    /// <summary>
    /// Four slots. The held count sits inside full-width parentheses as {2}.
    /// </summary>
    public string Astrology_ConsumeRefreshRt = "消耗{0}1个{1}（现有{2}）或{3}";
    public string Astrology_RuleTittle = "占星规则";
    /// <summary>
    /// A four-point rule text. The 50, 75 and 130 thresholds are literal.
    /// </summary>
    public string Astrology_RuleContent = "1.每次进行占星或者激活目标星象上的所有星象都可以获得星石奖励。\n\n2.获得的星石可以领取奖励，星石越多获得的奖励越多。\n\n3.每日凌晨0点重置占星次数、当日获得的星石数量以及领取奖励。\n\n4.达到50级和75级后可升级领取奖励内容，升级后130星的奖励内容不变，其他奖励每天0点随机刷新，有概率刷出神将元神、紫装碎片等稀有奖励";
    public string AstrologyReward_TitleLabel = "查看奖励";
    public string AstrologyReward_UpgradeRewardBtnLabel = "升级奖励";
    public string AstrologyReward_UpgradeRewardLevel = "主角Lv.{0}级可升级";
    public string AstrologyReward_UpgradeRewardHighestLevel = "奖励已达最高级";
    /// <summary>
    /// Two slots run together before the end.
    /// </summary>
    public string AstrologyReward_RefreshRemainCount = "今日剩余{0}次{1}";
    public string AstrologyReward_OneKeyTakeNeedLevel = "主角Lv.{0}开启";
    public string AstrologyReward_OneKeyTakeRewardRT = "当前{0}{1}";
    public string AstrologyReward_OneKeyTakeBtnLabel = "一键领取";
    public string AstrologyReward_UpgradeSuccess = "奖励升级成功！";
    public string AstrologyReward_RefreshSuccess = "刷新成功！";
    public string AstrologyReward_TakeSuccess = "领取成功！";
    #endregion

    #region 粉丝活动
    public string FansActi_XianLvPlanLabel = "仙侣计划";
    /// <summary>
    /// {0} and {1} each appear twice. One argument pair therefore wraps both 活动积分 and 仙侣化身 in the
    /// same way.
    /// </summary>
    public string FansActi_WinRT = "获取{0}活动积分{1}赢取{0}仙侣化身{1}";
    public string FansActi_ActivityScoreLabel = "活动积分";
    public string FansActi_BuyOutBtnLabel = "买 断";
    public string FansActi_RespectBtnLabel = "拜 访";
    public string FansActi_EveryDayRespectRT = "每天拜访偶像{0}次";
    public string FansActi_FirstChargeBtnLabel = "去充值";
    public string FansActi_EveryDayFirstChargeLabel = "每天首次充值任意额度";
    /// <summary>
    /// Three slots, with {0} and {2} at each end of the question.
    /// </summary>
    public string FansActi_SureBuyOutContentStr = "{0}确定要消耗{1}将活动积分达到上限吗？{2}";
    public string FansActi_BuyOutSuccss = "买断成功！积分已达上限，可以领奖了";
    public string FansActi_RespectSuccss = "拜访完毕，活动积分{0}";
    public string FansActi_RuleTittle = "活动规则";
    /// <summary>
    /// A four-point rule text. The 30 and 20 points are literal.
    /// </summary>
    public string FansActi_RuleContent = "1.活动积分累满后可领取仙侣道具——“马可化身”，使用后可获得全新的仙侣。\n\n2.通过每日拜访可获得30点积分。\n\n3.通过每日首次充值可获得20点积分。\n\n4.可一次性支付足够数量的金币购买剩余积分，直接获得奖励。";
    #endregion

    #region 每日任务
    public string DailyQuest_DescLabel = "点击任务快速前往~完成每日任务获得的积分可领取对应奖励";
    /// <summary>
    /// The 0点 reset hour is inside a red font tag as literal text.
    /// </summary>
    public string DailyQuest_DescTimeLabel = "每日任务的积分在每天<font name='FZY3JW' size='20' color='#ff003c'>0点</font>重置";
    public string DailyQuest_Progress = "进度";
    public string DailyQuest_count = "次";
    /// <summary>
    /// Two slots, the score in Arial and the reward after a space.
    /// </summary>
    public string DailyQuest_box_desc = "每日任务积分达到<font name='Arial' size='20' color='#ffe4b4'>{0}</font>,可获得 {1}";
    public string DailyQuest_titleName_zhanxingtai = "占星台";
    public string DailyQuest_titleName_shanggushenshou = "上古神兽";
    /// <summary>
    /// The score slot sits in a coloured font tag followed by 分.
    /// </summary>
    public string DailyQuest_needScore = "还需<font name='FZY3JW' size='20' color='#a5c442'> {0}分 </font>可领取";
    #endregion

    #region 开服狂欢

    #region 1.0
    public string op_giveAwardTimeLabel = "发奖时间";
	/// <summary>
	/// Seven fixed day captions. The numbers in the field names run from 1 to 7.
	/// </summary>
	public string op_number1="第一天";
	public string op_number2="第二天";
	public string op_number3="第三天";
	public string op_number4="第四天";
	public string op_number5="第五天";
	public string op_number6="第六天";
	public string op_number7="第七天";
	public string op_countdown = "狂欢倒计时";
    public string op_notInDays = "未达成领奖天数";
    public string op_notInDays2 = "未达到任务开启天数";
    public string op_histroyHighRank = "历史最高排名";
	/// <summary>
	/// Two slots: a cost after a cash img and an item count in green Arial.
	/// </summary>
	public string op_buySomting="你确定要消耗<img name='cash'></img>{0}购买<font name='Arial' color='#48ff00'>{1}</font><font  color='#48ff00'>件</font>物品吗？";
    public string op_titleName_dujie = "渡劫";
    public string op_titleName_shilianta = "试炼塔";
    public string op_titleName_chaoshenge = "超神阁";
    public string op_titleName_open_lv = "<font name='UI/Font/FZDHTJW' size='25' color='#fffdbe'>主角</font><font name='Arial' size='20'>Lv.{0}</font> <font name='UI/Font/FZDHTJW' size='25'>开启{1}</font>";
    /// <summary>
    /// The \" escapes put literal double quotes at both ends of the value. Two img tags name
    /// sprites inline.
    /// </summary>
    public string op_titleDesc = "\" 开服<img name='7'></img>日，每日好礼，<img name='mianfei'></img>领取\"";
    #endregion
    #region 成长
    /// <summary>
    /// Both are prefixes ending in "Lv." with no slot, so the level has to be appended from
    /// outside.
    /// </summary>
    public string gp_titleLabel = "成长基金Lv.";
    public string gp_playerLevel = "主角Lv.";
    public string gp_canBuyGrowPlan = "可购买成长计划";
    /// <summary>
    /// Two cash img tags each followed by one slot. For example, (1000, 5000) reads
    /// "种下…1000，收获…5000".
    /// </summary>
    public string gp_infoDescLabel = "你将开启成长计划，种下<img name='cash'></img>{0}，收获<img name='cash'></img>{1}";
    public string gp_canRecStr = "即可领取";
    #endregion

    #endregion

    #region 充值界面

    //月卡
    public string charge_buy_monthcard_success = "购买月卡成功";
    /// <summary>
    /// Month-card texts. The unend hint below takes a day count before \n.
    /// </summary>
    public string charge_recieve_reward = "每天在奖励中心领取";
    public string charge_monthcard_unend_hint = "当前你的月卡还有{0}天到期\n请到期了再来买吧~";
    
    //季卡
    public string charge_buy_seasoncard_success = "购买季卡成功";
    /// <summary>
    /// Season-card texts follow the same pattern as the month-card group.
    /// </summary>
    public string charge_daily_seasoncard_reaward = "每天可领取季卡奖励";
    public string charge_seasoncard_unend_hint = "当前你的季卡还有{0}天到期\n请到期了再来买吧~";
    public string charge_go_reward = "去领奖";

    //首充
    public string charge_first_charge_success = "首次充值成功!";
    /// <summary>
    /// 获得 is a single word meant to sit before a reward shown elsewhere.
    /// </summary>
    public string charge_get = "获得";
    public string charge_first_charge_reward_hint = "首充礼包已发到奖励中心哦~";

    //购买金币
    public string charge_success = "充值成功!";
    /// <summary>
    /// Charge result messages. charge_total_get_gold takes the gold amount.
    /// </summary>
    public string charge_fail = "未能成功支付";
    public string charge_total_get_gold = "总共实得：{0}金币";
    public string charge_money = "元";
    public string charge_day_total = "天 总计";
    public string charge_monthcard_desc = "点击查看月卡奖励内容";
    public string charge_seasoncard_desc = "点击查看季卡奖励内容";
    public string charge_firstcharge_desc = "（月卡、季卡不参与活动）";

    public string charge_vip_bt = "特 权";
    public string charge_seasonCard_remain = "当前季卡剩余";
    public string charge_seasonCard_desc1 = "史上最划算季卡";//len:25*1
    public string charge_reward_after_buy = "购买后即获得";//len:25*1
    /// <summary>
    /// Rich text with nested gradient and effect spans inside a titled font. It has no slots.
    /// </summary>
    public string charge_seasonCard_desc = "购买后，每天可在 <font name='UI/Font/FZDHTJW' size='25' color='#fffdbe'><gradient topColor='#fffce1' bottomColor='#eabc85'><effect style='outline' color='#773f0b' x='2' y='2'>精彩活动</effect></gradient></font> 中领取奖励";//len:25*2

    public string charge_renew = "续 费";
    public string charge_monthCard_remain = "当前月卡剩余";

    public string charge_reward_after_buy2 = "购买月卡后立即获得";//len:25*1
    /// <summary>
    /// The \n splits the description over two lines.
    /// </summary>
    public string charge_monthCard_desc = "今天开始，每天零点后可在月卡奖励\n中领取缤纷好礼哦~";//len:25*2

    public string charge_monthCard_renew_desc = "月卡有效期延长至";
    public string charge_seasonCard_renew_desc = "季卡有效期延长至";
    /// <summary>
    /// The full-width currency sign ￥ is stored as its own field, apart from any amount.
    /// </summary>
    public string charge_money_flag = "￥";
    public string charge_extra_give = "另 赠";
    /// <summary>
    /// A five-point rule text with full-width "．" numbering. The 420, 3 and 30 day figures are
    /// literal.
    /// </summary>
    public string charge_monthCard_rule = "1．当充值金币累计达到420金币时，可获得一张月卡。\n\n2．当已经拥有月卡且月卡剩余时间大于3天时，进行的充值不会为月卡累积金币 。\n\n3．充值时赠送的金币不会为月卡累积金币。\n\n4．一张月卡的有效时间为30天，有效期内每日都可领取月卡奖励。\n\n5．月卡可以续费，当前月卡有效期剩余3天时，才可继续为月卡充值。再次获得月卡成功后，月卡有效期天数进行累加。";
    public string charge_monthCard_rule_title = "月卡规则";
    #endregion

    #region 精彩活动备用
    /// <summary>
    /// Labels for the activity reward panel. activityreward_dayname holds a unit word for use
    /// beside a number.
    /// </summary>
    public string activityreward_time = "活动时间";
    public string activityreward_countdown = "活动倒计时";
    public string activityreward_dayname = "天";
    public string activityreward_charge = "充 值";
    #endregion

    #region 充值奖励

    public string payrewards_allpay = "当前累计充值";
    /// <summary>
    /// Three rich-text tips share this markup pattern. The effect colour carries eight hex digits,
    /// unlike the six used elsewhere.
    /// </summary>
    public string payrewards_tips = "活动期间，<font size='22' color='#ffffff'><gradient topColor='#ffba00' bottomColor='#de5900'><effect color='#652b05de' >累计充值 </effect></gradient></font>达到相应数量\n即可领取<font size='22' color='#ffffff'><gradient topColor='#ffba00' bottomColor='#de5900'><effect color='#652b05de' > 对应奖励</effect></gradient></font>";
    #endregion

    #region 消费奖励

    public string costrewards_allcost = "当前累计消费";
	public string costrewards_tips = "活动期间，<font size='22' color='#ffffff'><gradient topColor='#ffba00' bottomColor='#de5900'><effect color='#652b05de' >累计消费 </effect></gradient></font>达到相应数量\n即可领取<font size='22' color='#ffffff'><gradient topColor='#ffba00' bottomColor='#de5900'><effect color='#652b05de' > 对应奖励</effect></gradient></font>";
    #endregion


    #region 任务奖励

    public string taskreawards_tips = "活动期间，完成<font size='22' color='#ffffff'><gradient topColor='#ffba00' bottomColor='#de5900'><effect color='#652b05de' > 指定任务</effect></gradient></font>，\n即可领取<font size='22' color='#ffffff'><gradient topColor='#ffba00' bottomColor='#de5900'><effect color='#652b05de' > 对应奖励</effect></gradient></font>";

    #endregion

    #region 活动登录奖励

    /// <summary>
    /// A fixed label. The login count is shown apart from it.
    /// </summary>
    public string loadrewards_allload = "当前累计登录";
    #endregion

    #region 贡献时间工具

    public string timeUtil_todayContribute = "今天已贡献";
    /// <summary>
    /// One slot for a day count. The 7-day variant below writes its number literally.
    /// </summary>
    public string timeUtil_countTimeContribute = "{0}天未贡献";
    public string timeUtil_7Contribute = "7天未贡献";
    public string timeUtil_notContribute = "还未发生";
    public string timeUtil_justNow = "刚刚";
    /// <summary>
    /// Relative-time suffixes with no slot. The count has to be joined in front of them.
    /// </summary>
    public string timeUtil_minute = "分钟前";
    public string timeUtil_hour = "小时前";
    public string timeUtil_day = "天前";
    public string timeUtil_month = "月前";
    /// <summary>
    /// Four slots. For example, (2024, 3, 5, 14) renders as "2024年3月5日14时" without zero padding.
    /// </summary>
    public string timeUtil_format = "{0}年{1}月{2}日{3}时";
    #endregion

    #region 单笔充值活动
    public string payOnceActivity_endTime = "活动截止时间";
    public string payOnceActivity_awardsEndTime = "领奖截止时间";
    /// <summary>
    /// Rich text with two gradient spans and \n breaks, and no slots.
    /// </summary>
    public string payOnceActivity_tipsDesc = "活动期间，每天<font size='22' color='#ffffff'><gradient topColor='#ffba00' bottomColor='#de5900'><effect color='#652b05de' >单笔充值</effect></gradient></font>指定\n金额，将获得<font size='22' color='#ffffff'><gradient topColor='#ffba00' bottomColor='#de5900'><effect color='#652b05de' >豪华资源好礼</effect></gradient></font>\n稀缺资源天天送！";
	#endregion

    #region  月卡每日奖励

    /// <summary>
    /// Season-card daily reward labels. The texts mention a month card.
    /// </summary>
    public string seasoncard_claim_success = "领取成功";
    public string seasoncard_desc = "主人，获得月卡后每天都来领取奖励哦";
    public string seasoncard_reamain_day = "月卡剩余天数";
    public string seasoncard_buy = "去充值";
    public string seasoncard_claim = "领取";
    public string seasoncard_title = "月卡每日奖励";
    public string seasoncard_charged = "累计充值";
    public string seasoncard_give = "赠送";
    public string seasoncard_curCharged = "当前充值";
    public string seasoncard_rule_extra = "不包括额外赠送金币";
    #endregion

    #region 特殊活动
    /// <summary>
    /// lmtAct_ fragments. 挑战上古神兽可以, 获得 and 大量声望 read as consecutive pieces of one sentence.
    /// </summary>
    public string lmtAct_level_unenough = "等级不足";
    public string lmtAct_open_level_desc = "开启需要主角等级：";
    public string lmtAct_level = "级";
    public string lmtAct_player = "主角";
    public string lmtAct_open = "开启";
    public string lmtAct_daily = "每天";
    public string lmtAct_fight_boss = "挑战上古神兽可以";
    public string lmtAct_recieve = "获得";
    public string lmtAct_reward = "大量声望";
    public string lmtAct_click_go = "点击前往";
    public string lmtAct_coming = "敬请期待";
    public string lmtAct_coming2 = "敬请期待啦";


    public string lmtAct_arenaTitle = "竞技场奖励翻倍";
    /// <summary>
    /// Rich text with \n breaks and a closing note in parentheses. The doubled rewards are stated
    /// in prose.
    /// </summary>
    public string lmtAct_arenaDesc = "活动期间，<font name='UI/Font/FZDHTJW' size='20' color='#ffffff'><gradient topColor='#f8e34a' bottomColor='#ff9f2a'><effect style='outline' color='#6f1219' x='2' y='2'>每天的竞技场排名奖励结算双倍啦！！</effect></gradient></font>\n小伙伴们赶快进入竞技场争夺排名吧，奖励拿到手软~\n（幸运排名不参加活动）";
    public string lmtAct_magicWeaponTitle = "法宝幻境奖励翻倍";
    public string lmtAct_magicWeaponDesc = "活动期间，<font name='UI/Font/FZDHTJW' size='20' color='#ffffff'><gradient topColor='#f8e34a' bottomColor='#ff9f2a'><effect style='outline' color='#6f1219' x='2' y='2'>法宝幻境中的法宝碎片双倍掉落啦~</effect></gradient></font>\n想要获得强力法宝，就是现在啦！！\n赶快去收集法宝碎片吧~";
    #endregion

    #region 通知
    /// <summary>
    /// Notification texts with no slots.
    /// </summary>
    public string notify_Pantao = "蟠桃盛宴开始了，快来补充体力吧，不要错过哦！";
    public string notify_energy = "体力已经补满，可以上线继续战斗啦！";
    public string notify_boss = "上古神兽又出现啦！人傻声望多，快来一起群殴！";
    #endregion

    #region 捉妖幻境

    /// <summary>
    /// Catch-monster purchase and attempt messages split by VIP case. None takes a slot.
    /// </summary>
    public string catchMonster_name = "捉妖幻境";
    public string catchMonster_cant_buy_need_vip = "暂时不能购买挑战次数，提升Vip等级可增加购买次数";
    public string catchMonster_no_buy_count = "今日所有购买次数已用完，明天再来吧";//为Vip用户增加了提示内容
    public string catchMonster_no_fight_count_up_vip = "今日挑战次数已用完，提升Vip等级可增加购买次数";
    public string catchMonster_no_fight_count = "今日所有挑战次数都已用完，明天再来吧";

    public string catchMonster_rule_name = "捉妖幻境规则";
    /// <summary>
    /// The three daily attempts are literal text.
    /// </summary>
    public string catchMonster_rule = "1.捉妖幻境每天可以挑战3次\n\n2.捉妖幻境中只有当天开启的副本才可以挑战\n\n3.每次挑战副本都有几率获得神将的元神\n\n4.挑战次数不足时可以付费购买";

    public string catchMonster_open_day_hint = "此副本每周{0}开启";

    public string catchMonster_chip_count = "现有碎片";
    public string catchMonster_can_get = "可获得";
    /// <summary>
    /// One slot for the day word. The seven-entry catchMonster_dayStrs array, declared just after
    /// the next field, holds words of that kind from 一 to 日.
    /// </summary>
    public string catchMonster_open_day = "每周{0}开启";
    
	//rich text
    public string[] catchMonster_dayStrs = new string[]{"一", "二", "三", "四", "五", "六", "日"};
    public string catchMonster_today_count = "今日挑战次数";
    /// <summary>
    /// The array that follows holds four rich-text entries. The first three differ only in the race
    /// of awakening stone. The fourth starts with 和 ("and"), so it reads as a continuation of text
    /// shown before it.
    /// </summary>
    public string catchMonster_fight_energy = "每次挑战消耗";

	//rich text
    public string[] catchMonster_awake_reward_descs =new string[]{"<font name='UI/Font/FZDHTJW' size='20' color='#a267fa'>神魂</font>和<font name='UI/Font/FZDHTJW' size='20' color='#aeff00'>魔族觉醒石</font>\n有几率得<font name='UI/Font/FZDHTJW' size='20' color='#ffffff'><gradient topColor='#ffdb7b' bottomColor='#fd9a26'><effect style='outline' color='#281710' x='2' y='2'>觉醒装备</effect></gradient></font>",
		"<font name='UI/Font/FZDHTJW' size='20' color='#a267fa'>神魂</font>和<font name='UI/Font/FZDHTJW' size='20' color='#aeff00'>仙族觉醒石</font>\n有几率得<font name='UI/Font/FZDHTJW' size='20' color='#ffffff'><gradient topColor='#ffdb7b' bottomColor='#fd9a26'><effect style='outline' color='#281710' x='2' y='2'>觉醒装备</effect></gradient></font>",
		"<font name='UI/Font/FZDHTJW' size='20' color='#a267fa'>神魂</font>和<font name='UI/Font/FZDHTJW' size='20' color='#aeff00'>佛族觉醒石</font>\n有几率得<font name='UI/Font/FZDHTJW' size='20' color='#ffffff'><gradient topColor='#ffdb7b' bottomColor='#fd9a26'><effect style='outline' color='#281710' x='2' y='2'>觉醒装备</effect></gradient></font>",
		"和<font name='UI/Font/FZDHTJW' size='20' color='#a267fa'>神魂</font>\n有几率得<font name='UI/Font/FZDHTJW' size='20' color='#ffffff'><gradient topColor='#ffdb7b' bottomColor='#fd9a26'><effect style='outline' color='#281710' x='2' y='2'>觉醒装备</effect></gradient></font>"};
    /// <summary>
    /// Damage-double labels for the three races.
    /// </summary>
    public string catchMonster_double_damage_xian = "仙族神将伤害翻倍";
    public string catchMonster_double_damage_fo = "佛族神将伤害翻倍";
    public string catchMonster_double_damage_mo = "魔族神将伤害翻倍";
    #endregion

    #region 刷新神将
    /// <summary>
    /// Refresh screen captions. refreshGenLabel_free begins with 后, reading as a suffix to a time
    /// shown in front.
    /// </summary>
    public string refreshGenLabel_findTreasure = "仙境寻宝";
    public string refreshGenLabel_lookHero = "查看神将";
    public string refreshGenLabel_refreshPreView = "寻宝预览";
    public string refreshGenLabel_nextFree = "下次寻宝免费";
    public string refreshGenLabel_continue = "继续寻宝";
    public string refreshGenLabel_getHero = "额外获赠神将";
    public string refreshGenLabel_tenTimes = "寻宝10次";
    public string refreshGenLabel_free = "后免费";
    public string refreshGenLabel_storehouse = "宝藏";
    public string refreshGenLabel_preView = "预览";
    /// <summary>
    /// Gradient spans wrapped in effect tags with style 'none'.
    /// </summary>
    public string refreshGenLabel_preViewTips = "各地寻宝可以获得<effect style='none' ><gradient topColor='#ffffff' bottomColor='#ffe485'>大量银币</gradient></effect>~还可以获赠<effect style='none' ><gradient topColor='#ffffff' bottomColor='#ffe485'>强力神将</gradient></effect>哦~";

    public string refreshGen_mustGive = "必送";
    public string refreshGen_hero = "神将";

    //中间靠上
	//currentRefreshState == REFRESH_STATE_NORMAL
    public string refreshGen_consumeItem = "消耗<gradient topColor='#A5C442' bottomColor='#A5C442'>{0}<img name='kaq'></img><font name='Arial'>1</font></gradient>\n<font size='20'>现有（<font name='Arial' color='#{2}'>{1}</font>）</font>";
    //REFRESH_STATE_FREE
    public string refreshGen_free = "当前寻宝免费";

    /// <summary>
    /// The cash img sets basewidth='30'. {1} fills the colour after '#', and {0} is the amount.
    /// </summary>
    public string refreshGen_consume = "消耗<img name='cash' basewidth='30'></img><font name='Arial' color='#{1}'>{0}</font>";

    //中间靠下
    public string refreshGen_storageItem = "<img name='kaq'></img><font name='Arial'>1</font>(现有<font name='Arial' color='#{1}'>{0}</font>)";
    
    //顶部靠下
    //必送5星神将
    public string refreshGen_fiveStar = "本次寻宝必赠<font color='#a267fa'>五星神将</font>";
    //再寻n次后，下次寻宝必赠5星神将
    public string refreshGen_nextFiveStar = "再寻<font name='Arial'>{0}</font>次后，下次寻宝必赠<font color='#a267fa'>五星神将</font>";

    /// <summary>
    /// Three slots: the name {0}, and {1} and {2} as bare hex for the gradient's top and bottom
    /// colours.
    /// </summary>
    public string refreshGen_giveGen = "必赠<effect style='none'><gradient topColor='#{1}' bottomColor='#{2}'>{0}</gradient></effect>神将";
    #endregion

    #region 新手首次神将刷新提示
    /// <summary>
    /// The coloured phrase uses a font path with a size attribute and has no slot.
    /// </summary>
    public string firstRefreshGeneral_Tip = "首次寻宝十次必出 <font color='#de5518' name='UI/Font/FZY3JW' size='20'>橙色神将</font>";
    #endregion

    #region 限时神将

    /// <summary>
    /// Time unit words. limRG_min and limRG_min_all are two forms of the minute unit.
    /// </summary>
    public string limRG_day = "天";
    public string limRG_hour = "小时";
    public string limRG_min = "分";
    public string limRG_min_all = "分钟";
    public string limRG_myScore = "我的积分";
    public string limRG_nonOnRank = "未上榜";
    public string limRG_60Socre = "积分达60分";
    public string limRG_RankNum = "第{0}名";
    /// <summary>
    /// Two slots with an ASCII tilde between them. For example, (4, 10) gives "第4~10名".
    /// </summary>
    public string limRG_RankNum_Between = "第{0}~{1}名";
    public string limRG_ActiveCutDownTime = "活动倒计时";
    public string limRG_refreshGenPreview = "神将预览";
    /// <summary>
    /// The 1 in the text is literal.
    /// </summary>
    public string limRG_refreshGenRand = "可以在以下神将中随机获得 1个";
    #endregion

    #region 效果
    /// <summary>
    /// Effect labels. A value or percentage is shown beside each label, not inside it.
    /// </summary>
    public string effect_addCrit = "暴击率";
    public string effect_addAvoidCrit = "免爆率";
    public string effect_addParry = "格挡率";
    public string effect_addMiss = "闪避率";
    public string effect_addFinalDamage = "最终伤害";
    public string effect_addAvoidFinalDamage = "最终免伤";
    public string effect_addPhyDefPercent = "物理防御";
    public string effect_addMagicDefPercent = "法术防御";
    public string effect_addMagicValue = "初始法力";
    public string effect_addMonsterAddDamage = "对魔族伤害增加";
    public string effect_addGodAddDamage = "对仙族伤害增加";
    public string effect_addBuddhaAddDamage = "对佛族伤害增加";
    public string effect_addNeutralAddDamage = "对中立伤害增加";
    public string effect_addMonsterReduceDamage = "受到魔族伤害减少";
    public string effect_addGodReduceDamage = "受到仙族伤害减少";
    public string effect_addBuddhaReduceDamage = "受到佛族伤害减少";
    public string effect_addNeutralReduceDamage = "受到中立伤害减少";
    public string effect_addPhyAddDamage = "物理伤害增加";
    public string effect_addMagicAddDamage = "法术伤害增加";
    public string effect_addPhyReduceDamage = "物理抗性增加";
    public string effect_addMagicReuceDamage = "法术抗性增加";
    public string effect_addAddDamage = "伤害加深";
    public string effect_addReduceDamage = "伤害减免";
    public string effect_addDefPercent = "防御";
    public string effect_addHit = "命中";
    /// <summary>
    /// These three begin with 生命， or with a comma, so they only read correctly after text placed in
    /// front of them.
    /// </summary>
    public string effect_hp_add_damage = "生命，造成伤害提高";
    public string effect_hp_reduce_damage = "生命，受到伤害降低";
    public string effect_be_attack_add_damage = "，对其造成伤害提高";
    #endregion

    #region 斗魂
    /// <summary>
    /// A hint with no slot. Note the trailing space after the semicolon in the source only.
    /// </summary>
    public string fightSpirit_helpTips = "进行灵修可获得斗魂，进行召唤更有机会获得高级斗魂"; 
    public string fightSpirit_upgradeConfirm = "当前有高等级斗魂将被吞噬,是否确认要升级？";
    public string fightSpirit_tipsLabel = "暂无斗魂";
    public string fightSpirit_descLabel = "快去灵修吧，可以获得大量斗魂！";
    public string fightSpirit_fightNum = "斗魂数量";
    public string fightSpirit_fightTip = "点击选吞噬的斗魂";
    public string fightSpirit_select_byStar = "按星级选择";
    public string fightSpirit_fightSp_max = "当前斗魂等级已达最大上限";
    /// <summary>
    /// One slot for the maximum number consumed at once.
    /// </summary>
    public string fightSpirit_eat_theMaxNum = "每次最多只能吞噬{0}个斗魂";
    public string fightSpirit_bagNoFightSp = "背包暂无斗魂";
    /// <summary>
    /// Ends with an ASCII colon, followed by a value shown elsewhere.
    /// </summary>
    public string fightSpirit_addExp = "经验:";
	#endregion

	#region 奖励中心
	/// <summary>
	/// Award center source labels. Field names in capitals and text are independent of each other.
	/// </summary>
	public string awardC_titleName = "奖励中心";
	public string awardC_RCT_ArenaLucky="竞技场幸运奖励";
	public string awardC_RCT_ArenaRank="竞技场排名奖励";
	public string awardC_RCT_System="系统奖励";
    public string awardC_RCRF_Tower = "试炼塔奖励";
    public string awardC_RCRF_GMT = "GMT邮件发送的奖励";
    public string awardC_RCRF_WorldBoss_Rank = "上古神兽伤害排行奖励";
    public string awardC_RCRF_RCRF_WorldBoss_Kill = "上古神兽击杀奖励";
    public string awardC_RCRF_RCRT_ASTROLOGY = "占星奖励";
    public string awardC_RCRT_FIRST_VOUCH = "首充奖励";
    public string awardC_RCRF_RCRT_GUILDPVE = "宗门秘境积分奖励";
    public string awardC_RCRT_LIMIT_REFRESH_SCORE = "限时神将积分奖励";
    public string awardC_RCRT_LIMIT_REFRESH_RANK = "限时神将排行奖励";
    public string awardC_RCRT_VIP_MONTH = "月卡奖励";
    public string awardC_RCRT_ARENA_BEST_RANK = "竞技场最高排名奖励";
    public string awardC_RCRF_TowerMulti = "试炼塔扫荡奖励";
    public string awardC_RCRF_OpenServer = "开服狂欢未领取奖励";
    public string awardC_RCRF_ArenaRank_Extra = "竞技场翻倍活动奖励";
    public string awardC_DUP_USER_NAME = "合服重名补偿";
    public string awardC_DUP_FACTION_NAME = "合服宗门重名补偿";
    public string awardC_MERGE_REWARD = "合服奖励";
    public string award_MERGE_DAYS = "合服补偿";
    public string award_FACEBOOK = "FaceBook奖励";
    public string award_RCRF_CAVE = "探宝收益";
    /// <summary>
    /// Four slots, each in an Arial size-18 font tag, between 年, 月, 日 and 时.
    /// </summary>
    public string awardC_TimeInfo = "<font name='Arial' size='18' >{0}</font>年<font name='Arial' size='18'>{1}</font>月<font name='Arial' size='18' >{2}</font>日<font name='Arial' size='18'>{3}</font>时";
	#endregion

	#region 宗门秘境
    public string factionPve_name = "宗门秘境";
    /// <summary>
    /// Three slots: the cost pair and the target level.
    /// </summary>
    public string factionPve_upgrade_desc = "确定要消耗{0}{1}将宗门秘境升级至{2}吗?";
    public string factionPve_rule_title = "宗门秘境规则";
    /// <summary>
    /// A six-point rule text. The opening hours are literal.
    /// </summary>
    public string factionPve_rule = "1.宗门秘境每天10:00点-20:00点开启，开启时间内宗门中的所有成员都可以进入，其余时间不可以进入\n\n2.当宗门秘境建筑等级达到对应副本的开启等级，会自动开启对应的副本\n\n3.宗门成员可以进入副本选择不同难度的怪进行挑战\n\n4.玩家每次挑战成功后会获得奖励和积分\n\n5.每日20:00根据宗门成员获得的总积分进行奖励结算\n\n6.宗门获得的总积分越多奖励越丰厚";

    public string factionPve_into = "进入";
    public string factionPve_buy = "购买";
    /// <summary>
    /// Ends with &lt;br&gt;&lt;/br&gt;, so whatever is shown after it starts on a new line.
    /// </summary>
    public string factionPve_unOpen = "副本未开启<br></br>";
    public string factionPve_open_until_last = "通过前一关开启";
    public string factionPve_open_level = "宗门秘境Lv.{0}开启";
    public string factionPve_open_tommorow = "此副本明天{0}自动开启";
    public string factionPve_zero_buy_count = "今日剩余购买次数为0";
    /// <summary>
    /// Three slots: two times and the action.
    /// </summary>
    public string factionPve_open_time_desc = "宗门秘境每天{0}~{1}开启，开启时间内才能{2}";

    public string factionPve_no_fight_count = "挑战次数不足！";

    /// <summary>
    /// factionPve_sure_buy, dot_buy, once, buy_count_desc, desc2 and count_unit read as consecutive
    /// pieces of one purchase prompt, with the cost, VIP level and counts to be joined between
    /// them.
    /// </summary>
    public string factionPve_sure_buy = "确定花费";
    public string factionPve_dot_buy = "，购买";
    public string factionPve_once = "1次";
    public string factionPve_buy_count_desc = "挑战次数吗？\n（你是Vip";
    public string factionPve_buy_count_desc2 = "，今日可购买";
    public string factionPve_count_unit = "次";
    public string factionPve_buy_count_success = "购买成功，挑战次数+1";

    public string factionPve_cant_buy_hint = "当前还有剩余挑战次数，不可购买";

    public string factionPve_upgrade_success = "升级成功";

    public string factionPve_fight = "挑战";

    public string factionPve_upgraded_hint = "当前宗门秘境已升级";

    /// <summary>
    /// These two read as halves around a score. buy_count_desc holds a \n inside its text.
    /// </summary>
    public string factionPve_event_brother1 = "宗门的兄弟暗中相助，额外获得了";
    public string factionPve_event_brother2 = "积分！\n快找兄弟们痛饮一杯吧";
    /// <summary>
    /// Two slots for a score range.
    /// </summary>
    public string factionPve_score = "积分 {0}~{1}";
    public string factionPve_daily = "每天";
    public string factionPve_open = "开放";
    public string factionPve_building_full_level = "当前建筑已达满级";
    public string factionPve_today_reamin_count = "今日剩余挑战次数";
    public string factionPve_progress = "通关进度";
    public string factionPve_unlocked_tommorow_open = "已解锁，明天开启";
    public string factionPve_pass = "通关";
    public string factionPve_comming = "敬请期待";
    public string factionPve_upgrade_need = "升级所需";

    /// <summary>
    /// Score and rank labels. None has a slot.
    /// </summary>
    public string factionPve_faction_total_score = "今日宗门总积分";
    public string factionPve_today_player_score = "今日个人积分";
    public string factionPve_score_reward = "积分奖励";
    public string factionPve_reward_hint = "在奖励中心领取积分奖励";
    public string factionPve_total_rank = "今日你的排名";
    public string factionPve_player_no_rank = "未上榜";
    public string factionPve_no_rank = "暂时无人上榜";
    public string factionPve_score_simple = "积分";

    public string factionPve_recommond_fight = "推荐战力";
    public string factionPve_player_score = "个人积分";
    public string factionPve_damage_stats = "伤害统计";
    public string factionPve_quit = "退出";

    public string factionPve_get_score = "获得积分";
    /// <summary>
    /// Plain notice with no slot.
    /// </summary>
    public string factionPve_upgraed_data_hint = "宗门副本已升级，此次挑战无效";
    public string factionPve_no_reduce_count_hint = "（不扣除挑战次数）";
    public string factionPve_player_contribution = "个人贡献";
    public string factionPve_random_event = "随机事件";
    public string factionPve_random_drop_desc = "怪物身上携带了宝物，你没发现吧，快领走吧！";
	#endregion

    #region 道具
    /// <summary>
    /// propItem_ messages and captions. The 去 labels each name a destination action.
    /// </summary>
    public string propItem_recieve_sucess = "领取成功！";
    public string propItem_no = "没有";
    public string propItem_no_opened = "没有可开启的";
    public string propItem_cant_int_famous_hint = "当前还没有获得4星或4星以上神将，无法进入超神阁";
    public string propItem_pet_house = "御灵阁";
    public string propItem_go_xl = "去洗炼";
    public string propItem_go_jj = "去进阶";
    public string propItem_go_jl = "去精炼";
    public string propItem_go_sl = "去送礼";
    public string propItem_go_xj = "去献祭";
    public string propItem_go_zd = "去战斗";
    public string propItem_go_sd = "去商店";
    public string propItem_go_lx = "去灵修";
    public string propItem_go_db = "去夺宝";
    public string propItem_go_jh = "去进化";
    public string propItem_go_qh = "去强化";
    public string propItem_go_xb = "去寻宝";
    public string propItem_go_bs = "去变身";
    public string propItem_go_py = "去培养";
    public string propItem_go_jx = "去觉醒";
    public string propItem_go_sx = "去刷新";
    public string propItem_go_gm = "去改名";
    public string propItem_go_zx = "去占星";
    public string propItem_go_xh = "去驯化";
    public string propItem_go_xs = "去洗髓";
    public string propItem_random_gift = "随机礼包奖励";
    public string propItem_open_box_success = "宝箱开启成功！";
    /// <summary>
    /// A fragment with no number, so the count has to be joined after it.
    /// </summary>
    public string propItem_once_max_sale = "一次最多出售";
    public string propItem_click_select_item = "点击选择你想要的1件物品";

    public string propItem_open_gift = "礼包开启";
    public string propItem_item_detail = "道具详情";
    public string propItem_use = "使用";
    public string propItem_use_hint = "使用提示";
    /// <summary>
    /// The 50-per-use limit is literal.
    /// </summary>
    public string propItem_once_use_max_count = "每次限用50个";
    public string propItem_max = "最大";
    public string propItem_click_sale_hint = "点击选择要出售的道具";
    #endregion

    #region 仙侣
    /// <summary>
    /// The 【】 brackets are full-width and are part of each label.
    /// </summary>
    public string coupletrain_labelTrain = "【培养】";
    public string coupletrain_labelBlood = "【仙侣回血】";
    public string coupletrain_labelUpgrade = "【升级】";
    public string coupletrain_name = "仙侣";
    public string coupletrain_level = "仙侣等级";
    public string coupletrain_train = "培 养";
    public string coupletrain_quicktrain = "一键培养";
    public string coupletrain_cost = "消耗：";
    public string coupletrain_change = "变 身";
    public string coupletrain_maxLevel = "已满级";
    public string coupletrain_levelUp = "培养等级+1";
    /// <summary>
    /// One percentage slot in bold green Arial, followed by a literal %. For example, 20 renders
    /// "20%".
    /// </summary>
    public string coupletrain_skill_pre_desc = "最后一回合开始时，仙侣有<font name='Arial' size='22' color = '#88d52c'><b>{0}%</b></font>几率";
    /// <summary>
    /// Two slots: a skill name and a percentage. The % is literal.
    /// </summary>
    public string coupletrain_getskill_desc = "每次提升<font name='UI/Font/FZDHTJW' size='20'>{0}</font><font name='Arial' size='22' color = '#88d52c'><b>{1}%</b></font>伤害";
    public string coupletrain_coupleskill_desc = "每回合结束时，回复全体上阵神将<font name='Arial' size='22' color = '#88d52c'><b>{0}%</b></font>血量";
    public string coupletrain_upskill_desc1 = "{0}触发几率提升<font name='Arial' size='22' color = '#88d52c'><b>{1}%</b></font>";
    public string coupletrain_upskill_desc2 = "仙侣回血效果提升<font name='Arial' size='22' color = '#88d52c'><b>{0}%</b></font>";
    public string coupletrain_rule_title = "仙侣规则";
    public string coupletrain_rule = "1、点击“培养”可消耗一定道具或金币，提升当前仙侣的技能效果，并增加仙侣等级经验\n\n2、升级可提升仙侣援护技能的触发几率、增强仙侣回血buff的恢复效果\n\n3、点击“一键培养”可直接消耗一定的道具或金币，对仙侣等级进行连续强化，并增加经验累值";
    
    public string coupletrain_change_tip = "您的仙侣已经变身，是否继续变身";
    /// <summary>
    /// Three slots: bare hex for '#{0}', an item name, and the held amount in bold.
    /// </summary>
    public string coupletrain_cost_tip1 = "选择此方式将一直培养至仙侣升级或者耗光 <img name='coupleTrain'></img><font color='#{0}'>{1}</font>，（现有<font name='Arial' size='22'><b>{2}</b></font>），确定要进行吗？";
    /// <summary>
    /// Same sentence as the one above, but with the item and its colour fixed, so only the held
    /// amount {0} remains.
    /// </summary>
    public string coupletrain_cost_tip2 = "选择此方式将一直培养至仙侣升级或者耗光 <img name='cash'></img><font color='#83cc2c'>金币</font>，（现有<font name='Arial' size='22'><b>{0}</b></font>），确定要进行吗？";
    #endregion

    #region 仙侣技能
    public string couple_effect = "效果";
    public string couple_trigger = "触发";
    public string couple_addBlood = "回血";

	/// <summary>
	/// One percentage slot. The surrounding light colour is set by the outer font tag.
	/// </summary>
	public string couple_triggerEffect = "<font color='#FFDCC2'>战斗最后一轮开始时<font name='Arial' size='22' color='#88d52c'><b>{0}%</b></font>几率触发</font>";
	public string couple_bloodEffect = "<font color='#FFDCC2'>回合结束时回复全体上阵神将<font name='Arial' size='22' color='#88d52c'><b>{0}%</b></font>的血量</font>";
    #endregion

    #region 灵修
    /// <summary>
    /// Spirit feature captions. The 10 and 50 counts are literal.
    /// </summary>
    public string spirituality_calldragon="召唤";
    public string spirituality_spir="灵修";
    public string spirituality_spir_ten="灵修10次";
    public string spirituality_spir_fifty="灵修50次";
    /// <summary>
    /// Two slots, the VIP level and then the protagonist level.
    /// </summary>
    public string spirituality_open_tips="Vip{0} 或 主角Lv.{1}开启功能";

    //召唤神灵
    public string callgods_title="召唤神灵";
    /// <summary>
    /// One slot inside green Arial between the full-width parentheses.
    /// </summary>
    public string callgods_tips="优先消耗<img name='dragIcon'></img><font name='UI/Font/FZDHTJW' size='20' color='#ffffff'><effect style='outline' color='#4b300a' x='1' y='1'><gradient topColor='#fffbc9' bottomColor='#f2bf76'>召灵牌</gradient></effect></font><font size='20' color='#48ff00'>（现有</font> <font name='Arial'  size='20' color='#48ff00'>{0}</font><font size='20' color='#48ff00'>）</font>";
    public string callgods_count = "召唤 {0} 次";
    /// <summary>
    /// The 1 and 10 are literal white Arial text.
    /// </summary>
    public string callgods_auto_one="自动召唤<font name='Arial' size='20' color='#ffffff'>1</font>次";
    public string callgods_auto_ten="连续召唤<font name='Arial' size='20' color='#ffffff'>10</font>次";
    public string callgods_and="或";

    /// <summary>
    /// One slot for the extra gain.
    /// </summary>
    public string callgods_ex_get = "召唤 额外获得 {0}";

    public string callgods_result_title="召唤10次";
    public string callgods_result_count = "第{0}次召唤";
    public string callgods_result_get_tip = "{0} 修炼获得";
    public string callgods_result_extra_get = "额外获得";

    public string spirituality_get_spir = "获得斗魂：";
    /// <summary>
    /// One slot for the run count.
    /// </summary>
    public string spirituality_result_title="灵修{0}次获得";
    public string spirituality_has_get_tips = "当前已召唤到 {0} ,不需要重复召唤";
    /// <summary>
    /// The 50 runs are stated literally.
    /// </summary>
    public string spirituality_result_tips="灵修50次后自动将白色和绿色斗魂转化为经验斗魂";
    public string spirituality_gain_preview_title="斗魂修炼简介";
    #endregion

    #region 斗魂背包
    /// <summary>
    /// Two slots: a stat name and its gain in Arial.
    /// </summary>
    public string fightSpBag_AddAttInfo="每提升一级  {0}+<font name='Arial' size='20' >{1}</font>";
    public string fightSpBag_TheBestLv="斗魂等级已达上限";
    /// <summary>
    /// Leading spaces indent the first line, and \n starts the second, which holds two slots.
    /// </summary>
    public string fightSpBag_TheBestLv_PlayerLv="          斗魂等级已达上限\n(主将等级提升{0}级，斗魂等级上限提升{1})";
    public string fightSpBag_replace="更换";
    public string fightSpBag_unload="卸下";

    public string fightSpBag_eat_all="确定吞噬";
    public string fightSpBag_fightSpInfo="斗魂详情";
    #endregion

    #region 升级提示描述

    /// <summary>
    /// NGUI hex colour codes switch colour mid-string. There is no closing [-], so the second
    /// colour runs to the end.
    /// </summary>
    public string levelUp_descLabel0 = "[A17F69]可以获得[B39B6B]声望";
    public string levelUp_descLabel1 = "[A17F69]可以获得[B39B6B]稀有道具";
    public string levelUp_descLabel2 = "[A17F69]可以获得[B39B6B]宝石和古经";

    #endregion

    #region 图鉴
    /// <summary>
    /// One slot for the race word before 族.
    /// </summary>
    public string cardMap_getGeneralText = "{0}族神将";
    public string cardMap_getMagicWeaponText = "{0}族法宝";
    public string cardMap_getText = "已获得";
    public string cardMap_fall_shop_gen_desc="在寻宝可以寻得神将";
    public string cardMap_fall_mysticShop_gen_desc = "在神秘商店可兑换神将元神";
    public string cardMap_fall_arenaShop_gen_desc = "在竞技场可兑换神将或元神";
    public string cardMap_fall_mysticShop_equip_desc = "在神秘商店可兑换装备碎片";
    public string cardMap_fall_arenaShop_equip_desc = "进入竞技场可兑换装备";
    public string cardMap_fall_Snatch_tre_desc = "在夺宝中可抢夺宝物碎片";
    public string cardMap_fall_arenaShop_tre_desc = "进入竞技场可兑换宝物";
    public string cardMap_fall_mysticShop_tre_desc = "在神秘商店可兑换宝物碎片";
    public string cardMap_fall_magicWeapon_mw_desc = "可以获得法宝碎片合成法宝";
    #endregion


    #region 封妖探宝
    /// <summary>
    /// Exploring labels. exploring_area holds a unit character for use after a zone number.
    /// </summary>
    public string exploring_myExploring = "我的探宝";
    public string exploring_area = "区";
    public string exploring_unInarea = "未占领";
    /// <summary>
    /// One percentage slot. The % is literal.
    /// </summary>
    public string exploring_factionBuffAdd="<font size='20' color='#ffffff'><gradient topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='#4b300a'>该地区洞穴</effect></gradient></font> 已获得 <font size='20' color='#ffffff'><gradient topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='#4b300a'>宗门buff</effect></gradient></font>（洞穴收益+{0}%）";
    public string exploring_factionHaveNo= "<font  size='20' color='#a17f69'>该地区洞穴</font><font color='#a17f69'> 未获得 </font><font  size='20' color='#a17f69'>宗门buff</font>";
    public string exploring_ruleTitle="封妖探宝规则";
    /// <summary>
    /// A six-point rule text. The 8 hours, 2 caves and 15 minutes are literal.
    /// </summary>
    public string exploring_rule = "1.选择任意一个洞穴进行探宝。\n\n2. 在洞穴中探宝的时间越长获得的银币越多，到达8个小时后会自动离开洞穴，获得的收益发到领奖中心。\n\n3. 选择规模越大的洞穴探宝，相同时间里获得的银币越多。\n\n4. 同一时间只能在2个洞穴中进行探宝。\n\n5. 若实力不够，在探宝的过程中很容易遭到其他玩家抢占，若抢占成功，则洞穴归别人所有，不能继续在洞穴中获得收益。\n\n6. 玩家可以对进行鼓舞的洞穴进行掠夺获得奖励，被掠夺的玩家会减去15分钟的探宝时间。";
    #endregion

    #region 封妖探宝洞穴

    /// <summary>
    /// One slot in an Arial font, followed by "/小时".
    /// </summary>
    public string exploringCave_GetRes = "<font name='Arial'  size='20'><effect style='none'>{0}</effect></font>/小时";
    /// <summary>
    /// The 8 in the parentheses is literal Arial text, and {0} is the total.
    /// </summary>
    public string exploringCave_TotalGetRes = "<font name='Arial' size='20'><effect style='none'>{0}</effect></font>（<font name='Arial'  size='20'><effect style='none'>8</effect></font>小时）";
    public string exploringCave_gwIngDes="鼓舞中，收益+<font name='Arial' size='20'>{0}%</font>";
    public string exploringCave_buffCondi="<font name='UI/Font/FZDHTJW' size='20' color='#ffffff'><effect style='outline' color='#281710' x='1' y='1'><gradient topColor='#ffdb7b' bottomColor='#fd9a26'>buff触发条件:</gradient></effect></font>任意一个区域所有洞穴被同一个宗门成员占领。";
    public string exploringCave_targetDes="<font name='UI/Font/FZDHTJW' size='20' color='#ffffff'><effect style='outline' color='#281710' x='1' y='1'><gradient topColor='#ffdb7b' bottomColor='#fd9a26'>buff作用对象:</gradient></effect></font>被同一个宗门占领的那个区域的所有洞穴。";
    public string exploringCave_buffGet="<font color='#ffffff'><effect style='outline' color='#281710' x='1' y='1'><gradient topColor='#ffdb7b' bottomColor='#fd9a26'>buff效果:</gradient></effect></font>洞穴收益<font name='Arial' >+{0}%</font>";
    public string exploringCave_robCost="抢占和掠夺分别消耗";
    public string exploringCave_exploring="探 宝";
	public string exploringCave_stopExploring = "结束探宝";
    public string exploringCave_getIn="抢 占";
    public string exploringCave_rob="掠 夺";
    public string exploringCave_cg="鼓 舞";
    public string exploringCave_cgRateDes="“鼓舞一次，收益增加<font name='Arial'>{0}%</font>”";
    public string exploringCave_cgTip="获得鼓舞加成，本次鼓舞收益+{0}%";
    /// <summary>
    /// Three slots. {0} is used directly as the colour value with no leading '#', so the argument
    /// has to include it. {1} and {2} form the "{1}/{2}" count.
    /// </summary>
    public string exploringCave_countDes = "<font name='Arial' color='{0}'>{1}</font><font name='Arial' color='#ffe4b4'>/{2}</font><effect style='outline' color='#2f1400'><gradient topColor='#ffe8ab' bottomColor='#a9713c'>次</gradient></effect>";
    
    public string exploringCave_receive = "收益";
    public string exploringCave_preReceive="预估总收益";
    public string exploringCave_count = "探宝倒计时";
    public string exploringCave_cgReceive="鼓舞收益";
    public string exploringCave_protectTime="护盾时间";
    public string exploringCave_ownerName="探宝人";
    public string exploringCave_factionBuff="宗门buff";

    public string exploringCave_exploringCoutTip="您所能用的探宝次数已全部使用";
    public string exploringCave_protectTip = "处于保护状态中，不可以抢占";
	public string exploringCave_stopTitle = "确定要立即结束探宝吗？";
	/// <summary>
	/// Two slots split by &lt;br&gt;&lt;/br&gt;: the remaining time and the gain after a money img.
	/// </summary>
	public string exploringCave_stopTips = "当前探宝倒计时<font name='Arial' size='20' color='#48ff00'>{0}</font><br></br>立即结束后获得<img name='moneyIcon' ></img><font name='Arial' size='20'>{1}</font>";
    #endregion

    #region 封妖探宝战报界面
    /// <summary>
    /// Report labels with no slots.
    /// </summary>
    public string exploringReport_noTips="当前无探宝记录";
    public string exploringReport_fightFor="反击";
    public string exploringReport_playerGone="已逃跑，无法追踪了";
    /// <summary>
    /// Four slots. color='{0}' has no '#', so the colour argument carries its own. {1} is the
    /// player, {2} the zone and {3} the cave name in a gradient.
    /// </summary>
    public string exploringReport_yourGetWin="你抢占了 <font color='{0}'>{1}</font> 在【{2}区】的<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><gradient  topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='552b03'>{3}</effect></gradient></font><br></br><font name='UI/Font/FZDHTJW' size='22' color='#8dc513'>抢占成功!</font>";
	public string exploringReport_yourRobWin="你掠走了 <font color='{0}'>{1}</font> 在【{2}区】的<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><gradient  topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='552b03'>{3}</effect></gradient></font><br></br>的探宝时间<font color='#ffce37'>{4}</font>";
    public string exploringReport_yourGetFail="你抢占 <font color='{0}'>{1}</font> 在【{2}区】的<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><gradient  topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='552b03'>{3}</effect></gradient></font><br></br><font name='UI/Font/FZDHTJW' size='22' color='#a16335'>抢占失败!</font>";
    public string exploringReport_yourRobFail="你掠夺 <font color='{0}'>{1}</font> 在【{2}区】的<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><gradient  topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='552b03'>{3}</effect></gradient></font><br></br>的探宝时间时,<font name='UI/Font/FZDHTJW' size='22' color='#a16335'>掠夺失败!</font>";
	/// <summary>
	/// Six slots: the same four as the report lines above, plus a time {4} and a total {5} after a
	/// zero-width money img.
	/// </summary>
	public string exploringReport_otheGetWin="<font color='{0}'>{1}</font> 抢占了你在【{2}区】的<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><gradient  topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='552b03'>{3}</effect></gradient></font><br></br>探宝<font color='#ffce37'>{4}</font>，总计获得<img name='moneyIcon' basewidth = '0'></img><font name='Arial' size='22' >{5}</font>";
	public string exploringReport_otheRobWin="<font color='{0}'>{1}</font> 掠走了你在【{2}区】的<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><gradient  topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='552b03'>{3}</effect></gradient></font><br></br>的探宝时间<font color='#ffce37'>{4}</font>";
    public string exploringReport_otheGetFail="<font color='{0}'>{1}</font> 抢占了你在【{2}区】的<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><gradient  topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='552b03'>{3}</effect></gradient></font><br></br><font name='UI/Font/FZDHTJW' size='22' color='#a16335'>抢占失败!</font>";
    public string exploringReport_otheRobFail="<font color='{0}'>{1}</font> 掠夺你在【{2}区】的<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><gradient  topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='552b03'>{3}</effect></gradient></font><br></br>的探宝时间时,<font name='UI/Font/FZDHTJW' size='22' color='#a16335'>掠夺失败!</font>";
	/// <summary>
	/// Four slots. Here the zone is {0} and the cave {1}, one position earlier than in the report
	/// lines above.
	/// </summary>
	public string exploringReport_selfOver="你在【{0}区】的<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><gradient  topColor='#fffbc9' bottomColor='#f2bf76'><effect style='outline' color='552b03'>{1}</effect></gradient></font>探宝结束<br></br>探宝<font color='#ffce37'>{2}</font>，总计获得<img name='moneyIcon' basewidth = '0'></img><font name='Arial' size='22' >{3}</font>";
    #endregion

    #region 封妖探宝掠夺结果界面
    /// <summary>
    /// Three slots, the first being the colour for {1}. {2} is a time in a fixed colour.
    /// </summary>
    public string exploringRob_content="你成功掠夺了<font color='{0}'>{1}</font><font color='#ffCE37'>{2}</font><br></br>并获得以下奖励";
    #endregion

    #region 封妖探宝战斗界面
    /// <summary>
    /// Three slots. The coloured name uses color='{0}' without '#'.
    /// </summary>
    public string exploringFightResult_win="你成功占领<font color='{0}'>{1}</font>的洞穴<br></br>（占领<font color='#ffCE37'>{2}</font>）";
    public string exploringFightResult_other_win = "<font color='{0}'>{1}</font>成功占领你的洞穴<br></br>（占领<font color='#ffCE37'>{2}</font>）";
    public string exploringFightResult_other_fail = "<font color='{0}'>{1}</font>未能占领你的洞穴<br></br>加强实力再来吧~";

    public string exploringFightResult_fail = "你未能占领<font color='{0}'>{1}</font>的洞穴<br></br>加强实力再来吧~";
    public string exploringFightResult_rob_win = "你成功掠夺<font color='{0}'>{1}</font>的洞穴";
    public string exploringFightResult_other_rob_win = "<font color='{0}'>{1}</font>成功掠夺你的洞穴";
    public string exploringFightResult_rob_fail = "你未能成功掠夺<font color='{0}'>{1}</font>的洞穴";
    public string exploringFightResult_other_rob_fail = "<font color='{0}'>{1}</font>未能成功掠夺你的洞穴";
    /// <summary>
    /// Timeout and server-error notices with no slots.
    /// </summary>
    public string exploringFightResult_self_timeLimit = "战斗已超时，抢占无效。";
    public string exploringFightResult_self_rob_timeLimit = "战斗已超时，掠夺无效。";
    public string exploringFightResult_self_serError = "服务器异常，抢占无效。";
    public string exploringFgihtResult_self_rob_serError = "服务器异常，掠夺无效。";

    public string exploring_npcName = "守洞妖怪";
    #endregion

    #region 觉醒商店
    //觉醒商店规则
    public string awakeShop_refreshTips = "可使用<effect style='outline' color='#160a04'><gradient topColor='#f6da59' bottomColor='#97632c'>觉醒令</gradient></effect><img name='juexingling'></img><font name='Arial'>{0}</font>个刷新";
    /// <summary>
    /// Captions and rule text for the awaken shop. The one-hour refresh interval is prose.
    /// </summary>
    public string awakeShop_go_awake = "去觉醒";
    public string awakeShopRule_Title = "觉醒商店介绍";
    public string awakeShopRule_Desc = "1.橱窗内的商品可使用神魂或金币进行兑换，神魂可由炼化炉获得。\n\n2.点击刷新可置换当前所有橱窗的商品。\n\n3.每隔1小时系统赠送1次免费刷新的机会。若无免费刷新的机会，可使用觉醒令或金币刷新。\n\n4.每天零点系统将刷新当前橱窗内的所有商品。";

    #endregion

    #region 成长计划
    /// <summary>
    /// One slot for the buyer count.
    /// </summary>
    public string activityRewards_TotalAllPeopleBuy = "购买人数达{0}人";
    public string activityRewards_AllPeopleBuyDesc = "即可领取";
    public string activityRewards_AllPeopleHaveBuyCount = "已购买人数";
    /// <summary>
    /// Rich text with two gradient spans and \n breaks.
    /// </summary>
    public string activityRewards_AllPeopleRewardsTips = "购买<font size='22' color='#ffffff'><gradient topColor='#ffba00' bottomColor='#de5900'><effect color='#652b05de' > 成长计划</effect></gradient></font>\n全服玩家共享<font size='22' color='#ffffff'><gradient topColor='#ffba00' bottomColor='#de5900'><effect color='#652b05de' > 豪华大礼！</effect></gradient></font>\n购买人数越多，奖励越多";

    public string activity_goToBuy = "去购买";
    #endregion
    #region 七天累计充值
    /// <summary>
    /// Fixed description with no slot.
    /// </summary>
    public string activityTRD_descriptionLabel = "活动时间内，每天达到指定充值额度可领取奖励，累计完成本次活动的所有充值天数即可领取额外奖励。";
    public string activityTRD_completeSend = "完成{0}天全部储值，加码送：";
    public string activityTRD_totalRD = "累计充值";
    /// <summary>
    /// Two slots, a day number and a gold amount. For example, (2, 60) reads "第2天累计充值60金币".
    /// </summary>
    public string activityTRD_itemTittle = "第{0}天累计充值{1}金币";
    /// <summary>
    /// Seven entries, like catchMonster_dayStrs, but the last is 七 rather than 日. Indexes 0 to 6
    /// are valid, and any other index throws IndexOutOfRangeException.
    /// </summary>
    public string[] activityTRD_dayStrs = new string[]{"一", "二", "三", "四", "五", "六", "七"};
    #endregion


	#region iOS 评价
	public string iOSRate_Title = string.Empty;
	/// <summary>
	/// Written in Traditional characters. The level 10 is literal.
	/// </summary>
	public string iOSRate_Msg = "恭喜您達到10級，請對我們的產品做出評價";
	public string iOSRate_OkStr = "給予好評";
	public string iOSRate_CancelStr = "有待改善";
 	public string iOSRate_AppUrl = "https://itunes.apple.com/tw/app/shi-fu-you-yao-qi/id<APP_ID>?l=zh&ls=1&mt=8";
	#endregion

	#region Android 评价
	public string androidRate_Title = string.Empty;
	/// <summary>
	/// The same message and button texts as the iOS group, stored as separate fields.
	/// </summary>
	public string androidRate_Msg = "恭喜您達到10級，請對我們的產品做出評價";
	public string androidRate_OkStr = "給予好評";
	public string androidRate_CancelStr = "有待改善";
	public string androidRate_AppUrl = string.Empty;
	#endregion
}
