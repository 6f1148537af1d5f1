/*
 * A skill panel for another player's general, extending GeneralSkillInfosItem with equipment,
 * treasure and fight spirit slots. SetALLData pulls couple data through getCoupleGeneralInfo for
 * the main card, passes the max level from getOtherUserGeneralCardMaxLevel to the base SetData,
 * and then fills the three slot grids. Each grid maps a run of GeneralsEquipPosType values onto
 * pooled slot items and reads the card's equipment at that position.
 */
using System.Collections.Generic;
using Match;
using UnityEngine;

public class PlayerSkillInfosItem : GeneralSkillInfosItem
{
    public delegate GeneralsTemplate GetCoupleGeneralInfo(out SkillInfo skillInfo, out float skillParam, out CoupleExpTemplate nowLevelInfo);
    public delegate int GetOtherUserGeneralCardMaxLevel(GeneralsCard card);

    public UIPrefabPool equipsPrefabPool;
    public UIGridPlusComp equipsGrid;

    //战灵
    public UIPrefabPool fightSpiritPrefabPool;
    public UIGridPlusComp fightSpiritGrid;

    public UIPrefabPool treasurePrefabPool;
    public UIGridPlusComp treasureGrid;
    public GetCoupleGeneralInfo getCoupleGeneralInfo = null;
    public GetOtherUserGeneralCardMaxLevel getOtherUserGeneralCardMaxLevel = null;

    List<GeneralEquipBlockItem> generalEquipBlockItems = new List<GeneralEquipBlockItem>();
    List<GeneralFightSpiritBlockItem> fightSpiritItems = new List<GeneralFightSpiritBlockItem>();
    List<GeneralEquipBlockItem> treasureItems = new List<GeneralEquipBlockItem>();

    //for user
    public void SetALLData(GeneralsCard generalCard, bool resetPostion = true)
    {
        showOtherUserInfo = true;
        //配偶信息
        SkillInfo skillInfo = null;
        float skillParam = 0;
        CoupleExpTemplate nowLevelInfo = null;
        GeneralsTemplate generalTemplate =null;
        if (generalCard.mMainCard == true)
        {
            // Only the main card carries couple data. For other cards, the nulls and zero above
            // are passed on and getCoupleGeneralInfo is not called.
            generalTemplate = getCoupleGeneralInfo(out skillInfo, out skillParam, out nowLevelInfo);
        }

        //觉醒技能中有配偶相关信息 
        SetCoupleInfo(generalCard.mMainCard, generalTemplate, skillInfo, skillParam, nowLevelInfo);
        fetterContainer.desWidth = 359;
        // getOtherUserGeneralCardMaxLevel is called for every card, so it must be assigned before
        // SetALLData.
        SetData(generalCard, resetPostion, getOtherUserGeneralCardMaxLevel(generalCard));
        SetTreasureData(generalCard);
        SetEquipData(generalCard);
        SetSpiritData(generalCard);
    }

    void SetTreasureData(GeneralsCard mGeneralsCard)
    {
        int count;
        int startType = 6;

        count = 3;
        treasurePrefabPool.SetSpawnCount(count, ref treasureItems);

        GeneralEquipBlockItem item;

        // Treasure slots are positions 6 to 8, and treasureThree records which of them hold
        // equipment.
        bool[] treasureThree= new bool[count];
        for (int i = startType; i < startType + count; i++)
        {        
            item = treasureItems[i - startType];
            item.posType = (GeneralsEquipPosType)i;
            item.SetData(mGeneralsCard.GetEquip(item.posType), mGeneralsCard.mMainCard);
            // GT_Normal cards show all three slots, empty or not; other types show only the filled
            // ones.
            if (mGeneralsCard.mType == GeneralsType.GT_Normal)
                NGUITools.SetActive(item.gameObject, true);
            else
                NGUITools.SetActive(item.gameObject, mGeneralsCard.GetEquip(item.posType) != null);
            treasureThree[i - startType] = mGeneralsCard.GetEquip(item.posType) != null;
        }

        // If none of the three slots is filled, the whole treasure section (the pool's parent) is
        // hidden.
        if (!treasureThree[0] && !treasureThree[1] && !treasureThree[2])
        {
            NGUITools.SetActive(treasurePrefabPool.transform.parent.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(treasurePrefabPool.transform.parent.gameObject, true);
        }
        treasureGrid.repositionNow = true;
    }

    void SetEquipData(GeneralsCard mGeneralsCard)
    {
        int count = 6;

        equipsPrefabPool.SetSpawnCount(count, ref generalEquipBlockItems);
        int pos = 0;
        GeneralEquipBlockItem item;
        // Equipment slots are positions 0 to 5.
        for (int i = pos; i < pos + count; i++)
        {
            item = generalEquipBlockItems[i - pos];
            item.posType = (GeneralsEquipPosType)i;
            item.SetData(mGeneralsCard.GetEquip(item.posType), mGeneralsCard.mMainCard);
            equipsGrid.repositionNow = true;
        }

    }

    private void SetSpiritData(GeneralsCard mGeneralsCard)
    {
        int count;
        int startType;

        count = 8;
        fightSpiritPrefabPool.SetSpawnCount(count, ref fightSpiritItems);
        startType = 9;
        GeneralFightSpiritBlockItem item;
        // Fight spirit slots are positions 9 to 16; each is display-only and scaled to 0.8.
        for (int i = startType; i < startType + count; i++)
        {
            item = fightSpiritItems[i - startType];
            item.posType = (GeneralsEquipPosType)i;
            item.onlyShow = true;
            item.SetData(mGeneralsCard.GetEquip(item.posType) ,true,false);
            item.transform.localScale = new Vector3(0.8f,0.8f,0);
            fightSpiritGrid.repositionNow = true;
        }
    }

}
