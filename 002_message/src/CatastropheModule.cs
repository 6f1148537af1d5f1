/*
 * Keeps the chain of catastrophe stages and applies their stat effects and rewards to the main
 * general card. InitByConfig links stages in config order, InitCatastropheInfo sets statuses from
 * the last stage the server says was passed, and InitMainGeneralsCatastropheAttr replays passed
 * effects onto a card. Finishing one stage or many goes through a server request. The reply
 * handlers mark stages passed, open the following stage, update silver and stars, apply effects
 * and rewards, and report through UI callbacks. mShowAttr is a running total of displayed bonuses
 * that AddCatastropheEffect adds to.
 */
using System.Collections.Generic;

public class CatastropheModule : GameModule, ICatastrophe
{
    private IUser mUserModule;
    private IGooglePlayAchieve mGooglePlayAchieveModule;
    private CatastropheConfig mConfig = new CatastropheConfig();
    private List<Catastrophe> mCatastrophes = new List<Catastrophe>();
    /// <summary>
    /// Per-attribute running totals that are shown to the UI through mHasAddAttr. Each effect
    /// application adds to them and nothing here subtracts.
    /// </summary>
    private List<AttrShowAddValue> mShowAttr = new List<AttrShowAddValue>();

    public CatastropheModule(GameModuleManager modmgr, GameConfigData config) : base(modmgr)
    {
        ReadConfig(config);
    }

    void ReadConfig(GameConfigData config)
    {
        mConfig.Init(config);
    }

    public override void UpdateModule()
    {

    }

    public override void Start()
    {
        mUserModule = GetModule<IUser>();
        mGooglePlayAchieveModule = GetModule<IGooglePlayAchieve>();

        InitByConfig();

        RegisterMessage(typeof(message.Catastrophe_FinishOneLevelRequest), typeof(message.Catastrophe_FinishOneLevelResponse),
            "Catastrophe.passCatastropheByID", new ReplayCallback(ProcessFinishCatastropheResponse));

        RegisterMessage(typeof(message.Catastrophe_MultiPassLevelRequest), typeof(message.Catastrophe_MultiPassLevelResponse),
            "Catastrophe.multiPassCatastrophe", new ReplayCallback(ProcessOneKeyCatastropheResponse));
    }

    /// <summary>
    /// -1 means no stage has been passed, so only the first stage opens. Otherwise every stage up
    /// to and including the matching id is marked passed and the next one opens. For example, with
    /// ids 1,2,3 and input 2, stages 1 and 2 are passed and stage 3 is open. If the id is not
    /// found, all stages end up passed.
    /// </summary>
    public void InitCatastropheInfo(int curPassCatastrophe)
    {
        if (curPassCatastrophe == -1)
        {
            if (mCatastrophes.Count > 0)
            {
                mCatastrophes[0].mStatus = CatastropheStatus.CS_Open;
            }
            return;
        }
        foreach (Catastrophe c in mCatastrophes)
        {
            if (c.mTemplate.mTemplateId == curPassCatastrophe)
            {
                c.mStatus = CatastropheStatus.CS_Pass;
                if (c.mNextCatastrophe != null)
                {
                    c.mNextCatastrophe.mStatus = CatastropheStatus.CS_Open;
                }
                break;
            }
            else
            {
                c.mStatus = CatastropheStatus.CS_Pass;
            }
        }

        //可能最后一章是特殊奖品
        int leftCount = 0;
        GetNextSpecialRewardCatastrophe(out leftCount);
    }
    #region 系统函数
    /// <summary>
    /// Falls back to level 1 when the constant is missing from config. GetOneKeyNeedVipLevel below
    /// uses the same fallback.
    /// </summary>
    public int GetOpenLevel()
    {
        ConstConfig c = mUserModule.GetConstConfig(ConstType.CT_CatastropheOpenLevel);
        if (c != null)
        {
            return c.mValue;
        }

        return 1;
    }

