/*
 * Client-side state and network handling for the couple feature: it keeps the current couple
 * general template, couple level, exp and number of trainings done. SetCoupleInfo fills that state
 * from a server Couple_Info, and the train and upgrade response handlers later overwrite it. Start
 * must run before SetCoupleInfo or any response, because it fetches the generals, item and user
 * modules those paths use. Training templates are looked up by training index (count + 1 is the
 * next one), and exp-per-level templates by level. Each Send method builds a request; the matching
 * Process handler registered in Start applies the response and then calls the optional callback
 * with the ret code.
 */
using UnityEngine;
using ProtoBuf;
using Spark;
using message;

// 夫妻系统
public class CoupleModule : GameModule, ICouple
{
    private CoupleConfig mConfig;
    private IGenerals mGeneralsModule;
    private IItem mItemModule;
    private IUser mUserModule;

    //训练次数
    private Spark.int32 trainCount = 0;
    //夫妻等级
    public Spark.int32 coupleLevel = 0;

    public CoupleModule(GameModuleManager modmgr, GameConfigData config) : base(modmgr)
    {
        ReadConfig(config);
    }

    private void ReadConfig(GameConfigData config)
    {
        mConfig = new CoupleConfig();
        mConfig.Init(config);
    }

    public override void UpdateModule() { }

    public override void Start()
    {
        mGeneralsModule = GetModule<IGenerals>();
        mItemModule = GetModule<IItem>();
        mUserModule = GetModule<IUser>();

        // Binds each request type, response type and route name to its handler; responses reach
        // the Process methods only after this runs.
        RegisterMessage(typeof(Couple_AddExpRequest), typeof(Couple_AddExpResponse), "Couple.coupleAddExp", ProcessCoupleTrainResponse);
        RegisterMessage(typeof(Couple_MultiAddExpRequest), typeof(Couple_MultiAddExpResponse), "Couple.coupleMultiAddExp", ProcessOneKeyTrainResponse);
        RegisterMessage(typeof(Couple_UpgradeRequest), typeof(Couple_UpgradeResponse), "Couple.coupleUpgrade", ProcessCoupleTransferResponse);
    }

    // 3.1 设置玩家夫妻信息
    public void SetCoupleInfo(Couple_Info info)
    {
        // A null info leaves all previous couple state untouched.
        if (info == null)
        {
            return;
        }
        mCouple = mGeneralsModule.GetGeneralsTemplate(info.couple_id);
        // Goes through the mCoupleLevel setter, so mCurLevelInfo is refreshed to this level's exp
        // template here.
        mCoupleLevel = info.level;
        mCoupleExp = info.exp;
        mHasTrainCount = info.add_exp_count;
    }

    // 4.1 获取夫妻系统开放等级
    public int GetOpenLevel()
    {
        ConstConfig cons = mUserModule.GetConstConfig(ConstType.CT_CoupleOpenLevel);
        // Falls back to level 20 when the user module has no CT_CoupleOpenLevel constant.
        return cons != null ? cons.mValue : 20;
    }

    #region 共用模块
    // 4.2 当前设定的夫妻信息
    public GeneralsTemplate mCouple { get; private set; }

    // 4.2 已经培养过的次数
    public int mHasTrainCount
    {
        get { return (int)trainCount; }
        private set { this.trainCount = value; }
    }

    // 4.2 当前夫妻等级
    public int mCoupleLevel
    {
        get { return (int)coupleLevel; }
        private set 
        { 
            this.coupleLevel = value;
            // Keeps mCurLevelInfo in step with the level; every level change through this setter
            // reloads it from config.
            mCurLevelInfo = mConfig.GetCoupleExpTemplate((int)coupleLevel);
        }
    }

    // 4.2 当前夫妻经验
    public int mCoupleExp { get; private set; }

    // 当前夫妻等级的夫妻经验对应信息
    public CoupleExpTemplate mCurLevelInfo { get; private set; }

    // 4.3 得到夫妻等级对应的夫妻信息
    public CoupleExpTemplate GetCoupleLevelInfo(int level)
    {
        return mConfig.GetCoupleExpTemplate(level);
    }
    #endregion

