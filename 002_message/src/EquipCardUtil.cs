/*
 * Builds EquipCardVO display objects from four sources: an owned Equip, a bag PropItemVO, an
 * EquipItem, and an EquipTemplate with a count. Each overload copies the basic fields. When a suit
 * is found, it fills the suit piece templates, a parallel list of whether the player's equipment
 * list holds each piece's template id, and the suit effect groups, all resolved through the IEquip
 * module. EquipCardInfoItem reads haveSuitItems at the same index as suitDescItems and compares
 * each effect group's index with putOn.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipCardUtil
{
    /// <summary>
    /// Owner fields are filled only when the equip has an owner; otherwise ownerName stays null and
    /// the card hides the owner row. putOn comes directly from the suit's mHasPutOnCount.
    /// </summary>
    public static EquipCardVO CreateEquipCard(Equip card)
    {
        EquipCardVO equipCardInfo = new EquipCardVO();

        equipCardInfo.id = card.mId;
        equipCardInfo.name = card.mName;

        if (card.mOwner != null)
        {
            equipCardInfo.ownerName = card.mOwner.mName;
            equipCardInfo.ownerStar = card.mOwner.mStar;
            equipCardInfo.ownerQua = card.mOwner.mQua;
        }

        equipCardInfo.power = card.GetPower();
        equipCardInfo.level = card.mLevel;
        equipCardInfo.maxLevel = card.GetMaxLevel();
        equipCardInfo.desc = card.mDesc;
        equipCardInfo.equipType = card.mEquipType;
        equipCardInfo.wash = card.mCanWash;
        equipCardInfo.star = card.mStar;
        equipCardInfo.quality = card.mQua;
        equipCardInfo.headImgUrl = card.mHead;
        equipCardInfo.attributes = card.GetEquipCurShowAttrInfo();

        EquipSuit equipSuit = card.GetShowSuitInfo();
        if (equipSuit != null)
        {
            equipCardInfo.suitName = equipSuit.mBase.mName;
            equipCardInfo.putOn = equipSuit.mHasPutOnCount;

            List<int> equipids = equipSuit.mBase.mEquips;
            List<EquipTemplate> suitDescs = new List<EquipTemplate>();
            IEquip equip = GameApp.Inst.ModuleMgr.GetModule<IEquip>();
            List<Equip> equiplist = equip.mEquipList;
            // Adds one template and one ownership flag per suit piece id, in mEquips order, so
            // both lists stay the same length.
            foreach (int equipId in equipids)
            {
                EquipTemplate temp = equip.GetEquipTemplate(equipId);
                suitDescs.Add(temp);
                bool isHave = equiplist.Exists(delegate(Equip all)
                { return all.mTemplateId == equipId; });
                equipCardInfo.haveSuitItems.Add(isHave);
            }
            equipCardInfo.suitDescItems = suitDescs;

            List<int> suitGroupIds = equipSuit.mBase.mEffectGroups;
            List<EquipSuitEffectGroupInfo> suitEffects = new List<EquipSuitEffectGroupInfo>();
            foreach (int suitGroupId in suitGroupIds)
            {
                EquipSuitEffectGroupInfo temp = equip.GetEquipSuitEffectGroupInfo(suitGroupId);
                suitEffects.Add(temp);
            }
            equipCardInfo.suitEffectGroups = suitEffects;
        }

        return equipCardInfo;
    }

    /// <summary>
    /// The id is the heap id and the level is 0. The equipment template is reached through the item
    /// template's mParam1, and attributes and power come from that template, not from an instance.
    /// </summary>
    public static EquipCardVO CreateEquipCard(PropItemVO itemVO)
    {
        EquipCardVO equipCardInfo = new EquipCardVO();

        equipCardInfo.id = itemVO.mHeapId;
        equipCardInfo.curCount = itemVO.mOverCount;
        equipCardInfo.totalCount = itemVO.mTotalCount;
        equipCardInfo.composeCount = itemVO.mComposeCount;
        equipCardInfo.name = itemVO.mName;

        equipCardInfo.level = 0;
        equipCardInfo.maxLevel = itemVO.mMaxLevel;
        equipCardInfo.desc = itemVO.mDesc;
        equipCardInfo.star = itemVO.mStar;
        equipCardInfo.isNew = itemVO.isNew;
        equipCardInfo.quality = itemVO.mQuality;
        equipCardInfo.headImgUrl = itemVO.mHeadUrl;

        IEquip equipModule = GameApp.Inst.ModuleMgr.GetModule<IEquip>();
        IItem itemModule = GameApp.Inst.ModuleMgr.GetModule<IItem>();
        ItemTemplate itemTemplate = itemModule.GetItemTemplate(itemVO.mTemplateId);
        EquipTemplate temp = equipModule.GetEquipTemplate(itemTemplate.mParam1);

        equipCardInfo.equipType = temp.mEquipType;
        equipCardInfo.wash = temp.mCanXiLian;

        equipCardInfo.attributes = temp.GetEquipCurShowAttrInfo();

        equipCardInfo.power = temp.GetPower();

        EquipSuitInfo equipSuit = equipModule.GetEquipSuitInfo(temp.mSuitId);
        if (equipSuit != null)
        {
            equipCardInfo.suitName = equipSuit.mName;
            // putOn starts at 0 and is overwritten by each owned piece's own put-on count, so the
            // last owned piece in mEquips order decides it. If pieces A, B and C are listed and A
            // and C are owned, C's count is used.
            equipCardInfo.putOn = 0;

            List<int> equipids = equipSuit.mEquips;
            List<EquipTemplate> suitDescs = new List<EquipTemplate>();
            List<Equip> equiplist = equipModule.mEquipList;
            foreach (int equipId in equipids)
            {
                EquipTemplate equiTemp = equipModule.GetEquipTemplate(equipId);
                suitDescs.Add(equiTemp);
                bool isHave = equiplist.Exists(delegate(Equip all) 
                { return all.mTemplateId == equipId; });
                equipCardInfo.haveSuitItems.Add(isHave);
                if (isHave)
                {
                    equipCardInfo.putOn = equiplist.Find(delegate (Equip all)
                    { return all.mTemplateId == equipId; }).GetShowSuitInfo().mHasPutOnCount;
                }
            }
            equipCardInfo.suitDescItems = suitDescs;

            // Effect groups keep mEffectGroups order. Their positions are the indexes the info
            // card compares with putOn when greying groups.
            List<int> suitGroupIds = equipSuit.mEffectGroups;
            List<EquipSuitEffectGroupInfo> suitEffects = new List<EquipSuitEffectGroupInfo>();
            foreach (int suitGroupId in suitGroupIds)
            {
                EquipSuitEffectGroupInfo temps = equipModule.GetEquipSuitEffectGroupInfo(suitGroupId);
                suitEffects.Add(temps);
            }
            equipCardInfo.suitEffectGroups = suitEffects;
        }

        return equipCardInfo;
    }

    /// <summary>
    /// Counts are 0 and the description comes from the item's template. The suit is looked up by
    /// the template's suit id, and putOn follows the same last-owned-piece rule as the bag
    /// overload.
    /// </summary>
    public static EquipCardVO CreateEquipCard(EquipItem equipItem)
    {
        EquipCardVO equipCardInfo = new EquipCardVO();

        equipCardInfo.id = equipItem.mId;
        equipCardInfo.curCount = 0;
        equipCardInfo.totalCount = 0;
        equipCardInfo.name = equipItem.mName;
        equipCardInfo.power = equipItem.GetPower();
        equipCardInfo.level = equipItem.mLevel;
        equipCardInfo.maxLevel = equipItem.GetMaxLevel();
        equipCardInfo.desc = equipItem.mEquip.mDesc;
        equipCardInfo.star = equipItem.mStar;
        equipCardInfo.isNew = equipItem.mIsNew;
        equipCardInfo.quality = equipItem.mQua;
        equipCardInfo.headImgUrl = equipItem.mHead;
        equipCardInfo.attributes = equipItem.GetEquipCurShowAttrInfo();
        IEquip equipModule = GameApp.Inst.ModuleMgr.GetModule<IEquip>();
        EquipTemplate temp = equipItem.mEquip;

        equipCardInfo.equipType = temp.mEquipType;
        equipCardInfo.wash = temp.mCanXiLian;

        EquipSuitInfo equipSuit = equipModule.GetEquipSuitInfo(temp.mSuitId);
        if (equipSuit != null)
        {
            equipCardInfo.suitName = equipSuit.mName;
            equipCardInfo.putOn = 0;

            List<int> equipids = equipSuit.mEquips;
            List<EquipTemplate> suitDescs = new List<EquipTemplate>();
            List<Equip> equiplist = equipModule.mEquipList;
            foreach (int equipId in equipids)
            {
                EquipTemplate equiTemp = equipModule.GetEquipTemplate(equipId);
                suitDescs.Add(equiTemp);
                bool isHave = equiplist.Exists(delegate(Equip all)
                { return all.mTemplateId == equipId; });
                equipCardInfo.haveSuitItems.Add(isHave);
                if (isHave)
                {
                    equipCardInfo.putOn = equiplist.Find(delegate (Equip all)
                    { return all.mTemplateId == equipId; }).GetShowSuitInfo().mHasPutOnCount;
                }
            }
            equipCardInfo.suitDescItems = suitDescs;

            List<int> suitGroupIds = equipSuit.mEffectGroups;
            List<EquipSuitEffectGroupInfo> suitEffects = new List<EquipSuitEffectGroupInfo>();
            foreach (int suitGroupId in suitGroupIds)
            {
                EquipSuitEffectGroupInfo temps = equipModule.GetEquipSuitEffectGroupInfo(suitGroupId);
                suitEffects.Add(temps);
            }
            equipCardInfo.suitEffectGroups = suitEffects;
        }

        return equipCardInfo;
    }

    /// <summary>
    /// The id is the template id, and level and maxLevel are both fixed at 1, so the card header
    /// reads "1/1". putOn is never reset here, so it stays 0 from the new VO unless an owned piece
    /// supplies a count.
    /// </summary>
    public static EquipCardVO CreateEquipCard(EquipTemplate template, int totalCount)
    {
        EquipCardVO equipCardInfo = new EquipCardVO();

        IEquip equipModule = GameApp.Inst.ModuleMgr.GetModule<IEquip>();

        equipCardInfo.id = template.mTemplateId;
        equipCardInfo.totalCount = totalCount;
        equipCardInfo.composeCount = template.mComposeCount;
        equipCardInfo.name = template.mName;
        equipCardInfo.power = template.GetPower();
        equipCardInfo.level = 1;
        equipCardInfo.maxLevel = 1;
        equipCardInfo.desc = template.mDesc;

        equipCardInfo.equipType = template.mEquipType;
        equipCardInfo.wash = template.mCanXiLian;

        equipCardInfo.star = template.mStar;
        equipCardInfo.quality = template.mQua;
        equipCardInfo.headImgUrl = template.mHead;
        equipCardInfo.attributes = template.GetEquipCurShowAttrInfo();

        EquipSuitInfo equipSuit = equipModule.GetEquipSuitInfo(template.mSuitId);
        if (equipSuit != null)
        {
            equipCardInfo.suitName = equipSuit.mName;

            List<int> equipids = equipSuit.mEquips;
            List<EquipTemplate> suitDescs = new List<EquipTemplate>();
            List<Equip> equiplist = equipModule.mEquipList;
            foreach (int equipId in equipids)
            {
                EquipTemplate temp = equipModule.GetEquipTemplate(equipId);
                suitDescs.Add(temp);
                bool isHave = equiplist.Exists(delegate(Equip all) 
                { return all.mTemplateId == equipId; });
                equipCardInfo.haveSuitItems.Add(isHave);
                if (isHave)
                {
                    equipCardInfo.putOn = equiplist.Find(delegate (Equip all)
                    { return all.mTemplateId == equipId; }).GetShowSuitInfo().mHasPutOnCount;
                }
            }
            equipCardInfo.suitDescItems = suitDescs;

            List<int> suitGroupIds = equipSuit.mEffectGroups;
            List<EquipSuitEffectGroupInfo> suitEffects = new List<EquipSuitEffectGroupInfo>();
            foreach (int suitGroupId in suitGroupIds)
            {
                EquipSuitEffectGroupInfo temp = equipModule.GetEquipSuitEffectGroupInfo(suitGroupId);
                suitEffects.Add(temp);
            }
            equipCardInfo.suitEffectGroups = suitEffects;
        }

        return equipCardInfo;
    }
}
