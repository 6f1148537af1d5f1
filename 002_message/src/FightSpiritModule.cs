/*
 * Keeps the client-side collection of fight spirits and handles upgrading one spirit by feeding it
 * others. Server data enters through InitFightSpirit and CreateFightSpirit, and all lookups scan
 * the shared mFightSpirit list. The experience helpers ask the config for per-level costs to
 * estimate how far a main card can level before the upgrade request is sent. The upgrade response
 * then applies the new level, removes the consumed materials and reports the result to the UI
 * callback. Start must run before any spirit is created, because each new spirit is given the user
 * module that Start resolves.
 */
using System.Collections.Generic;
using message;
using ProtoBuf;
using UnityEngine;

public class FightSpiritModule : GameModule, IFightSpirit
{
    public FightSpiritModule(GameModuleManager modmgr, GameConfigData config)
        :base(modmgr)
    {
        // The config is filled here, so template and experience lookups work before Start runs.
        mConfig.Init(config);
    }

    public override void UpdateModule()
    {
        
    }

    public override void Start()
    {
        mUserModule = GetModule<IUser>();
        mGooglePlayAchieveModule = GetModule<IGooglePlayAchieve>();

        // The request and response types are bound to this route, so
        // SendRequest(FightSpirit_UpgradeRequest) replies reach ProcessFightSpiritUpgradeResponse.
        RegisterMessage(typeof(FightSpirit_UpgradeRequest),
                        typeof(FightSpirit_UpgradeResponse),
                        "FightSpirit.upgradeFightSpirit",
                        (ReplayCallback)ProcessFightSpiritUpgradeResponse);
    }

    public void InitFightSpirit(List<FightSpirit_OneSpirit> fightSpirits)
    {
        foreach (var f in fightSpirits)
        {
            FightSpirit exist = GetFightSpiritById(f.spirit_id);
            // If the server repeats an id, only the first entry is kept and the rest are logged
            // and skipped.
            if (exist != null)
            {
                LogWrapper.LogInfo("server send duplicate fight spirit id : " + f.spirit_id);
                continue;
            }

            // Spirits loaded from the server are created with isNew false. The assert fails when
            // the template id is unknown, because CreateFightSpirit then returns null.
            exist = CreateFightSpirit(f.spirit_id, f.template_id, f.exp, f.level, false);
            Debug.Assert(exist != null);
        }
    }

    public FightSpirit CreateFightSpirit(int id, int template_id, int exp = 0, int lev = 0, bool isNew = true)
    {
        // On a duplicate id the existing spirit is returned unchanged, and the passed template,
        // exp and level are ignored.
        FightSpirit exist = GetFightSpiritById(id);
        if (exist != null)
        {
            LogWrapper.LogError("FightSpirit id : " + id + " has exist!");
            return exist;
        }

        FightSpirit fightSpirit = CreateFightSpiritDontAdd(id, template_id, exp, lev);
        if (fightSpirit != null)
        {
            fightSpirit.mIsNew = isNew;
            mFightSpirit.Add(fightSpirit);
        }
 
        return fightSpirit;
    }

    /// <summary>
    /// Builds a spirit without putting it in mFightSpirit, so GetFightSpiritById and the counts
    /// never see it. Returns null when the template id is not in the config.
    /// </summary>
    public FightSpirit CreateFightSpiritDontAdd(int id, int template_id, int exp = 0, int lev = 0)
    {
        FightSpiritTemplate template = mConfig.GetFightSpiritTemplate(template_id);
        if (template != null)
        {
            FightSpirit fightSpirit = new FightSpirit(template, id, exp, lev, mUserModule, this);
            return fightSpirit;
        }
        else
        {
            LogWrapper.LogError("FightSpirit template id : " + template_id + " don't exist!");
            return null;
        }
    }

    /// <summary>
    /// Returns the live list itself, so changes made by callers affect the module's state.
    /// </summary>
    public List<FightSpirit> mFightSpiritList
    {
        get{ return mFightSpirit; }
    }

    public void RemoveFightSpirit(int id)
    {
        // Every entry whose mId matches is a removal target.
        for (int i = 0; i < mFightSpirit.Count; i++)
        {
            if (mFightSpirit[i].mId == id)
            {
                mFightSpirit.RemoveAt(i);
            }
        }
    }

    public List<FightSpirit> GetTypeFightSpirit(FightSpiritType type)
    {
        List<FightSpirit> cards = new List<FightSpirit>();

        foreach (var f in mFightSpirit)
        {
            if (f.mFightSpiritType == type)
            {
                cards.Add(f);
            }
        }

        return cards;
    }

    public FightSpirit GetFightSpiritById(int id)
    {
        foreach (var fightSpirit in mFightSpirit)
        {
            if (fightSpirit.mId == id)
            {
                return fightSpirit;
            }
        }

        return null;
    }