    #region 培养模块
    // 4.3 一键训练需要消耗的物品和元宝个数
    public void GetOneKeyTrainNeedItemAndGoldCount(out int itemCount, out int goldCount)
    {
        // At or above the max level nothing more can be trained, so both costs are reported as
        // zero.
        if (this.mCoupleLevel >= GetcoupleMaxLevel())
        {
            itemCount = 0;
            goldCount = 0;
            return;
        }
        int hasCount = this.mHasTrainCount;
        int totalExp = this.mCoupleExp;
        int level = this.mCoupleLevel;
        int resultItemCount = 0;
        int resultGoldCount = 0;
        // Simulates trainings one by one from the next index, adding each template's exp and costs
        // until the running exp reaches the current level's mNeedExp or no template exists.
        // Example: count 2, exp 50, need 100, templates 3 and 4 each giving 30 exp for 1 item and
        // 10 gold: after 3 exp is 80, after 4 it is 110, so the result is 2 items and 20 gold.
        // mCurLevelInfo must be non-null here.
        while (true)
        {
            CoupleTrainTemplate cons = this.GetTrainInfo(hasCount + 1);
            if (cons != null)
            {
                totalExp = totalExp + cons.mAddExp;
                resultItemCount = resultItemCount + cons.mNeedItemCount;
                resultGoldCount = resultGoldCount + cons.mNeedGold;
                hasCount = hasCount + 1;
                if (totalExp >= this.mCurLevelInfo.mNeedExp)
                {
                    break;
                }
            }
            else
            {
                break;
            }
        }

        itemCount = resultItemCount;
        goldCount = resultGoldCount;
    }


    // 4.4从策划表格中得到下一次培养的培养点
    public CoupleTrainTemplate GetCurTrainInfo()
    {
        // The next training uses index count + 1, while GetTrainInfo(count) gives the template of
        // the last training done.
        return mConfig.GetCoupleTrainTemplate(mHasTrainCount + 1);
    }

    // 4.5从策划表格中得到当前已经训练的培养点
    public CoupleTrainTemplate GetTrainInfo(int hasTraincount)
    {
        return mConfig.GetCoupleTrainTemplate(hasTraincount);
    }

    // 4.5 得到夫妻最高等级
    public int GetcoupleMaxLevel()
    {
        return mConfig.mMaxCoupleLevel;
    }

    #endregion

    #region 辅助加成
    // 4.9 武将辅攻属性中的技能信息
    public SkillInfo mAttackAssistSkillInfo 
    { 
        // Null when no couple is set; otherwise the skill info for the couple's assist skill id.
        get 
        {
            if (mCouple != null)
            {
                return mGeneralsModule.GetSkillInfo(mCouple.mAssistSkill);
            }
            return null;
        }
    }

    // 4.9 得到武将辅攻技能的参数
    public float GetAssistSkillParam()
    {
        // The bonus comes from the template of the last completed training; with no template the
        // bonus is 0.
        CoupleTrainTemplate cons = this.GetTrainInfo(this.mHasTrainCount);
        // GT_CoupleNormal couples take mAddAttackSkillParam, every other type takes
        // mIdolAddAttackSkillParam.
        float addPara = cons == null ? 0.0f : mCouple.mType == GeneralsType.GT_CoupleNormal ? cons.mAddAttackSkillParam : cons.mIdolAddAttackSkillParam;
        // Adds the bonus to the assist skill's base param when there is one. Example: base 0.2
        // plus bonus 0.05 gives 0.25.
        return mAttackAssistSkillInfo == null ? addPara : mAttackAssistSkillInfo.mSkillPara + addPara;
    }

    // 4.10 武将辅攻技能（武将）的提升的参数
    public CoupleNormalGeneralAttr GetNoramlAssistGeneralSkillAddParam(int advance_lev, int qua, GeneralAssistType assist_type)
    {
        return mConfig.GetCoupleNormalGeneralAttr(advance_lev, qua, assist_type);
    }

    // 4.9 得到武将辅攻技能的参数
    public float GetAssistGeneralSkillParam(GeneralsCard cd)
    {
        // Config is keyed by advance level, quality and assist type; GT_NormalAssist maps to
        // GAT_Normal and any other card type to GAT_Monster.
        CoupleNormalGeneralAttr config = mConfig.GetCoupleNormalGeneralAttr(cd.mAdvancedLevel, cd.mQua, cd.mType == GeneralsType.GT_NormalAssist ? GeneralAssistType.GAT_Normal : GeneralAssistType.GAT_Monster);
        // Base plus config bonus when both exist, base alone without config, and 0 when the card
        // has no assist skill.
        if (config != null && cd.mAssistSkill != null)
        {
            return cd.mAssistSkill.mSkillPara + config.mSkillAddParam;
        }
        else if (cd.mAssistSkill != null)
        {
            return cd.mAssistSkill.mSkillPara;
        }
        return 0.0f;
    }
    #endregion

