/*
 * Keeps the client-side state of the player's pets and pet nests, applies server responses to that
 * state, and tells UI callbacks the outcome. The constructor parses config. Start fetches the
 * sibling modules, creates one level-1 nest per config template and registers each
 * request/response pair with its handler, so it must run before any server data arrives.
 * InitByServer rebuilds pets and nests from a full snapshot; each Process*Response handler applies
 * a successful result to pets, nests, currency or items, then invokes its callback with res.ret
 * whether or not it succeeded. UpdateModule runs a local simulation between server updates: eggs
 * become ready when their time passes, and every elapsed interval adds exp and drains mood. Pets
 * and nests point at each other through Pet.mNest and PetNest.mPet, and mFightPet mirrors the
 * single pet flagged mIsFight.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ProtoBuf;
using UnityEngine;
using message;

public class PetModule : GameModule,IPet
{
    /// <summary>
    /// Mood subtracted from a nested pet for each elapsed interval in UpdatePetNestInfo, clamped at
    /// 0: a pet at mood 20 goes to 12, then 4, then 0 over three intervals.
    /// </summary>
    const int mTimeReduceMoodValue = 8;

    PetConfig mConfig;
    IUser mUserModule;
    IGenerals mGeneralsModule;
    IItem mItemModule;
    ICommon mCommonModule;
    /// <summary>
    /// Tick value from TimeUtil.GetNowUnixTicks at the last simulation run; UpdatePetNestInfo does
    /// nothing until the tick value changes.
    /// </summary>
    int mLastUpdateTime;

    /// <summary>
    /// Owned pets; every lookup is a linear scan by mId, and CreatePet refuses an id already
    /// present.
    /// </summary>
    List<Pet> mPets = new List<Pet>();
    /// <summary>
    /// One nest per config nest template, created by InitByConfig and rebuilt as a whole by
    /// InitByServer.
    /// </summary>
    List<PetNest> mPetNests = new List<PetNest>();

    public PetModule(GameModuleManager modmgr, GameConfigData config):base(modmgr)
    {
        // Config is parsed here, before Start, so InitByConfig and every template lookup can rely
        // on mConfig.
        ReadConfig(config);
    }

    public override void UpdateModule()
    {
        // The work inside only happens when the tick value has changed since the previous call.
        UpdatePetNestInfo();
    }

    public override void Start()
    {
        // Module references are fetched before InitByConfig and registration, because pet creation
        // uses mGeneralsModule and the handlers use the user, item and generals modules.
        mUserModule = GetModule<IUser>();
        mGeneralsModule = GetModule<IGenerals>();
        mItemModule = GetModule<IItem>();
        mCommonModule = GetModule<ICommon>();
        InitByConfig();

        // Each registration binds a request type, a response type and a route string to the
        // handler that applies that response.
        RegisterMessage(typeof(Pet_ChangeRoomRequest), typeof(Pet_ChangeRoomResponse), "Pet.changePetNest", ProcessChangePetTrainStatusResponse);
        RegisterMessage(typeof(Pet_ChangeFormationRequest), typeof(Pet_ChangeFormationResponse), "Pet.changePetFormation", ProcessChangePetFightResponse);
        RegisterMessage(typeof(Pet_UpgradePetHouseRequest), typeof(Pet_UpgradePetHouseResponse), "Pet.upgradePetNest", ProcessPetNestUpgradeResponse);
        RegisterMessage(typeof(Pet_MoodBoostRequest), typeof(Pet_MoodBoostResponse), "Pet.MoodBoost", ProcessPetAddMoodResponse);
        RegisterMessage(typeof(Pet_PetAdvancedRequest), typeof(Pet_PetAdvancedResponse), "Pet.PetAdvanced", ProcessPetAdvancedResponse);
        RegisterMessage(typeof(Pet_SellPetRequest), typeof(Pet_SellPetResponse), "Pet.sellPets", ProcessSellPetResponse);
        RegisterMessage(typeof(Pet_HitPetEggsRequest), typeof(Pet_HitPetEggsResponse), "Pet.HitPetEggs", ProcessTakePetEggRewardResponse);
        RegisterMessage(typeof(Pet_WashPetRequest), typeof(Pet_WashPetResponse), "Pet.WashPet", ProcessPetWashResponse);
        RegisterMessage(typeof(Pet_ReplaceWashInfoRequest), typeof(Pet_ReplaceWashInfoResponse), "Pet.ReplaceWashInfo", ProcessPetReplaceWashResponse);
        RegisterMessage(typeof(Pet_UpgradeWashLimitRequest), typeof(Pet_UpgradeWashLimitResponse), "Pet.UpgradeWashLimit", ProcessPetUpgradeWashLimitResponse);
        RegisterMessage(typeof(Pet_ChangeSkillRequest), typeof(Pet_ChangeSkillResponse), "Pet.ChangeSkill", ProcessPetChangeSkillResponse);
        RegisterMessage(typeof(Pet_ReplaceSkillRequest), typeof(Pet_ReplaceSkillResponse), "Pet.ReplaceSkill", ProcessPetReplaceSkillResponse);
        RegisterMessage(typeof(Pet_EquipRequest), typeof(Pet_EquipResponse), "Pet.Equip", ProcessPetEquipResponse);
    }
    #region 初始化读表 更新操作

    void ReadConfig(GameConfigData config)
    {
        mConfig = new PetConfig();
        mConfig.Init(config);
    }

    public bool IsPetEquipOpen()
    {
        return  mCommonModule.IsSystemOpen(SystemType.ST_PetEquip);
        
    }
    /// <summary>
    /// Reads the open level from the const table and falls back to 20 when that entry is missing.
    /// </summary>
    public int GetOpenLevel()
    {
        var consttable = mUserModule.GetConstConfig(ConstType.CT_PetOpenLevel);
        if(consttable != null)
        {
            return consttable.mValue;
        }
        return 20;
    }
    /// <summary>
    /// For each occupied nest, marks an egg ready once mGenerateEggTime is reached, then counts
    /// whole mTimeIntervalCommon intervals since mLastAddPetExpTime and, per interval, adds
    /// mAddExpSpeed exp (only below max level) and lowers mood. Example: if the interval were 60
    /// and 150 had elapsed, passTime is 2, two rounds apply, and the timer advances by 120,
    /// carrying the remaining 30 into the next run.
    /// </summary>
    void UpdatePetNestInfo()
    {
        int curTime = TimeUtil.GetNowUnixTicks();
        if(curTime != mLastUpdateTime)
        {
            foreach(var nest in mPetNests)
            {
                if (nest.mPet != null && !nest.mHasPetEgg && nest.mGenerateEggTime <= curTime)
                    nest.mHasPetEgg = true;

                int deltaTIme = curTime - nest.mLastAddPetExpTime;
                if (nest.mPet != null && deltaTIme >= PetConfig.mTimeIntervalCommon)
                {
                    // Integer division keeps only complete intervals; a partial interval adds
                    // nothing yet.
                    int passTime = deltaTIme / PetConfig.mTimeIntervalCommon;
                    for (int i=0;i< passTime;++i)
                    {
                        // Exp stops at max level, but mood keeps draining each interval.
                        if(nest.mPet.mLevel < PetConfig.mMaxPetLev)
                        {
                            int addExp = nest.mAddExpSpeed;
                            AddPetExp(nest.mPet, addExp);
                        }
                     
                        int mood = nest.mPet.mMoodValue - mTimeReduceMoodValue;
                        if(mood < 0)
                        {
                            mood = 0;
                        }
                        // The mood level is recomputed from config after every step so the level
                        // always matches the value.
                        nest.mPet.ChangeMoodLevel(mood, mConfig.GetPetMoodLevel(mood));
                    }

                    // Advancing by whole intervals rather than setting curTime keeps the leftover
                    // time counting toward the next interval.
                    nest.mLastAddPetExpTime += passTime * PetConfig.mTimeIntervalCommon;
                    // Fires once per nest per run, and only for nests that advanced at least one
                    // interval.
                    if (mOnPetNestInfoChangeCB != null)
                    {
                        mOnPetNestInfoChangeCB(nest);
                    }
                }
            }
            mLastUpdateTime = curTime;
        }
    }

    /// <summary>
    /// Overwrites exp and level of the nested pet flagged as fighting and resets its exp timer from
    /// server time, then applies the same exp and level to mFightPet. mLastTime goes through
    /// TimeUtil.ConvertServerTime, as the other server exp timestamps do.
    /// </summary>
    public void SetFightPetExp(int exp ,int level,int mLastTime)
    {
        foreach(var nest in mPetNests)
        {
            if(nest.mPet != null && nest.mPet.mIsFight)
            {
                nest.mLastAddPetExpTime = TimeUtil.ConvertServerTime(mLastTime);
                nest.mPet.mExp = exp;
                nest.mPet.mLevel = level;
            }
        }
        if (mFightPet != null)
        {
            mFightPet.mExp = exp;
            mFightPet.mLevel = level;
        }
    }
    /// <summary>
    /// Spends addExp level by level: while exp remains and the pet is below max level, if current
    /// exp plus the remainder reaches the need for this advanced level and level, the gap is
    /// consumed, exp resets to 0 and the level rises; otherwise the remainder is added and the loop
    /// stops. Example: level 3 with 40 of 100 exp, adding 150, spends 60 to reach level 4 with 90
    /// left; if level 4 needs 80, the pet reaches level 5 with 10 left, stored as exp when level 5
    /// needs more. Leftover exp at max level is dropped.
    /// </summary>
    void AddPetExp(Pet p,int addExp)
    {
        int leftExp = addExp;
        while (leftExp > 0 && p.mLevel < PetConfig.mMaxPetLev)
        {
            PetExpTemplate expinfo = mConfig.GetPetExp(p.mAdvancedLevel, p.mLevel);
            if (p.mExp + leftExp >= expinfo.mNeedExp)
            {//现有等级满级
                leftExp -= (expinfo.mNeedExp - p.mExp);
                p.mExp = 0;
                p.mLevel = p.mLevel + 1;
            }
            else
            {//不满级 退出
                p.mExp = p.mExp + leftExp;
                break;
            }
        }
    }

    public PetExpTemplate GetPetExpTemplate(int advancedLev,int lev)
    {
        return mConfig.GetPetExp(advancedLev, lev);
    }

    #endregion

    /// <summary>
    /// Returns the module's own list, so changes made by callers change this module's state.
    /// </summary>
    public List<Pet> mPetList
    {
        get{ return mPets; }
    }

    public List<PetMoodTemplate> mMoodList
    {
        get { return mConfig.mPetMoodsList; }
    }

    public List<PetNestUpgradeTemplate> mNestUpgradeList
    {
        get { return mConfig.mPetNestUpgradeList;}
    }

    /// <summary>
    /// Returns the module's own nest list, the same one the simulation and response handlers
    /// update.
    /// </summary>
    public List<PetNest> mPetNestList
    {
        get { return mPetNests;}
    }
    public Dictionary<int, PetTemplate>.ValueCollection GetAllPets()
    {
        return mConfig.GetAllPets();
    }
    /// <summary>
    /// Adds a level-1 nest per config template without clearing first, so a rebuild must clear
    /// mPetNests before calling it, as InitByServer does.
    /// </summary>
    void InitByConfig()
    {
        foreach(var template in mConfig.mPetNestList)
        {
            PetNest nest = new PetNest(template);
            nest.mLevelInfo = mConfig.GetPetNestLevelInfo(1);
            mPetNests.Add(nest);
        }

    }

    /// <summary>
    /// Unlocks each locked nest whose mUnLockLevel the user's level has reached; it never locks a
    /// nest again.
    /// </summary>
    public void CheckPetNestLock()
    {
        foreach(var nest in mPetNests)
        {
            if(nest.mLocked && mUserModule.mUserInfo.mLevel >= nest.mUnLockLevel)
            {
                nest.mLocked = false;
            }
        }
    }
    /// <summary>
    /// Order matters: pets are rebuilt first, then nests are recreated and filled from the
    /// snapshot, which links pets by id through GetPetById, then the fighting pet is chosen and
    /// nest locks are rechecked. Filling nests before pets would leave every nest empty.
    /// </summary>
    public void InitByServer(List<message.Pet_OnePet> pets, List<message.Pet_RoomInfo> nests,int fight_pet)
    {
        //清除原来列表
        mPets.Clear();

        foreach (var onepet in pets)
        {
            // mPets was just cleared, so this only catches an id repeated within this snapshot;
            // the later copy is logged and skipped.
            var p = GetPetById(onepet.pet_id);
            if(p != null)
            {
                LogWrapper.LogError("server send duplicate pet id : " + (onepet.pet_id));
                continue;
            }
            // Missing skills become -1, and isNew is false so loaded pets are not marked new;
            // CreatePet also adds the pet to mPets.
            p = CreatePet(onepet.pet_id, onepet.template_id, onepet.skills ==null?-1:onepet.skills.passive_skill_id, onepet.skills == null ? -1 : onepet.skills.manual_skill_id,onepet.adv_level,false);
            // An unknown template id yields null and the pet is left out.
            if(p == null)
            {
                continue;
            }
            p.ChangeMoodLevel(onepet.mood, mConfig.GetPetMoodLevel(onepet.mood));
            p.mExp = onepet.exp;
            p.mLevel = onepet.level;
            if(onepet.attrs != null)
            {
                foreach(var attr in onepet.attrs)
                {
                    p.SetWashAttr((GeneralsEffectType)attr.attr_type, attr.attr_add_value);
                }
            }
            p.mLimitNum = onepet.limit_num;
            // A wash count of zero or below is stored as -1.
            if(onepet.act_wash_times > 0)
            {
                p.mLastWashCount = onepet.act_wash_times;
            }
            else
            {
                p.mLastWashCount = -1;
            }

            // add_attrs are unsaved wash results, kept apart from the saved attrs applied above.
            if(onepet.add_attrs != null)
            {
                foreach(var attr in onepet.add_attrs)
                {
                    p.SetWashNoSaveAttr((GeneralsEffectType)attr.attr_type, attr.attr_add_value);
                }
            }
            if(onepet.skills != null)
            {
                p.ChangePetSkill(SkillType.ST_PetManual, onepet.skills.manual_skill_id);
                p.ChangePetSkill(SkillType.ST_PetPassive, onepet.skills.passive_skill_id);
            }
            // change_skills go to SetCanReplaceSkill, the same call ProcessPetChangeSkillResponse
            // makes with its response.
            if(onepet.change_skills != null)
            {
                p.SetCanReplaceSkill(onepet.change_skills.passive_skill_id, onepet.change_skills.manual_skill_id);
            }
        }

        //清除原来列表
        mPetNests.Clear();
        // Nests are recreated at level 1 and then overwritten by the server's room data below.
        InitByConfig();
        foreach (var pet_nest in nests)
        {
            ProcessPetNestInfo(pet_nest);
        }

        // The old mFightPet object, no longer in mPets after the clear, just loses its flag; an id
        // with no match leaves no fighting pet.
        ChangeFightPet(fight_pet);
        CheckPetNestLock();
    }
    /// <summary>
    /// Keeps one pet flagged: clears mIsFight on the current fighting pet, then sets it on the pet
    /// with this id; an id not found in mPets leaves mFightPet null.
    /// </summary>
    void ChangeFightPet(int id)
    {
        if(mFightPet != null)
        {
            mFightPet.mIsFight = false;
        }
        mFightPet = GetPetById(id);
        if(mFightPet != null)
        {
            mFightPet.mIsFight = true;
        }
    }
    /// <summary>
    /// Creates a level-1 pet and adds it to mPets; returns null without adding when the id already
    /// exists or the template is missing. isNew defaults to true; the server snapshot passes false.
    /// </summary>
    public Pet CreatePet(int id,int template_id, int passive_skill_id, int manual_skill_id,int adv_lev = 1, bool isNew = true)
    {
        Pet pet = GetPetById(id);
        if (pet != null)
        {
            LogWrapper.LogError(" duplicate pet ins id : " + (id));
            return null;
        }
        pet = CreatePetDontAdd(id, template_id,1,adv_lev, passive_skill_id, manual_skill_id);
        if(pet != null)
        {
            pet.mIsNew = isNew;
            mPets.Add(pet);
        }
        return pet;
        
    }

    /// <summary>
    /// Builds a pet without adding it to mPets, at mood 100 and the given level, with appearance
    /// data from the template's avatar; callers that need it tracked must add it, as CreatePet
    /// does.
    /// </summary>
    public Pet CreatePetDontAdd(int id, int template_id, int lev, int adv_lev, int passive_skill_id, int manual_skill_id)
    {

        PetTemplate petTemplate = mConfig.GetPetTemplate(template_id);
        if (petTemplate == null)
        {
            LogWrapper.LogError(" pet template don't exist : " + (template_id));
            return null;
        }
        Pet pet = new Pet(id, petTemplate, mGeneralsModule,adv_lev, mGeneralsModule.GetAppearanceData(petTemplate.mAvatar), mConfig, passive_skill_id, manual_skill_id,false);
        pet.ChangeMoodLevel(100, mConfig.GetPetMoodLevel(100));
        pet.mLevel = lev;
        return pet;
    }
   

    /// <summary>
    /// Detaches the pet from fighting and from its nest before removal so neither mFightPet nor the
    /// nest still points at it; both cases are logged. The break right after Remove ends the
    /// foreach before the changed list is enumerated again.
    /// </summary>
    public void RemovePet(int id)
    {
        foreach(var pet in mPets)
        {
            if(pet.mId == id)
            {
                if(pet.mIsFight)
                {
                    LogWrapper.LogError(" remove fight pet : " + (id));
                    mFightPet = null;
                }
                if(pet.mNest != null)
                {
                    LogWrapper.LogError(" remove in nest pet : " + (id));
                    pet.mNest.mPet = null;
                }
                mPets.Remove(pet);
                break;
            }
        }
    }


    /// <summary>
    /// Linear search; returns null when no pet has this id.
    /// </summary>
    public Pet GetPetById(int id)
    {
        foreach(var pet in mPets)
        {
            if(pet.mId == id)
            {
                return pet;
            }
        }
        return null;
    }

    public PetTemplate GetPetTemplate(int template_id)
    {
        return mConfig.GetPetTemplate(template_id);
    }

    public int GetPetMaxAdvancedLevel(Pet p)
    {
        return PetConfig.GetPetMaxAdvancedLevel(p.mQua);
    }
    /// <summary>
    /// Nests are matched by template id, which is the room id the server sends.
    /// </summary>
    public PetNest GetPetNest(int id)
    {
        foreach(var nest in mPetNests)
        {
            if(nest.mTemplateId == id)
            {
                return nest;
            }
        }
        return null;
    }

    /// <summary>
    /// Builds the full advancement chain containing the pet's template: walks mPreAdvancedPetId
    /// links backward, inserting each at the front, then mAdvancedPetId links forward, appending
    /// each, stopping when a lookup returns null. Example: with a chain A to B to C and the pet at
    /// B, the result is [A, B, C].
    /// </summary>
    public List<PetTemplate> GetPetAdvancedHistory( Pet p)
    {
        List<PetTemplate> res = new List<PetTemplate>();
        var template = p.mTemplate;
        res.Add(template);
        var preTemplate = template;
        while(true)
        {
            preTemplate = mConfig.GetPetTemplate(preTemplate.mPreAdvancedPetId);
            if(preTemplate == null)
            {
                break;
            }
            res.Insert(0, preTemplate);
        }
        var advTemplate = template;
        while (true)
        {
            advTemplate = mConfig.GetPetTemplate(advTemplate.mAdvancedPetId);
            if (advTemplate == null)
            {
                break;
            }
            res.Add(advTemplate);
        }

        return res;
    }


    public PetAdvancedTemplate GetPetAvancedCond(Pet p)
    {
        // Requirements are looked up by the pet's quality and its current advanced level.
        return mConfig.GetPetAdvanced(p.mQua, p.mAdvancedLevel);
    }
    
    /// <summary>
    /// The single pet flagged as fighting, or null; only ChangeFightPet and RemovePet change it.
    /// </summary>
    public Pet mFightPet
    {
        get;
        private  set;
    }

    #region net

    public int GetPetPackageSize()
    {
        return mPets.Count;
    }
    /// <summary>
    /// Each Send method fills a protobuf request and sends it; the result arrives later in the
    /// handler registered for it in Start.
    /// </summary>
    public void SendChangePetTrainStatusRequest(int nest_id, int pet_id)
    {
        Pet_ChangeRoomRequest req = new Pet_ChangeRoomRequest();
        req.room_id = nest_id;
        req.pet_id = pet_id;
        SendRequest(req);
    }

    /// <summary>
    /// On success refreshes pet exp and mood, nest bindings and the fighting pet from the response;
    /// the callback receives res.ret either way.
    /// </summary>
    void ProcessChangePetTrainStatusResponse(int retCode, IExtensible retMsg)
    {
        var res = retMsg as Pet_ChangeRoomResponse;
        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            foreach (var pet in res.pets)
            {
                ProcessPetInfo(pet);
            }
            foreach (var nest in res.rooms)
            {
                ProcessPetNestInfo(nest);
            }
            ChangeFightPet(res.pet_on_formation);
        }
        
        if (mOnChangePetTrainStatusCB != null)
        {
            mOnChangePetTrainStatusCB(res.ret);
        }
    }

    /// <summary>
    /// Updates only mood, exp and level; an id not in mPets is logged and ignored.
    /// </summary>
    void ProcessPetInfo(Pet_OnePet info)
    {
        Pet pet = GetPetById(info.pet_id);
        if (pet == null)
        {
            LogWrapper.LogError("server send don't exist pet id : " + info.pet_id);
            return;
        }
        pet.ChangeMoodLevel(info.mood,mConfig.GetPetMoodLevel(info.mood));
        pet.mExp = info.exp;
        pet.mLevel = info.level;
    }

    /// <summary>
    /// Re-links a nest from server data: clears the old pet's back-reference only if it still
    /// points at this nest, then binds the pet named by pet_id, which is null when absent. An
    /// occupied nest takes the server egg time; an empty one gets no egg and time 0. The exp timer
    /// always comes from exp_time.
    /// </summary>
    void ProcessPetNestInfo(Pet_RoomInfo info)
    {
        PetNest nest = GetPetNest(info.room_id);
        if (nest == null)
        {
            LogWrapper.LogError("server send don't exist pet nest id : " + info.room_id);
            return;
        }
        nest.mLevelInfo = mConfig.GetPetNestLevelInfo(info.room_level);
        if(nest.mPet != null && nest.mPet.mNest == nest)
        {
            nest.mPet.mNest = null;
        }
        nest.mPet = GetPetById(info.pet_id);

        if(nest.mPet != null)
        {
            nest.mPet.mNest = nest;
            nest.mGenerateEggTime = info.egg_time;
            // Strictly later; at an equal time the egg stays not ready here, and
            // UpdatePetNestInfo, which uses <=, marks it on its next run.
            if(TimeUtil.GetNowUnixTicks() > nest.mGenerateEggTime)
            {
                nest.mHasPetEgg = true;
            }
            else
            {
                nest.mHasPetEgg = false;
            }
        }
        else
        {
            nest.mHasPetEgg = false;
            nest.mGenerateEggTime = 0;
        }

        nest.mLastAddPetExpTime = TimeUtil.ConvertServerTime(info.exp_time);
    }
    public void SendChangePetFightRequest(int pet_id)
    {
        Pet_ChangeFormationRequest req = new Pet_ChangeFormationRequest();
        req.pet_id = pet_id;
        SendRequest(req);
    }
    /// <summary>
    /// On success only the fighting pet changes; the callback receives res.ret either way.
    /// </summary>
    void ProcessChangePetFightResponse(int retCode, IExtensible retMsg)
    {
        var res = retMsg as Pet_ChangeFormationResponse;
        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            ChangeFightPet(res.pet_id);
        }
       
        if (mOnChangePetFightCB != null)
        {
            mOnChangePetFightCB(res.ret);
        }
    }

    public void SendPetNestUpgradeRequest(int nest_id)
    {
        Pet_UpgradePetHouseRequest req = new Pet_UpgradePetHouseRequest();
        req.room_id = nest_id;
        SendRequest(req);
    }
    /// <summary>
    /// nest stays null on failure or an unknown room id, and that null is what the callback
    /// receives; the diamond balance is set from res.gold.
    /// </summary>
    void ProcessPetNestUpgradeResponse(int retCode, IExtensible retMsg)
    {
        var res = retMsg as Pet_UpgradePetHouseResponse;
        PetNest nest = null;

        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            nest = GetPetNest(res.room_id);
            if(nest == null)
            {
                LogWrapper.LogError("server send don't exist ");
            }
            else
            {
                nest.mLevelInfo = mConfig.GetPetNestLevelInfo(res.room_level);
            }
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, res.gold);
        }

        if (mOnPetNestUpgradeCB != null)
        {
            mOnPetNestUpgradeCB(res.ret,nest);
        }
    }

    public void SendPetAddMoodRequest(int pet_id,int item_id)
    {
        Pet_MoodBoostRequest req = new Pet_MoodBoostRequest();
        req.pet_id = pet_id;
        req.item_id = item_id;
        SendRequest(req);
    }

    /// <summary>
    /// The pet is looked up before ProcessPetInfo updates it and stays null on failure; the
    /// response also carries the nest and the used item.
    /// </summary>
    void ProcessPetAddMoodResponse(int retCode, IExtensible retMsg)
    {
        var res = retMsg as Pet_MoodBoostResponse;
        Pet chagePet = null;

        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            chagePet = GetPetById(res.pet.pet_id);
            ProcessPetInfo(res.pet);
            ProcessPetNestInfo(res.room);
            mItemModule.SetItemInfo(res.item);
        }
       
        if (mOnPetAddMoodCB != null)
        {
            mOnPetAddMoodCB(res.ret, chagePet);
        }
    }

    /// <summary>
    /// Each cost entry becomes a Pet_Resource carrying its type, id and count.
    /// </summary>
    public void SendPetAdvancedRequest(int pet_id,List<PetAdvancedCostItem> mCosts)
    {
        Pet_PetAdvancedRequest req = new Pet_PetAdvancedRequest();
        req.pet_id = pet_id;
        foreach(var item in mCosts)
        {
            Pet_Resource one = new Pet_Resource();
            one.type = (int)item.mCostType;
            one.id = item.mId;
            one.num = item.mCount;
            req.resource.Add(one);
        }

        SendRequest(req);
    }

    /// <summary>
    /// On success sets money from res.silver, raises the pet's advanced level and swaps its
    /// template, then applies consumed resources: type 1 entries are removed as pets; type 2
    /// entries are items, removed when the count left is 0 or below, otherwise set to that count.
    /// </summary>
    void ProcessPetAdvancedResponse(int retCode, IExtensible retMsg)
    {
        var res = retMsg as Pet_PetAdvancedResponse;
        Pet chagePet = null;

        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            mUserModule.SetCurrency(CurrencyType.CT_Money,res.silver);
            chagePet = GetPetById(res.pet_id);
            if(chagePet != null){
                chagePet.ChangeAvancedLevel(res.adv_level,mConfig.GetPetTemplate(res.template_id));
            }
            foreach(var one in res.source)
            {
                if(one.type == 1)
                {
                    RemovePet(one.id);
                }
                else if(one.type == 2)
                {
                    if (one.num <= 0)
                    {
                        mItemModule.RemoveItemById(one.id);
                    }
                    else
                    {
                        Item chgItem = mItemModule.GetItemById(one.id);
                        chgItem.mCount = one.num;
                    }
                }
            }
        }

        if (mOnPetAdvancedCB != null)
        {
            mOnPetAdvancedCB(res.ret, chagePet);
        }
    }

    public void SendTakePetEggRewardRequest(int nest_id)
    {
        Pet_HitPetEggsRequest req = new Pet_HitPetEggsRequest();
        req.nest_id = nest_id;
        SendRequest(req);
    }

    /// <summary>
    /// On success resets the nest's egg and exp timer and overwrites its pet's exp, level and mood;
    /// rewards pass through the user module, and entries it returns as null are dropped. On failure
    /// the callback gets a null nest and null rewards.
    /// </summary>
    void ProcessTakePetEggRewardResponse(int retCode, IExtensible retMsg)
    {
        var res = retMsg as Pet_HitPetEggsResponse;
        PetNest nest = null;
        List<ResourceRewardInfo> proceedRewards = null ;

        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            nest = GetPetNest(res.nest_id);
            if(nest != null)
            {
                nest.mHasPetEgg = false;
                nest.mLastAddPetExpTime = TimeUtil.ConvertServerTime(res.time);
                // cd_time is stored unconverted, like egg_time elsewhere, and is compared against
                // GetNowUnixTicks directly; exp times instead go through ConvertServerTime.
                nest.mGenerateEggTime = res.cd_time;
                nest.mPet.mExp = res.exp;
                nest.mPet.mLevel = res.level;
                nest.mPet.ChangeMoodLevel(res.mood, mConfig.GetPetMoodLevel(res.mood));
            }

            proceedRewards = new List<ResourceRewardInfo>();
            foreach (var reward in res.rewards)
            {
                var temp = mUserModule.ProceeOneRewardInfo(reward);
                if(temp != null)
                {
                    proceedRewards.Add(temp);
                }
            }
        }

        if (mOnTakePetEggRewardCB != null)
        {
            mOnTakePetEggRewardCB(res.ret, nest,proceedRewards);
        }
    }

    public void SendSellPetRequest(List<int> pet_ids)
    {
        Pet_SellPetRequest req = new Pet_SellPetRequest();
        foreach (var id in pet_ids)
        {
            req.sell_pets.Add(id);
        }
        SendRequest(req);
    }

    /// <summary>
    /// On success removes every sold id through RemovePet, so fighting and nest links are cleared
    /// too, and sets money from res.silver.
    /// </summary>
    void ProcessSellPetResponse(int retCode, IExtensible retMsg)
    {
        var res = retMsg as Pet_SellPetResponse;
       
        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            foreach (var id in res.sell_pets)
            {
                RemovePet(id);
            }

            mUserModule.SetCurrency(CurrencyType.CT_Money, res.silver);
        }
        if (mOnSellPetCB != null)
        {
            mOnSellPetCB(res.ret);
        }
    }

    /// <summary>
    /// UI callbacks; each is invoked once per matching response with the return code, and a null
    /// callback is skipped.
    /// </summary>
    public OnChangePetTrainStatusCB mOnChangePetTrainStatusCB
    {
        get;set;
    }

    public OnChangePetFightCB mOnChangePetFightCB
    {
        get;set;
    }

    public OnPetNestUpgradeCB mOnPetNestUpgradeCB
    {
        get;set;
    }

    public OnPetAddMoodCB mOnPetAddMoodCB
    {
        get;set;
    }

    public OnPetAdvancedCB mOnPetAdvancedCB
    {
        get;set;
    }

    public OnTakePetEggRewardCB mOnTakePetEggRewardCB
    {
        get; set;
    }

    public OnSellPetCB mOnSellPetCB
    {
        get;set;
    }

    public OnPetNestInfoChangeCB mOnPetNestInfoChangeCB
    {
        get;set;
    }

    public void SendPetWashRequest(int pet_id,int wash_item_id,int wash_count)
    {
        Pet_WashPetRequest req = new Pet_WashPetRequest();
        req.pet_id = pet_id;
        req.item_id = wash_item_id;
        req.wash_num = wash_count;
        SendRequest(req);
    }

    public void SendReplacePetWashAttrRequest(int pet_id, bool replace)
    {
        Pet_ReplaceWashInfoRequest req = new Pet_ReplaceWashInfoRequest();
        req.pet_id = pet_id;
        // true is sent as 1, false as 0.
        req.type = replace?(int)1:(int)0;
        SendRequest(req);
    }


    public void SendUpgradeWashLimit(int pet_id)
    {
        Pet_UpgradeWashLimitRequest req = new Pet_UpgradeWashLimitRequest();
        req.pet_id = pet_id;
        SendRequest(req);
    }


    public void SendPetChangeSkill(int pet_id, int item_id)
    {
        Pet_ChangeSkillRequest req = new Pet_ChangeSkillRequest();
        req.pet_id = pet_id;
        req.item_id = item_id;
        SendRequest(req);
    }

    public void SendPetReplaceSkill(int pet_id, int type)
    {
        Pet_ReplaceSkillRequest req = new Pet_ReplaceSkillRequest();
        req.pet_id = pet_id;
        req.type = type;
        SendRequest(req);
    }

    public void SendPetEquip(int pet_id, int general_id)
    {
        Pet_EquipRequest req = new Pet_EquipRequest();
        req.pet_id = pet_id;
        req.general_id = general_id;
        SendRequest(req);
    }


    public OnPetWashCb mPetWashUICb
    {
        get ;
        set ;
    }

    public OnReplacePetWashCb mReplacePetWashUICb
    {
        get;
        set;
    }

    public OnPetUpgradeWashLimit mPetUpgradeWashLimit
    {
        get;
        set;
    }

    public OnPetChangeSkillCb mPetChangeSkillCb
    {
        get;
        set;
    }

    public OnPetReplaceSkillCb mPetReplaceSkillCb
    {
        get;
        set;
    }

    public OnPetEquipCb mPetEquipCb
    {
        get;
        set;
    }

    public PetWashUpLimitTemplate GetPetWashUpLimitByNum(int num)
    {
        return mConfig.GetPetWashUpLimitByNum(num);
    }

    /// <summary>
    /// Read from config on each access.
    /// </summary>
    public int mMaxUpLimitTimes
    {
        get{
            return mConfig.GetUpWashLimitNum();
        }
    }

    /// <summary>
    /// On success discards the previous unsaved wash results, stores the new ones and the wash
    /// count, then updates the wash item: removed when its count reaches 0 or below, otherwise set
    /// to the count left.
    /// </summary>
    void ProcessPetWashResponse(int retCode, IExtensible retMsg)
    {
        var res = retMsg as Pet_WashPetResponse;

        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            Pet pet = GetPetById(res.pet_id);
            if(pet != null)
            {
                pet.CleanWashNoSaveAttr();
                foreach(var attr in res.add_attrs)
                {
                    pet.SetWashNoSaveAttr((GeneralsEffectType)attr.attr_type, attr.attr_add_value);
                }
                pet.mLastWashCount = res.act_wash_times;
            }
            else
            {
                LogWrapper.LogError("server返回洗髓宠物不存在: " + res.pet_id);
            }
            if(res.item_num <= 0)
            {
                mItemModule.RemoveItemById(res.item_id);
            }
            else
            {
                var item = mItemModule.GetItemById(res.item_id);
                if (item != null)
                {
                    item.mCount = res.item_num;
                }
            }
        }

        if (mPetWashUICb != null)
        {
            mPetWashUICb(res.ret);
        }
    }

    /// <summary>
    /// On success the unsaved results are cleared and the saved attributes are overwritten. When
    /// the pet sits on a general card, it is taken off before the change and put back after on the
    /// same card, so the card goes through OnBePutOff with the old values and OnBePutOn with the
    /// new ones.
    /// </summary>
    void ProcessPetReplaceWashResponse(int retCode, IExtensible retMsg)
    {
        var res = retMsg as Pet_ReplaceWashInfoResponse;
        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            Pet pet = GetPetById(res.pet_id);
            if(pet != null)
            {
                pet.CleanWashNoSaveAttr();
                GeneralsCard g = pet.mGeneralCard;
                if (g != null)
                {
                    pet.OnBePutOff(g);
                }
                foreach (var attr in res.attrs)
                {
                    pet.SetWashAttr((GeneralsEffectType)attr.attr_type, attr.attr_add_value);
                }

                if (g != null)
                {
                    pet.OnBePutOn(g);
                }
            }
            else
            {
                LogWrapper.LogError("server返回设置洗髓宠物不存在: " + res.pet_id);
            }
        }

        if (mReplacePetWashUICb != null)
        {
            mReplacePetWashUICb(res.ret);
        }
    }


    /// <summary>
    /// On success stores the pet's new limit and sets the diamond balance from res.gold.
    /// </summary>
    void ProcessPetUpgradeWashLimitResponse(int retCode, IExtensible retMsg)
    {
        var res = retMsg as Pet_UpgradeWashLimitResponse;
        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            Pet pet = GetPetById(res.pet_id);
            if(pet != null)
            {
                pet.mLimitNum = res.limit_num;
            }
            else
            {
                LogWrapper.LogError("server返回设置提升洗髓上限宠物不存在: " + res.pet_id);
            }

            mUserModule.SetCurrency(CurrencyType.CT_Diamond, res.gold);
        }

        if (mPetUpgradeWashLimit != null)
        {
            mPetUpgradeWashLimit(res.ret);
        }
    }

    /// <summary>
    /// On success stores the returned skills as the pet's replace candidates and updates or removes
    /// the used item by its remaining count.
    /// </summary>
    void ProcessPetChangeSkillResponse(int retCode, IExtensible retMsg)
    {
        var res = retMsg as Pet_ChangeSkillResponse;

        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            Pet pet = GetPetById(res.pet_id);
            if(pet != null)
            {
                pet.SetCanReplaceSkill(res.skills.passive_skill_id, res.skills.manual_skill_id);
            }
            else
            {
                LogWrapper.LogError("server返回驯化宠物不存在: " + res.pet_id);
            }
            if(res.item_num <= 0)
            {
                mItemModule.RemoveItemById(res.item_id);
            }
            else
            {
                var item = mItemModule.GetItemById(res.item_id);
                if (item != null)
                {
                    item.mCount = res.item_num;
                }
            }
        }

        if (mPetChangeSkillCb != null)
        {
            mPetChangeSkillCb(res.ret);
        }
    }


    /// <summary>
    /// type 1 selects the manual slot and any other value the passive slot. After the swap, the
    /// candidate for that slot is cleared to -1 while the other slot's candidate is kept. t stays
    /// passive on failure, so the callback then reports the passive slot.
    /// </summary>
    void ProcessPetReplaceSkillResponse(int retCode, IExtensible retMsg)
    {
        var res = retMsg as Pet_ReplaceSkillResponse;
        SkillType t = SkillType.ST_PetPassive;
        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            Pet pet = GetPetById(res.pet_id);
            if (pet != null)
            {
                LogWrapper.LogInfo("pet_id type : " + res.type + " res.skill_id" + res.skill_id);
                t = res.type == 1 ? SkillType.ST_PetManual : SkillType.ST_PetPassive;

                pet.ChangePetSkill(t, res.skill_id);
                if (t == SkillType.ST_PetManual)
                {
                    pet.SetCanReplaceSkill(pet.mPassiveBackupSkillId, -1);
                }
                else
                {
                    pet.SetCanReplaceSkill(-1, pet.mManualBackupSkillId);
                }
            }
            else
            {
                LogWrapper.LogError("server返回替换技能宠物不存在: " + res.pet_id);
            }
        }

        if (mPetReplaceSkillCb != null)
        {
            mPetReplaceSkillCb(res.ret, t, res.skill_id);
        }
    }

    /// <summary>
    /// For each pair, takes the pet off its current card, unequips the general's current pet, then
    /// binds the two; a missing pet or general skips the binding but still lets the other detach.
    /// </summary>
    void ProcessPetEquipResponse(int retCode, IExtensible retMsg)
    {
        var res = retMsg as Pet_EquipResponse;

        if (res.ret == (int)ErrorCode.OperateSucess)
        {
            foreach (var info in res.infos)
            {
                var org_pet = GetPetById(info.pet_id);
                var general = mGeneralsModule.GetGeneralById(info.general_id);
                if (org_pet != null && org_pet.mGeneralCard != null)
                {
                    org_pet.OnBePutOff(org_pet.mGeneralCard);
                }
                if (general != null && general.mPetId > 0)
                {
                    general.UnEquipPet(general.mPetId);
                }
                if (org_pet != null && general != null)
                {
                    org_pet.OnBePutOn(general);
                }
            }
        }


        if (mPetEquipCb != null)
        {
            mPetEquipCb(res.ret);
        }
    }

    #endregion
}