    public FightSpiritTemplate GetFightSpiritTemplate(int template_id)
    {
        return mConfig.GetFightSpiritTemplate(template_id);
    }

    public int GetSameTemplateFightSpiritCount(int template_id)
    {
        int count = 0;
        foreach (var f in mFightSpirit)
        {
            if (f.mTemplateId == template_id)
            {
                count++;
            }
        }

        return count;
    }

    public int GetFightSpiritLevelExp(int qua, int lev)
    {
        return mConfig.GetFightSpiritNeedExp(qua, lev);
    }

    public int GetFightSpiritEatCanGiveExp(int qua, int lev)
    {
        return mConfig.GetFightSpiritEatExp(qua, lev);
    }

    // 战魂能否作为主卡
    public bool FightSpiritCanAddExpMainCard(FightSpirit card)
    {
        if (card.mFightSpiritType == FightSpiritType.FST_Exp) // 白色战魂无战魂属性，不能作为主卡
            return false;

        if (card.mLevel >= card.GetMaxLevel())
            return false;

        return true;
    }

    // 能否作为强化的附属卡
    public bool FightSpiritCanAddExpViceCard(FightSpirit main_card, FightSpirit card)
    {
        if (card.mOwner != null)
            return false;

        if (main_card.mId == card.mId)
            return false;

        return true;
    }

    /// <summary>
    /// Sums what every vice card gives, then clamps the total. When the max level equals the limit
    /// level, the total is capped at exactly what reaches max. Otherwise it may also keep up to one
    /// less than the next level's cost. Example: max_need 420, NeedExp at max level 300, vice total
    /// 1000: extra is 299 and add_exp is 719. The shown bonus is the template's mAddValue times the
    /// levels gained.
    /// </summary>
    public List<AttrShowAddValue> GetFightSpiritAddExpShowInfo(FightSpirit mainCard, List<FightSpirit> viceCards, out int add_exp, out int can_upgrade_level)
    {
        List<AttrShowAddValue> ret = new List<AttrShowAddValue>();
        int can_add_exp = 0;
        foreach (var v in viceCards)
        {
            can_add_exp += v.GetEatCanGiveExp(); 
        }

        int max_need_exp = GetMaxNeedExp(mainCard);

        if (can_add_exp > max_need_exp)
        {
            // 已升到最大等级，多余经验不加到卡上
            if (mainCard.GetMaxLevel() == mainCard.GetLimitLevel())
            {
                add_exp = max_need_exp;
            }
            else // 未升到最大等级，需要保留一级才能升级的经验值
            {
                int extra_exp = mConfig.GetFightSpiritNeedExp(mainCard.mQua, mainCard.GetMaxLevel()) - 1;
                if (extra_exp + max_need_exp > can_add_exp)
                {
                    add_exp = can_add_exp;
                }
                else
                {
                    add_exp = max_need_exp + extra_exp;
                }
            }
        }
        else
        {
            add_exp = can_add_exp;
        }

        int can_upgrade_cnt = GetCardCanUpgradeLevel(mainCard, add_exp);
        // can_upgrade_level is an absolute level, not a count of levels gained.
        can_upgrade_level = can_upgrade_cnt + mainCard.mLevel;
        // 加战魂
        var attr = new AttrShowAddValue();
        attr.mAttrType = mainCard.mTemplate.ConvertFightSpritTypeToGeneralsEffectType();
        attr.mAddValue = mainCard.mTemplate.mAddValue * can_upgrade_cnt;
        ret.Add(attr);

        return ret; 
    }
    public List<AttrShowAddValue> GetFightSpiritOneLevelInfo(FightSpirit f)
    {
        List<AttrShowAddValue> ret = new List<AttrShowAddValue>();
        var attr = new AttrShowAddValue();
        attr.mAttrType = f.mTemplate.ConvertFightSpritTypeToGeneralsEffectType();
        attr.mAddValue = f.mTemplate.mAddValue;
        ret.Add(attr);
        return ret;
    }

    /// <summary>
    /// Adds the rest of the current level's cost to the full cost of each later level below max.
    /// Example: level 2, max 5, mExp 30, costs 100, 150 and 200 for levels 2, 3 and 4:
    /// (100-30)+150+200 = 420. Returns 0 at max level, for a null card, or when the config gives no
    /// positive cost.
    /// </summary>
    public int GetMaxNeedExp(FightSpirit card)
    {
        if (card == null)
            return 0;

        if (card.mLevel >= card.GetMaxLevel())
            return 0;
        int next_level = card.mLevel;
        int need_exp = mConfig.GetFightSpiritNeedExp(card.mQua, next_level);
        if (need_exp <= 0)
            return 0;

        int total_need_exp = need_exp - card.mExp;
        for (int i = next_level + 1; i < card.GetMaxLevel(); i++)
        {
            total_need_exp += mConfig.GetFightSpiritNeedExp(card.mQua, i);
        }

        return total_need_exp;
    }