    #region 培养
    // 5.1 夫妻栏培养请求
    public void SendCoupleTrainRequest(CoupleTrainType type, int item_id)
    {
        Couple_AddExpRequest request = new Couple_AddExpRequest();
        request.consume_type = (int)type;
        request.comsume_item_id = item_id;
        SendRequest(request);
    }
    private void ProcessCoupleTrainResponse(int retCode, IExtensible retMsg)
    {
        Couple_AddExpResponse response = (Couple_AddExpResponse)retMsg;
        int trainExp = 0;
        if (response.ret == 0)
        {
            // An item is consumed only for CTT_Item, so only then is the item count refreshed from
            // the response.
            CoupleTrainType type = (CoupleTrainType)response.consume_type;
            if (type == CoupleTrainType.CTT_Item)
            {
                this.mItemModule.SetItemInfo(response.consume_item_id, response.left_item_count);
            }
            // Runs before mHasTrainCount is overwritten, summing mAddExp for trainings old count +
            // 1 through the server's new count. Example: old 3, new 5 sums templates 4 and 5.
            for (int i = this.mHasTrainCount; i < response.add_exp_count; i++)
            {
                CoupleTrainTemplate cons = this.GetTrainInfo(i + 1);
                if (cons != null)
                {
                    trainExp = trainExp + cons.mAddExp;
                }
            }
            this.mCoupleLevel = response.couple_level;
            this.mCoupleExp = response.couple_exp;
            this.mHasTrainCount = response.add_exp_count;
        }
        // The diamond balance is set from left_gold whether or not ret is 0.
        mUserModule.SetCurrency(CurrencyType.CT_Diamond, response.left_gold);
        if (mOnCoupleTrainCb != null)
        {
            // Receives the ret code and the exp summed above, which stays 0 on failure.
            mOnCoupleTrainCb((int)response.ret, trainExp);
        }
    }
    public OnCoupleTrainCb mOnCoupleTrainCb { get; set; }

    // 5.2 夫妻栏一键培养请求
    public void SendOneKeyTrainRequest(CoupleTrainType type, int item_id)
    {
        Couple_MultiAddExpRequest request = new Couple_MultiAddExpRequest();
        request.consume_type = (int)type;
        request.consume_item_id = item_id;
        SendRequest(request);
    }
    private void ProcessOneKeyTrainResponse(int retCode, IExtensible retMsg)
    {
        Couple_MultiAddExpResponse response = (Couple_MultiAddExpResponse)retMsg;
        int trainExp = 0;
        if (response.ret == 0)
        {
            CoupleTrainType type = (CoupleTrainType)response.consume_type;
            if (type == CoupleTrainType.CTT_Item)
            {
                this.mItemModule.SetItemInfo(response.consume_item_id, response.left_item_count);
            }
            // Same exp summing as the single training handler; a one-key response can advance the
            // count by several steps at once.
            for (int i = this.mHasTrainCount; i < response.add_exp_count; i++)
            {
                CoupleTrainTemplate cons = this.GetTrainInfo(i + 1);
                if (cons != null)
                {
                    trainExp = trainExp + cons.mAddExp;
                }
            }
            this.mCoupleLevel = response.couple_level;
            this.mCoupleExp = response.couple_exp;
            this.mHasTrainCount = response.add_exp_count;
        }
        mUserModule.SetCurrency(CurrencyType.CT_Diamond, response.left_gold);
        if (mOnOneKeyTrainCb != null)
        {
            mOnOneKeyTrainCb((int)response.ret, trainExp);
        }
    }
    public OnOneKeyTrainCb mOnOneKeyTrainCb { get; set; }
    #endregion

    #region 变身
    // 5.3 娃娃变身请求
    public void SendCoupleTransferRequest(int item_id)
    {
        Couple_UpgradeRequest request = new Couple_UpgradeRequest();
        request.upgrade_item_id = item_id;
        SendRequest(request);
    }
    private void ProcessCoupleTransferResponse(int retCode, IExtensible retMsg)
    {
        Couple_UpgradeResponse response = (Couple_UpgradeResponse)retMsg;
        if (response.ret == 0)
        {
            // On success the upgrade item count is refreshed and mCouple switches to the new
            // template; level, exp and training count stay as they were.
            this.mItemModule.SetItemInfo(response.upgrade_item_id, response.upgrade_item_count);
            this.mCouple = this.mGeneralsModule.GetGeneralsTemplate(response.new_couple_id);
        }
        if (mOnCoupleTransferCb != null)
        {
            mOnCoupleTransferCb((int)response.ret);
        }
    }
    public OnCoupleTransferCb mOnCoupleTransferCb { get; set; }
    #endregion
}
