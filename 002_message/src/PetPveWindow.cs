/*
 * Lists the pet duplicates through pooled PetPveItem rows and shows the remaining challenge count.
 * A count below one is shown in red and reveals the add button. Both delegates must be assigned
 * before SetData passes them to the rows, and Destory detaches them and unhooks each row's
 * buttons.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetPveWindow : UIBasePane 
{
    
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;
    public UILabel challengeNumValue;

    public PetPveItem.OnClickPetPveItem onClickPetPveItem;
    public PetPveItem.GetSweepNeedVipLevel getSweepNeedVipLevel;

    public UIButton ruleButton;
    public UIButton addButton;

    List<PetPveItem> petPveItems = new List<PetPveItem>();

    public void SetData(List<PetDuplicate> petDuplicateList, int challengeNum,int userLevel)
    {
        if (challengeNum > 0)
        {
            challengeNumValue.text = challengeNum.ToString();
        }
        else
        {
            // NGUI color markup: [ff0000] starts red text and [-] ends it, so 0 is drawn in red.
            challengeNumValue.text = "[ff0000]" + challengeNum +"[-]";
        }
        // The add button appears only when no challenge remains, for example at 0 but not at 1.
        NGUITools.SetActive(addButton.gameObject, challengeNum < 1);
        itemPool.SetSpawnCount<PetPveItem>(petDuplicateList.Count, ref petPveItems);
        for (int i = 0; i < petDuplicateList.Count; i++)
        {
            petPveItems[i].getSweepNeedVipLevel = getSweepNeedVipLevel;
            petPveItems[i].onClickPetPveItem = onClickPetPveItem;
            petPveItems[i].SetData(petDuplicateList[i],userLevel, challengeNum);
        }
        container.repositionNow = true;
    }

    public void Destory()
    {
        for (int i = 0; i < petPveItems.Count; i++)
        {
            // Removing the same delegate that SetData assigned leaves the row's field null when it
            // held only that one.
            petPveItems[i].getSweepNeedVipLevel -= getSweepNeedVipLevel;
            petPveItems[i].onClickPetPveItem -= onClickPetPveItem;
            petPveItems[i].Destory();
        }
    }
}