    public int GetOneKeyNeedVipLevel()
    {
        ConstConfig c = mUserModule.GetConstConfig(ConstType.CT_OneKeyCatastropheNeedVipLevel);
        if (c != null)
        {
            return c.mValue;
        }

        return 1;
    }
    #endregion
    #region 逻辑
    /// <summary>
    /// 初始化主角色的天劫属性
    /// </summary>
    /// <param name="card"></param>
    public void InitMainGeneralsCatastropheAttr(GeneralsCard card)
    {
        // Stops at the first stage that is not passed, so only the leading run of passed stages
        // counts. Each call adds to mShowAttr again.
        foreach (Catastrophe c in mCatastrophes)
        {
            if (c.mStatus == CatastropheStatus.CS_Pass)
            {
                AddCatastropheEffect(card, c.mTemplate, true);
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Adds every effect to the card's effect attributes. When effectShowAttr is true, it also adds
    /// to the running display totals. Fetter rewards are applied only when addFatter is true. The
    /// server reply handlers pass false because they add fetters themselves to collect the returned
    /// fetter objects.
    /// </summary>
    public void AddCatastropheEffect(GeneralsCard card, CatastropheTemplate t, bool addFatter, bool effectShowAttr = true)
    {
        foreach (GeneralsEffect g in t.mEffects)
        {
            card.mEffectAttrMgr.AddEffectValue(g.mType, g.mParam);
            bool isFounded = false;
            //特效属性
            if (effectShowAttr)
            {
                // This loop does not break, so the value is added to every entry with that
                // attribute type. For example, an existing attack entry of 5 plus an effect of 10
                // becomes 15.
                foreach (AttrShowAddValue a in mShowAttr)
                {
                    if (a.mAttrType == g.mType)
                    {
                        a.mAddValue += g.mParam;
                        isFounded = true;
                    }
                }

                if (!isFounded)
                {
                    AttrShowAddValue asa = new AttrShowAddValue();
                    asa.mAttrType = g.mType;
                    asa.mAddValue = g.mParam;
                    mShowAttr.Add(asa);
                }
            }
        }
        //特殊效果
        foreach (OtherReward r in t.mOtherReward)
        {
            if (r.mType == CatastropheOtherReward.COTR_Fatter)
            {
                if (addFatter)
                {
                    foreach (int f in r.mParam)
                    {
                        card.AddFatter(f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds a doubly linked chain in config order. The first stage has a null predecessor and the
    /// last has a null successor, and every stage starts locked.
    /// </summary>
    void InitByConfig()
    {
        Catastrophe pre = null;
        foreach (CatastropheTemplate tp in mConfig.mCatastropheTemplates)
        {
            Catastrophe c = new Catastrophe(tp, pre);
            if (pre != null)
            {
                pre.mNextCatastrophe = c;
            }
            pre = c;
            mCatastrophes.Add(c);
        }
    }

    /// <summary>
    /// Linear search by template id. Returns null if no stage has that id.
    /// </summary>
    public Catastrophe GetCatastropheById(int catastrophe_id)
    {
        foreach (Catastrophe c in mCatastrophes)
        {
            if (c.mTemplate.mTemplateId == catastrophe_id)
            {
                return c;
            }
        }

        return null;
    }

    public List<AttrShowAddValue> mHasAddAttr { get { return mShowAttr; } }


    public List<Catastrophe> mCatastropheList { get { return mCatastrophes; } }
    public List<CatastropheTemplate> mCatastropheTemplate { get { return mConfig.mCatastropheTemplates; } }

    /// <summary>
    /// 确认是否是 特殊奖励 天劫
    /// </summary>
    /// <returns>特殊奖励 天劫 生效，返回 nil 表示没有奖励 天劫</returns>
    public Catastrophe GetNextSpecialRewardCatastrophe(out int count)
    {
        count = -1;
        int tmpCount = 0;
        Catastrophe result = null;
        foreach (Catastrophe c in mCatastrophes)
        {
            if (c.mStatus != CatastropheStatus.CS_Pass)
            {
                if (c.mTemplate.mOtherReward.Count > 0)
                {
                    result = c;
                    break;
                }
                tmpCount++;
            }
        }

        count = tmpCount;
        return result;
    }
    #endregion

    #region 逐章突破
    public void SendFinishCatastropheRequest(int catastrophe_id)
    {
        message.Catastrophe_FinishOneLevelRequest req = new message.Catastrophe_FinishOneLevelRequest();
        req.level_id = catastrophe_id;

        SendRequest(req);
    }

    /// <summary>
    /// Handles a single-stage finish. If the stage was already passed, or the id is unknown, an
    /// error is logged and no money, stars, effects or rewards are applied. A stage that was
    /// already passed is still set to passed and opens its successor.
    /// </summary>
    void ProcessFinishCatastropheResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Catastrophe_FinishOneLevelResponse rsp =
            (message.Catastrophe_FinishOneLevelResponse)retMsg as message.Catastrophe_FinishOneLevelResponse;

        CatastropheSpecialRewardInfo specialReward = null;
        List<AttrShowAddValue> attr = null;
        if (rsp.ret == 0)
        {
            // On success the callback gets a list, which stays empty on the error paths above. On
            // failure it gets null.
            attr = new List<AttrShowAddValue>();
            bool error = false;
            //恢复渡劫
            Catastrophe t = GetCatastropheById(rsp.level_id);
            if (t != null)
            {
                if (t.mStatus == CatastropheStatus.CS_Pass)
                {
                    LogWrapper.LogError(" server return has passed catastrophe id : " + rsp.level_id);
                    error = true;
                }
                t.mStatus = CatastropheStatus.CS_Pass;
                //开启下一个渡劫
                if (t.mNextCatastrophe != null)
                {
                    t.mNextCatastrophe.mStatus = CatastropheStatus.CS_Open;
                }
            }
            else
            {
                error = true;
                LogWrapper.LogError(" server return Catastrophe id :" + rsp.level_id + " don't exist!");
            }
            if (!error)
            {
                mUserModule.SetMoney(rsp.left_silver);
                mUserModule.mUserInfo.mCatastropheStar = rsp.left_star;

                // One display entry is made per effect, without merging. The one-key path merges
                // entries by type instead.
                foreach (GeneralsEffect g in t.mTemplate.mEffects)
                {
                    AttrShowAddValue a = new AttrShowAddValue();
                    a.mAttrType = g.mType;
                    a.mAddValue = g.mParam;
                    attr.Add(a);
                }
                AddCatastropheEffect(mUserModule.mUserInfo.mMainGeneralsCard, t.mTemplate, false);
                //特殊奖励
                foreach (OtherReward r in t.mTemplate.mOtherReward)
                {
                    switch (r.mType)
                    {
                        case CatastropheOtherReward.COTR_NewCard:
                            // The new-card reward takes mParam[0] for a female main card and
                            // mParam[1] otherwise, so it needs at least two params.
                            if (mUserModule.mUserInfo.mMainGeneralsCard.mSex == GeneralsSex.GS_Female)
                            {
                                mUserModule.mUserInfo.mMainGeneralsCard.ChangeTemplate(r.mParam[0]);
                            }
                            else
                            {
                                mUserModule.mUserInfo.mMainGeneralsCard.ChangeTemplate(r.mParam[1]);
                            }

                            specialReward = new CatastropheSpecialRewardInfo();
                            specialReward.mNewCard = true;
                            break;
                        case CatastropheOtherReward.COTR_Fatter:
                            // Each reward case replaces specialReward, so with several reward
                            // entries only the last one reaches the callback.
                            specialReward = new CatastropheSpecialRewardInfo();
                            foreach (int i in r.mParam)
                            {
                                // Only fetters that AddFatter returns as non-null are reported to
                                // the UI.
                                GeneralsFetter f = mUserModule.mUserInfo.mMainGeneralsCard.AddFatter(i);
                                if (f != null)
                                {
                                    specialReward.mFatter.Add(f);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // Reports the power achievement on every successful reply, including the error paths
            // inside it.
            mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, mUserModule.GetPower());
        }

        if (mOnFinishCatastropheUICb != null)
        {
            mOnFinishCatastropheUICb.Invoke(rsp.ret, attr, specialReward);
        }
    }
    #endregion

    #region 一键通关
    public void SendOneKeyCatastropheRequest()
    {
        message.Catastrophe_MultiPassLevelRequest req = new message.Catastrophe_MultiPassLevelRequest();

        SendRequest(req);
    }

    /// <summary>
    /// Walks stages in order. Every stage that is not passed, up to the one with current_level_id,
    /// is processed, and the target stage is processed even if it was already passed. The stage
    /// after the target is then opened. If the id is not found, all non-passed stages are processed
    /// and none is opened.
    /// </summary>
    void ProcessOneKeyCatastropheResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.Catastrophe_MultiPassLevelResponse rsp = (message.Catastrophe_MultiPassLevelResponse)retMsg as message.Catastrophe_MultiPassLevelResponse;
        CatastropheSpecialRewardInfo specialReward = null;
        List<AttrShowAddValue> attr = null;
        if (rsp.ret == 0)
        {
            attr = new List<AttrShowAddValue>();
            foreach (Catastrophe t in mCatastrophes)
            {
                if (t.mTemplate.mTemplateId == rsp.current_level_id)
                {
                    // specialReward is passed by ref, so a reward from a later stage replaces one
                    // from an earlier stage.
                    ProcessOpenOnCatastrophe(t, attr, ref specialReward);
                    //开启下一个渡劫
                    if (t.mNextCatastrophe != null)
                    {
                        t.mNextCatastrophe.mStatus = CatastropheStatus.CS_Open;
                    }
                    break;
                }
                else
                {
                    if (t.mStatus != CatastropheStatus.CS_Pass)
                    {
                        ProcessOpenOnCatastrophe(t, attr, ref specialReward);
                    }
                }
            }

            mUserModule.SetMoney(rsp.left_silver);
            mUserModule.mUserInfo.mCatastropheStar = rsp.left_star;
            mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, mUserModule.GetPower());
        }

        if (mOnOneKeyCatastropheCb != null)
        {
            mOnOneKeyCatastropheCb(rsp.ret, attr, specialReward);
        }

    }

    /// <summary>
    /// Marks the stage passed and applies its effects to the main card without fetters. It merges
    /// effect values into attr and applies new-card and fetter rewards the same way as the
    /// single-stage handler.
    /// </summary>
    void ProcessOpenOnCatastrophe(Catastrophe t, List<AttrShowAddValue> attr, ref CatastropheSpecialRewardInfo rd)
    {
        t.mStatus = CatastropheStatus.CS_Pass;
        AddCatastropheEffect(mUserModule.mUserInfo.mMainGeneralsCard, t.mTemplate, false);

        foreach (GeneralsEffect g in t.mTemplate.mEffects)
        {
            GetOrCreateAttr(attr, g);
        }
        //特殊奖励
        foreach (OtherReward r in t.mTemplate.mOtherReward)
        {
            switch (r.mType)
            {
                case CatastropheOtherReward.COTR_NewCard:
                    if (mUserModule.mUserInfo.mMainGeneralsCard.mSex == GeneralsSex.GS_Female)
                    {
                        mUserModule.mUserInfo.mMainGeneralsCard.ChangeTemplate(r.mParam[0]);
                    }
                    else
                    {
                        mUserModule.mUserInfo.mMainGeneralsCard.ChangeTemplate(r.mParam[1]);
                    }

                    rd = new CatastropheSpecialRewardInfo();
                    rd.mNewCard = true;
                    break;
                case CatastropheOtherReward.COTR_Fatter:
                    rd = new CatastropheSpecialRewardInfo();
                    foreach (int i in r.mParam)
                    {
                        GeneralsFetter f = mUserModule.mUserInfo.mMainGeneralsCard.AddFatter(i);
                        if (f != null)
                        {
                            rd.mFatter.Add(f);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

    }

    /// <summary>
    /// Adds to the first entry of the same type, or appends a new one. For example, effects
    /// (hp,100) then (hp,50) give a single hp entry of 150.
    /// </summary>
    void GetOrCreateAttr(List<AttrShowAddValue> info, GeneralsEffect eff)
    {
        foreach (AttrShowAddValue a in info)
        {
            if (a.mAttrType == eff.mType)
            {
                a.mAddValue += eff.mParam;
                return;
            }
        }

        AttrShowAddValue asa = new AttrShowAddValue();
        asa.mAttrType = eff.mType;
        asa.mAddValue = eff.mParam;
        info.Add(asa);
    }

    public OnOneKeyCatastrophe mOnOneKeyCatastropheCb { get; set; }
    public OnFinishCatastropheCb mOnFinishCatastropheUICb { get; set; }

    #endregion
}
