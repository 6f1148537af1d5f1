/*
 * Declares pet management. InitByServer builds pets and nests from server lists plus the fighting
 * pet's id, and pets are then created, looked up and advanced through templates. Training,
 * fighting, nest upgrades, mood, eggs, selling, washing, skills and equipping are sent as
 * requests. Each request has a settable callback property, and the nest-change callback has no
 * matching request.
 */
using System.Collections.Generic;
using message;

public interface IPet
{
    bool IsPetEquipOpen();
    /// <summary>
    /// fight_pet is a plain int, so the fighting pet is named by value here rather than passed as a
    /// Pet.
    /// </summary>
    void InitByServer(List<Pet_OnePet> pets, List<Pet_RoomInfo> nests, int fight_pet);

    List<Pet> mPetList { get; }

    List<PetNest> mPetNestList { get; }

    List<PetMoodTemplate> mMoodList { get; }

    List<PetNestUpgradeTemplate> mNestUpgradeList { get; }

    /// <summary>
    /// Returns the value collection of a Dictionary, which is a live view that follows later
    /// changes to that dictionary and has no index access.
    /// </summary>
    Dictionary<int, PetTemplate>.ValueCollection GetAllPets();

    int GetOpenLevel();

    /// <summary>
    /// The parameter order differs from CreatePetDontAdd: here the skill ids come before adv_lev,
    /// which defaults to 1, and no level is taken.
    /// </summary>
    Pet CreatePet(int id, int template_id, int passive_skill_id, int manual_skill_id, int adv_lev = 1, bool isNew = true);

    /// <summary>
    /// Takes lev and adv_lev before the two skill ids, so arguments copied from CreatePet would
    /// land in the wrong slots.
    /// </summary>
    Pet CreatePetDontAdd(int id, int template_id, int lev, int adv_lev, int passive_skill_id, int manual_skill_id);
    Pet GetPetById(int id);

    PetTemplate GetPetTemplate(int template_id);

    /// <summary>
    /// The third parameter is named mLastTime, like a field, though it is a plain argument.
    /// </summary>
    void SetFightPetExp(int exp, int level, int mLastTime);

    int GetPetMaxAdvancedLevel(Pet p);

    void CheckPetNestLock();

    int GetPetPackageSize();

    List<PetTemplate> GetPetAdvancedHistory(Pet p);

    PetAdvancedTemplate GetPetAvancedCond(Pet p);

    Pet mFightPet { get; }

    /// <summary>
    /// Experience templates are keyed by advanced level and level together.
    /// </summary>
    PetExpTemplate GetPetExpTemplate(int advancedLev, int lev);

    void SendChangePetTrainStatusRequest(int nest_id, int pet_id);

    void SendChangePetFightRequest(int pet_id);

    void SendPetNestUpgradeRequest(int nest_id);

    void SendPetAddMoodRequest(int pet_id, int  item_id);

    /// <summary>
    /// The costs are passed in by the caller as PetAdvancedCostItem entries, for example from
    /// GetPetAvancedCond.
    /// </summary>
    void SendPetAdvancedRequest(int pet_id,List<PetAdvancedCostItem> mCosts);

    void SendTakePetEggRewardRequest(int nest_id);

    void SendSellPetRequest(List<int> pet_ids);

    OnChangePetTrainStatusCB mOnChangePetTrainStatusCB { get; set; }

    OnChangePetFightCB mOnChangePetFightCB { get; set; }

    OnPetNestUpgradeCB mOnPetNestUpgradeCB { get; set; }

    OnPetAddMoodCB mOnPetAddMoodCB { get; set; }

    OnPetAdvancedCB mOnPetAdvancedCB { get; set; }

    OnTakePetEggRewardCB mOnTakePetEggRewardCB { get; set; }

    OnSellPetCB mOnSellPetCB { get; set; }

    OnPetNestInfoChangeCB mOnPetNestInfoChangeCB { get; set; }

    /// <summary>
    /// wash_count says how many washes to run with the given wash item.
    /// </summary>
    void SendPetWashRequest(int pet_id,int wash_item_id,int wash_count);

    /// <summary>
    /// The bool picks whether to replace the pet's attributes with the washed result.
    /// </summary>
    void SendReplacePetWashAttrRequest(int pet_id,bool replace);

    void SendUpgradeWashLimit(int pet_id);

    void SendPetChangeSkill(int pet_id, int item_id);

    void SendPetReplaceSkill(int pet_id,int type);

    void SendPetEquip(int pet_id,int general_id);

    OnPetWashCb mPetWashUICb { get; set; }

    OnReplacePetWashCb mReplacePetWashUICb { get; set; }

    OnPetUpgradeWashLimit mPetUpgradeWashLimit { get; set; }

    OnPetChangeSkillCb mPetChangeSkillCb { get; set; }

    OnPetReplaceSkillCb mPetReplaceSkillCb { get; set; }

    OnPetEquipCb mPetEquipCb { get; set; }

    /// <summary>
    /// Looks up a wash limit template by a number, and mMaxUpLimitTimes exposes a maximum alongside
    /// it.
    /// </summary>
    PetWashUpLimitTemplate GetPetWashUpLimitByNum(int num);

    int mMaxUpLimitTimes { get; }


}
