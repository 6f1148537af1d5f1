/*
 * Tracks the player's famous generals and their achievements on the client and exchanges
 * upgrade-gift requests with the server. The constructor builds FamousGeneralConfig. Start
 * resolves the other modules and registers the upgrade request/response pair, so it must run
 * before InitFamousGeneral or any send. InitFamousGeneral rebuilds the achievements from config,
 * then the generals from server data, then marks reached achievements and pushes each general's
 * effects to the generals module. A successful upgrade response updates level, exp, endurance,
 * achievements and item counts before the UI callback runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class SendRewardInfo
{
    public int mItenId;
    public int mItemCount;
}


public class FamousGeneralModule : GameModule, IFamousGeneral
{
    /// <summary>
    /// A template counts as famous when its quality is at least this value and its type is not
    /// GT_Sub.
    /// </summary>
    public const int MIN_FAMOUS_GENERAL_QUA = 8;
    private FamousGeneralConfig mConfig;
    private IGenerals mGeneralsModule;
    private IUser mUserModule;
    private IItem mItemModule;
    private IGooglePlayAchieve mGooglePlayAchieveModule;
    /// <summary>
    /// mFamousGenerals and mKeys must stay in step; CreateFamousGeneral adds to both, and
    /// InitFamousGeneral replaces both together.
    /// </summary>
    private List<FamousGeneral> mFamousGenerals = new List<FamousGeneral>();
    private Dictionary<int, FamousGeneral> mKeys = new Dictionary<int, FamousGeneral>();
    private List<FamousGeneralAchievement> mFamousGeneralAchievements = new List<FamousGeneralAchievement>();

    public FamousGeneralModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        ReadConfig(config);
    }

    private void ReadConfig(GameConfigData config)
    {
        mConfig = new FamousGeneralConfig();
        mConfig.Init(config);
    }

    public override void UpdateModule()
    {

    }

    public override void Start()
    {
        mGeneralsModule = GetModule<IGenerals>();
        mUserModule = GetModule<IUser>();
        mItemModule = GetModule<IItem>();
        mGooglePlayAchieveModule = GetModule<IGooglePlayAchieve>();
        RegisterMessage(typeof(message.FamousGenerals_UpgradeFamousGeneralRequest), typeof(message.FamousGenerals_UpgradeFamousGeneralResponse),
            "FamousGenerals.upgradeFamousGenerals", ProcessGiveFamousGeneralRewardResponse);
    }

    public int GetOpenLevel()
    {
        ConstConfig constConfig = mUserModule.GetConstConfig(ConstType.CT_FamousOpenLevel);
        if (constConfig == null)
        {
            // Used as the open level when the const config entry is absent.
            return 25;
        }
        return constConfig.mValue;
    }

    public void InitFamousGeneral(List<message.FamousGenerals_Info> famous, List<int> famous_ach, int last_send_reward)
    {
        // Replaces every achievement with a fresh, unreached copy, so reached flags from any
        // earlier call are discarded before the server's list is applied.
        InitByConfig();

        mFamousGenerals = new List<FamousGeneral>();
        mKeys = new Dictionary<int, FamousGeneral>();
        foreach (message.FamousGenerals_Info info in famous)
        {
            // A template id already created from this message is logged and skipped, so only its
            // first entry counts.
            FamousGeneral fg = GetFamousGeneralById(info.template_id);
            if (fg != null)
            {
                LogWrapper.LogError("server send duplicate : " + info.template_id);
                continue;
            }
            CreateFamousGeneral(info.template_id, info.level, info.exp);
        }

        // Becomes null when the id matches no created general.
        mLastSendFamousGeneral = GetFamousGeneralById(last_send_reward);
        foreach (int id in famous_ach)
        {
            FamousGeneralAchievement achInfo = GetFamousGeneralAchievementById(id);
            if (achInfo == null)
            {
                LogWrapper.LogError("server send don't exist famous general achievement id : " + id);
                continue;
            }
            achInfo.mReach = true;
        }
        // Effects are pushed only after every general exists.
        foreach (FamousGeneral g in mFamousGenerals)
        {
            mGeneralsModule.InitFamousGeneralEffect(g);
        }
    }

    private void InitByConfig()
    {
        mFamousGeneralAchievements = new List<FamousGeneralAchievement>();
        foreach (FamousGeneralAchievementInfo info in mConfig.mAchievementList)
        {
            FamousGeneralAchievement inside = new FamousGeneralAchievement(info);
            mFamousGeneralAchievements.Add(inside);
        }
    }

    //testdata
    private void TestData()
    {
        InitByConfig();
        CreateFamousGeneral(10001);
        CreateFamousGeneral(10002);
        CreateFamousGeneral(10003);
        CreateFamousGeneral(10004);
        CreateFamousGeneral(10005);
        CreateFamousGeneral(10006);
        CreateFamousGeneral(10007);
        CreateFamousGeneral(10008);
        CreateFamousGeneral(10009);
        CreateFamousGeneral(10010);

        CreateFamousGeneral(20001);
        CreateFamousGeneral(20002);
        CreateFamousGeneral(20003);
        CreateFamousGeneral(20004);
        CreateFamousGeneral(20005);
        CreateFamousGeneral(20006);
        CreateFamousGeneral(20007);
        CreateFamousGeneral(20008);
        CreateFamousGeneral(20009);
        CreateFamousGeneral(20010);
        CreateFamousGeneral(20011);
        CreateFamousGeneral(20012);
        CreateFamousGeneral(20013);
        CreateFamousGeneral(20014);
        CreateFamousGeneral(20015);
        CreateFamousGeneral(20016);
        CreateFamousGeneral(20017);
        CreateFamousGeneral(20018);
        CreateFamousGeneral(20019);
        CreateFamousGeneral(20020);
        CreateFamousGeneral(20021);
        CreateFamousGeneral(20022);
        CreateFamousGeneral(20023);
        CreateFamousGeneral(20024);
        CreateFamousGeneral(20025);
        CreateFamousGeneral(20026);
        CreateFamousGeneral(20027);
        CreateFamousGeneral(20028);
        CreateFamousGeneral(20029);
    }

    /// <summary>
    /// Sums the current levels; for example, generals at levels 3 and 5 give 8.
    /// </summary>
    public int GetFamousGeneralTotalLevel()
    {
        int total = 0;
        foreach (FamousGeneral g in mFamousGenerals)
        {
            total += g.mLevel;
        }
        return total;
    }

    public void OnCreateGeneral(GeneralsCard t)
    {
        // Adds a tracked general only the first time a qualifying card appears, at level 0 with
        // exp 0 and flagged as new.
        if (IsFamousGeneral(t.mTemplate))
        {
            FamousGeneral famousGeneral = GetFamousGeneralById(t.mTemplateId);
            if (famousGeneral == null)
            {
                CreateFamousGeneral(t.mTemplateId, 0, 0, true);
            }
        }
    }

    public bool IsFamousGeneral(GeneralsTemplate t)
    {
        if (t.mQua >= MIN_FAMOUS_GENERAL_QUA && t.mType != GeneralsType.GT_Sub)
        {
            return true;
        }
        return false;
    }

    public List<FamousGeneralLevelInfo> GetFamousGeneralLevelInfo(GeneralsTemplate t)
    {
        return mConfig.GetFamousGeneralLevelInfo(t.mQua);
    }

    /// <summary>
    /// On a duplicate id, returns the existing general. Returns null, with nothing added, when the
    /// template or its quality's level table is missing. The dictionary key is the template's own
    /// id.
    /// </summary>
    private FamousGeneral CreateFamousGeneral(int template_id, int level = 0, int exp = 0, bool isNew = false)
    {
        FamousGeneral fg = GetFamousGeneralById(template_id);
        if (fg != null)
        {
            LogWrapper.LogError("create duplicate famous general : " + template_id);
            return fg;
        }

        GeneralsTemplate template = mGeneralsModule.GetGeneralsTemplate(template_id);
        if (template == null)
        {
            LogWrapper.LogError("famous general template don't exist: " + template_id);
            return null;
        }

        List<FamousGeneralLevelInfo> level_info = mConfig.GetFamousGeneralLevelInfo(template.mQua);
        if (level_info == null)
        {
            LogWrapper.LogError("famous general level don't exist: " + template_id +" qua: " + template.mQua);
            return null;
        }

        fg = new FamousGeneral(template, level_info);
        fg.mExp = exp;
        fg.mLevel = level;
        fg.mIsNew = isNew;

        mKeys.Add(fg.mTemplate.mTemplateId, fg);
        mFamousGenerals.Add(fg);
        return fg;
    }

    private FamousGeneral GetFamousGeneralById(int id)
    {
        if (mKeys.ContainsKey(id))
        {
            return mKeys[id];
        }
        return null;
    }

    /// <summary>
    /// Linear search by configured achievement id; returns null when the id is not configured.
    /// </summary>
    private FamousGeneralAchievement GetFamousGeneralAchievementById(int id)
    {
        foreach(FamousGeneralAchievement fg in mFamousGeneralAchievements)
        {
            if (fg.mTemplate.mId == id)
            {
                return fg;
            }
        }
        return null;
    }

    /// <summary>
    /// Builds the upgrade request for the given general. Each SendRewardInfo becomes one gift entry
    /// holding its item id and count.
    /// </summary>
    public void SendGiveFamousGeneralRewardRequest(FamousGeneral f, List<SendRewardInfo> mItems)
    {
        message.FamousGenerals_UpgradeFamousGeneralRequest msg = new message.FamousGenerals_UpgradeFamousGeneralRequest();
        msg.template_id = f.mTemplate.mTemplateId;

        foreach (SendRewardInfo info in mItems)
        {
            message.FamousGenerals_GiftInfo gift = new message.FamousGenerals_GiftInfo();
            gift.template_id = info.mItenId;
            gift.count = info.mItemCount;
            msg.gifts.Add(gift);
        }
        SendRequest(msg);
    }

    /// <summary>
    /// Same request as the overload above, but it takes the template id directly instead of reading
    /// it from a FamousGeneral.
    /// </summary>
    public void SendGiveFamousGeneralRewardRequest(int famous_general_id, List<SendRewardInfo> mItems)
    {
        message.FamousGenerals_UpgradeFamousGeneralRequest msg = new message.FamousGenerals_UpgradeFamousGeneralRequest();
        msg.template_id = famous_general_id;

        foreach (SendRewardInfo info in mItems)
        {
            message.FamousGenerals_GiftInfo gift = new message.FamousGenerals_GiftInfo();
            gift.template_id = info.mItenId;
            gift.count = info.mItemCount;
            msg.gifts.Add(gift);
        }
        SendRequest(msg);
    }

    private void ProcessGiveFamousGeneralRewardResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.FamousGenerals_UpgradeFamousGeneralResponse msg = retMsg as message.FamousGenerals_UpgradeFamousGeneralResponse;
        // Stays null on failure, so the callback then receives a null info.
        SendFamousGeneralRewardResultInfo info = null;
        if (msg.ret == (int)message.ErrorCode.Success)
        {
            info = new SendFamousGeneralRewardResultInfo();
            FamousGeneral famous = GetFamousGeneralById(msg.upgrade_template_id);
            if (famous != null)
            {
                int oldLevel = famous.mLevel;
                // Called before mLevel changes, so the generals module sees the old state and is
                // given both levels.
                mGeneralsModule.OnFamousGeneralLevelChange(famous, oldLevel, msg.cur_level);
                famous.mLevel = msg.cur_level;
                famous.mExp = msg.cur_exp;
                mLastSendFamousGeneral = famous;
            }

            info.mAddExp = msg.add_exp;
            info.mAddLevel = msg.add_level;
            info.mMultiCount = msg.crit_count;

            mUserModule.SetEnduranceInfo(msg.endurance, msg.last_update_endurance, msg.endurance_limit);

            foreach (int ach_id in msg.endurance_ach_ids)
            {
                FamousGeneralAchievement updateAch = GetFamousGeneralAchievementById(ach_id);
                // Skips unknown achievements and ones already reached, so mNewAchievement lists
                // only achievements reached by this response.
                if (updateAch == null || updateAch.mReach == true)
                {
                    continue;
                }

                updateAch.mReach = true;
                info.mNewAchievement.Add(updateAch);
            }

            foreach (message.FamousGenerals_GiftInfo g in msg.gifts)
            {
                // A count of zero or less removes the item; any other count overwrites the held
                // count. Items not currently held are ignored.
                if (g.count <= 0)
                {
                    mItemModule.RemoveItemById(g.template_id);
                }
                else
                {
                    Item item = mItemModule.GetItemById(g.template_id);
                    if (item != null)
                    {
                        item.mCount = g.count;
                    }
                }
            }

            // Reports power only after every level, endurance and item update is applied.
            mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, mUserModule.GetPower());
        }

        // Runs on both success and failure and passes the server's return code.
        if (mOnSendFamousGeneralRewardUICb != null)
        {
            mOnSendFamousGeneralRewardUICb(msg.ret, info);
        }
    }

    public OnSendFamousGeneralRewardCb mOnSendFamousGeneralRewardUICb
    {
        get;
        set;
    }
    public List<FamousGeneral> mFamousGeneralList
    {
        get
        {
            return mFamousGenerals;
        }
    }

    public List<FamousGeneralAchievement> mFamousGeneralAchievementList
    {
        get
        {
            return mFamousGeneralAchievements;
        }
    }

    /// <summary>
    /// The general most recently upgraded by the server; set during init and on each successful
    /// upgrade of a known general.
    /// </summary>
    public FamousGeneral mLastSendFamousGeneral
    {
        get;
        private set;
    }
}
