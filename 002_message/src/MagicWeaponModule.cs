/*
 * Keeps the client's list of owned magic weapons and runs the strengthen exchange with the server.
 * Templates and upgrade costs come from a MagicWeaponConfig built in the constructor. Start looks
 * up the generals, user, duplicate, item and achievement modules and registers the strengthen
 * response handler; weapon creation and response handling depend on those modules, so Start must
 * run first. Weapons enter through InitMagicWeapon for server lists or CreateMagicWeapon for
 * single gains, and both are keyed by a unique weapon id. A strengthen request is sent by id, and
 * its response updates money, level and items before reporting to the UI callback.
 */
using System.Collections.Generic;
using message;
using ProtoBuf;

public class MagicWeaponModule : GameModule, IMagicWeapon
{
    private MagicWeaponConfig mConfig;
    /// <summary>
    /// Owned weapons in insertion order. Lookups are linear scans by mId, and CreateMagicWeapon
    /// refuses to add an id that is already present.
    /// </summary>
    private List<MagicWeapon> mMagicWeapons = new List<MagicWeapon>();
    private IGenerals mGeneralsModule;
    private IUser mUserModule;
    private IMagicWeaponDuplicate mMagicWeaponDuplicateModule;
    private IItem mItemModule;
    private IGooglePlayAchieve mGooglePlayAchieveModule;