    /// <summary>
    /// Counts how many levels the given exp pays for. Example: level 2, mExp 30, exp 300, costs
    /// 100, 150, 200: 300-70=230, then 230-150=80 (one level), then 80-200=-120 (two levels), so it
    /// returns 2. The loop stops on leftover exp or on a non-positive config cost, not on
    /// GetMaxLevel.
    /// </summary>
    public int GetCardCanUpgradeLevel(FightSpirit card, int exp)
    {
        int cur_add_exp = exp;
        int next_level = card.mLevel;
        int next_level_need_exp = mConfig.GetFightSpiritNeedExp(card.mQua, next_level);
        if (next_level_need_exp <= 0)
            return 0;
        if (next_level_need_exp > card.mExp + cur_add_exp || card.mLevel >= card.GetMaxLevel())
            return 0;

        int cur_level = card.mLevel;
        int upgrade_level_cnt = 0;
        cur_add_exp -= (next_level_need_exp - card.mExp);
        while (cur_add_exp >= 0)
        {
            cur_level++;
            upgrade_level_cnt++;

            int need_exp = mConfig.GetFightSpiritNeedExp(card.mQua, cur_level);
            if (need_exp <= 0)
                break;

            cur_add_exp -= need_exp;
        }

        return upgrade_level_cnt;
    }

    public int GetFightSpiritPackageSize()
    {
        return mFightSpirit.Count;
    }

    /// <summary>
    /// The material ids are sent in the order given.
    /// </summary>
    public void SendFightSpiritUpgradeRequest(int main_card, List<int> vice_cards)
    {
        FightSpirit_UpgradeRequest req = new FightSpirit_UpgradeRequest();
        req.main_id = main_card;
        foreach (var v in vice_cards)
        {
            req.material_ids.Add(v);
        }

        SendRequest(req);
    }

    public void SendFightSpiritUpgradeRequest(FightSpirit main_card, List<FightSpirit> vice_cards)
    {
        FightSpirit_UpgradeRequest req = new FightSpirit_UpgradeRequest();
        req.main_id = main_card.mId;
        foreach (var v in vice_cards)
        {
            req.material_ids.Add(v.mId);
        }

        SendRequest(req);
    }

    /// <summary>
    /// A non-zero ret is still passed to the UI callback, but with a null result.
    /// </summary>
    private void ProcessFightSpiritUpgradeResponse(int retCode, IExtensible retMsg)
    {
        FightSpirit_UpgradeResponse rsp = retMsg as FightSpirit_UpgradeResponse;
        EquipStrengthResult equipStrgRsult = null;

        if (rsp.ret == 0)
        {
            equipStrgRsult = new EquipStrengthResult();

            FightSpirit exist = GetFightSpiritById(rsp.main_id);
            if (exist != null)
            {
                // The level gain is measured before SetLevelInfo overwrites mLevel, so these two
                // lines must stay in this order.
                equipStrgRsult.mMultiCount = rsp.main_level - exist.mLevel;
                exist.SetLevelInfo(rsp.main_level, rsp.main_exp);
            }
            else
            {
                LogWrapper.LogError(" server return fight spirit id :" + rsp.main_id + " don't exist!");
            }

            // The materials are removed even when the main spirit was not found.
            foreach (int id in rsp.material_ids)
            {
                RemoveFightSpirit(id);
            }

            if (exist != null)
            {
                var attr = new AttrShowAddValue();
                attr.mAttrType = exist.mTemplate.ConvertFightSpritTypeToGeneralsEffectType();
                attr.mAddValue = exist.mTemplate.mAddValue * equipStrgRsult.mMultiCount;
                equipStrgRsult.mAddAttr.Add(attr);
            }
            // Upgrading changes total power, so the power achievement gets the new value.
            mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, mUserModule.GetPower());
        }

        if (mOnFightSpiritUpgradeUICb != null)
        {
            mOnFightSpiritUpgradeUICb((int)rsp.ret, equipStrgRsult);
        }
    }


    private IUser mUserModule;
    private IGooglePlayAchieve mGooglePlayAchieveModule;
    private FightSpiritConfig mConfig = new FightSpiritConfig();
    /// <summary>
    /// All spirits owned by the player. Lookups go through it linearly by mId.
    /// </summary>
    private List<FightSpirit> mFightSpirit = new List<FightSpirit>();
    /// <summary>
    /// Called at most once per upgrade response, and only if it is set.
    /// </summary>
    public OnFightSpiritUpgradeCb mOnFightSpiritUpgradeUICb { get; set; }
}