    public MagicWeaponModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        this.ReadConfig(config);
    }

    void ReadConfig(GameConfigData config)
    {
        this.mConfig = new MagicWeaponConfig();
        this.mConfig.Init(config);
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        this.mGeneralsModule = base.GetModule<IGenerals>();
        this.mUserModule = base.GetModule<IUser>();
        this.mMagicWeaponDuplicateModule = base.GetModule<IMagicWeaponDuplicate>();
        this.mItemModule = base.GetModule<IItem>();
        this.mGooglePlayAchieveModule = base.GetModule<IGooglePlayAchieve>();

        base.RegisterMessage(typeof(MagicWeapon_StrengthenMagicWeaponRequest),
            typeof(MagicWeapon_StrengthenMagicWeaponResponse),
            "MagicWeapon.StrengthenMagicWeapon", ProcessStrengthMagicWeaponResponse);
    }

    /// <summary>
    /// Loads a list sent by the server. Ids already present are logged and skipped, and weapons are
    /// created with isNew false, so the user module's new-weapon callback does not fire for them.
    /// </summary>
    public void InitMagicWeapon(List<MagicWeapon_OneMagicWeapon> list)
    {
        foreach (var mw in list)
        {
            var temp = this.GetMagicWeaponById(mw.magicWeapon_id);
            if (temp != null)
            {
                LogWrapper.LogInfo("server send duplicate magic weapon id : " + mw.magicWeapon_id);
                continue;
            }
            temp = this.CreateMagicWeapon(mw.magicWeapon_id, mw.template_id, mw.level, false);
            if (temp == null)
            {
                LogWrapper.LogInfo("create magic weapon id fail id : " + mw.magicWeapon_id + " template id : " + mw.template_id);
            }
        }
    }

    void TestData() 
    {
       
        this.CreateMagicWeapon(1, 1, 1, false);
        this.CreateMagicWeapon(2, 1, 1, false);
        this.CreateMagicWeapon(3, 1, 1, false);
        this.CreateMagicWeapon(4, 1, 1, false);
        this.CreateMagicWeapon(5, 1, 1, false);
    }

    /// <summary>
    /// Returns the config's own list rather than a copy, so changes made by a caller alter the
    /// config data.
    /// </summary>
    public List<MagicWeaponTemplate> mAllMainMagicWeapons 
    {
        get 
        {
            return this.mConfig.mMainTemplates;
        }
    }

    /// <summary>
    /// On a duplicate id, logs an error and returns the existing weapon unchanged. Otherwise it
    /// builds the weapon, stores the isNew flag on it, adds it and asks the duplicate module to
    /// recheck its status. The user module's new-weapon callback is invoked whenever isNew is true.
    /// </summary>
    public MagicWeapon CreateMagicWeapon(int id, int template_id, int lev, bool isNew = true)
    {
        var m = this.GetMagicWeaponById(id);
        if (m != null) 
        {
            LogWrapper.LogError("duplicate magic weapon id : " + id);
            return m;
        }
        m = this.CreateMagicWeaponDontAdd(id, template_id, lev);
        if (m != null)
        {
            m.mIsNew = isNew;
            this.mMagicWeapons.Add(m);
            this.mMagicWeaponDuplicateModule.CheckDuplicateStatus();
        }
        if (isNew) 
        {
            if (this.mUserModule.mOnGetNewMagicWeapon != null) 
            {
                this.mUserModule.mOnGetNewMagicWeapon();
            }
        }
        return m;
    }

    /// <summary>
    /// Builds a weapon from its template and the template's skill info without adding it to the
    /// owned list. Returns null when the template id is unknown.
    /// </summary>
    public MagicWeapon CreateMagicWeaponDontAdd(int id, int template_id, int lev)
    {
        var temp = this.mConfig.GetMagicWeaponTemplate(template_id);
        if (temp == null)
        {
            LogWrapper.LogError("don't exist magic weapon template : " + template_id);
            return null;
        }
        var skillInfo = this.mGeneralsModule.GetSkillInfo(temp.mMagicWeaponSkill);
        var obj = new MagicWeapon(id, temp, lev, skillInfo, this.mUserModule, this.mGeneralsModule);
        return obj;
    }

    public void RemoveMagicWeapon(MagicWeapon m)
    {
        this.mMagicWeapons.Remove(m);
    }

    /// <summary>
    /// Removes only the first weapon with the given id and then stops; an unknown id leaves the
    /// list unchanged.
    /// </summary>
    public void RemoveMagicWeaponById(int id) 
    {
        for (int i = 0; i < this.mMagicWeapons.Count; i++ ) 
        {
            if (this.mMagicWeapons[i].mId == id) 
            {
                this.mMagicWeapons.RemoveAt(i);
                return;
            }
        }
    }

    public MagicWeapon GetMagicWeaponById(int id)
    {
        foreach (var m in this.mMagicWeapons) 
        {
            if (m.mId == id) 
            {
                return m;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the count of the first chip item whose weapon matches the template id, or 0 when the
    /// player holds none. Items that are not a MagicWeaponItem, or that have no weapon, are
    /// skipped.
    /// </summary>
    public int GetMagicWeaponChipCount(int magic_weapon_template_id)
    {
        foreach (var item in this.mItemModule.mAllItem) 
        {
            if (item.mType == ItemType.IT_MagicWeaponChip) 
            {
                var chip = item as MagicWeaponItem;
                if (chip != null) 
                {
                    if (chip.mMagicWeapon != null) 
                    {
                        if (chip.mMagicWeapon.mTemplateId == magic_weapon_template_id) 
                        {
                            return chip.mCount;
                        }
                    }
                }
            }
        }
        return 0;
    }
    

    public MagicWeaponTemplate GetMagicWeaponTemplate(int template_id)
    {
        return this.mConfig.GetMagicWeaponTemplate(template_id);
    }

    /// <summary>
    /// Returns a new list so callers can change it without touching the config; the template
    /// objects themselves are shared.
    /// </summary>
    public List<MagicWeaponTemplate> GetAllMagicWeaponTemplateList()
    {
        return new List<MagicWeaponTemplate>(this.mConfig.GetAllMagicWeapons()); 
    }

    public int GetSameTemplateMagicWeaponCount(int template_id) 
    {
        int count = 0;
        foreach (var m in this.mMagicWeapons) 
        {
            if (m.mTemplate.mTemplateId == template_id) 
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Live list rather than a copy, so adding or removing through it bypasses the duplicate check
    /// and the callbacks.
    /// </summary>
    public List<MagicWeapon> mMagicWeaponList 
    {
        get 
        {
            return this.mMagicWeapons;
        }
    }
    
    /// <summary>
    /// Each effect value is base + add × (level − 1) now and base + add × level after the upgrade,
    /// truncated to an int. For example, base 100, add 10 and level 3 give 120 now and 130 after.
    /// Cost and chip count come from the upgrade entry for the weapon's quality and current level,
    /// or are 0 when no entry exists.
    /// </summary>
    public List<EquipShowAttrValue> GetMagicWeaponStrengthShowInfo(MagicWeapon e, out int costMoney, out int needChipCount)
    {
        List<EquipShowAttrValue> list = new List<EquipShowAttrValue>();
        foreach (var info in e.mTemplate.mEffects) 
        {
            EquipShowAttrValue value = new EquipShowAttrValue();
            value.mAttrType = info.mEffectType;
            value.mCurValue = (int)(info.mBaseValue + info.mAddValue * (e.mLevel - 1));
            value.mAfterValue = (int)(info.mBaseValue + info.mAddValue * e.mLevel);
            list.Add(value);
        }
        var upinfo = this.mConfig.GetMagicWeaponUpgradeInfo(e.mQua, e.mLevel);
        if (upinfo != null)
        {
            needChipCount = upinfo.mNeedChipCount;
            costMoney = upinfo.mMoney;
        }
        else 
        {
            needChipCount = 0;
            costMoney = 0;
        }
        // Normal-type weapons always report a chip count of 0, whatever the upgrade entry says.
        if (e.mMagicWeaponType == MagicWeaponType.MWT_Normal) 
        {
            needChipCount = 0;
        }
        return list;
    }

    /// <summary>
    /// Counts only weapons whose type is not MWT_Normal.
    /// </summary>
    public int GetMagicWeaponPackageSize() 
    {
        int count = 0;
        foreach (var m in this.mMagicWeapons) 
        {
            if (m.mMagicWeaponType != MagicWeaponType.MWT_Normal) 
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// A null costItems sends a request with no source ids.
    /// </summary>
    public void SendStrengthMagicWeaponRequest(MagicWeapon w, List<int> costItems)
    {
        var query = new MagicWeapon_StrengthenMagicWeaponRequest();
        query.magicWeapon_id = w.mId;
        if (costItems != null) 
        {
            foreach (int id in costItems)
            {
                query.source_id.Add(id);
            }
        }
        this.SendRequest(query);
    }

    /// <summary>
    /// Builds the same request as the overload above but takes the weapon id directly.
    /// </summary>
    public void SendStrengthMagicWeaponRequest(int magic_weapon_id , List<int> costItems)
    {
        var query = new MagicWeapon_StrengthenMagicWeaponRequest();
        query.magicWeapon_id = magic_weapon_id;
        if (costItems != null)
        {
            foreach (int id in costItems)
            {
                query.source_id.Add(id);
            }
        }
        this.SendRequest(query);
    }

    void ProcessStrengthMagicWeaponResponse(int retCode, IExtensible retMsg)
    {
        var msg = retMsg as MagicWeapon_StrengthenMagicWeaponResponse;
        List<EquipStrengthResult> result = null;
        // Only ret 0 changes local state. On any other code, the UI callback receives that code
        // with a null result list.
        if (msg.ret == 0)
        {
            result = new List<EquipStrengthResult>();
            this.mUserModule.SetMoney(msg.silver);
            var m = this.GetMagicWeaponById(msg.magicWeapon_id);
            if (m != null)
            {
                // The level is taken from the server's current_level rather than incremented
                // locally.
                m.SetLevel(msg.current_level);
            }
            else 
            {
                LogWrapper.LogError(" server return magice weapon id :" + msg.magicWeapon_id + " don't exist!");
            }
            // One result entry is always added on success. Its added attributes are each effect's
            // per-level add value, and that list stays empty if the weapon id was not found.
            EquipStrengthResult info = new EquipStrengthResult();
            info.mMultiCount = 1;
            if (m != null)
            {
                foreach (var e in m.mTemplate.mEffects) 
                {
                    var add = new AttrShowAddValue();
                    add.mAttrType = e.mEffectType;
                    add.mAddValue = e.mAddValue;
                    info.mAddAttr.Add(add);
                }
            }
            //cost item
            foreach (var v in msg.items)
            {
                this.mItemModule.SetItemInfo(v);
            }
            result.Add(info);
            // Reports the player's power after the upgrade to the achievement module.
            this.mGooglePlayAchieveModule.OnEvent(GooglePlayAchieveType.GPAT_Power, this.mUserModule.GetPower());
        }
        if (this.mOnMagicWeaponStrenthUICb != null) 
        {
            this.mOnMagicWeaponStrenthUICb(msg.ret, result);
        }
    }

    public OnMagicWeaponStrenthCb mOnMagicWeaponStrenthUICb
    {
        get;
        set;
    }
}
