/*
 * Builds the compose window. SetData shows the target equipment with its owned count and the
 * silver cost against the silver held. It also fills up to three material slots, each looked up
 * from its ID through getAwakeEquipByID. The compose button is enabled only when every shown
 * material has at least its needed count; silver is displayed but plays no part in that check.
 */
using UnityEngine;
using System.Collections.Generic;
using ArtSharedDll;
using UnityExtension;

public class AwakeEquipComposeWindow : UIBasePane {
    public GameObject effect;
    public UIGridPlusComp stuffGrid;
    public CardAwakeEquipItem mainAwakeEquip; //本体
    public AwakeEquipComposeStuffItem[] stuffItems; //材料
    public GameResourceItem coinItem;
    public UIButton composeBtn;
    public UIButton closedBtn;
    public GetAwakeEquipByID getAwakeEquipByID;
    public AwakeEquipComposeStuffItem.OnClickItemHandler onClickItemHandler; //材料点击事件
    private bool mCanCompose;//是否满足合成条件
    /// <summary>
    /// This delegate must be assigned before SetData, because each material ID is looked up through
    /// it.
    /// </summary>
    public delegate AwakeEquip GetAwakeEquipByID(int id);

    public void ShowEffect(bool show = true)
    {
        NGUITools.SetActive(effect, show);
    }

    /// <summary>
    /// 合成UI中 材料Slot这个字段的ID对应的Template不是AwakeEquip表中的Template,，是Item表中的。
    /// 但是如果想要使用对应的技能Item,那么显示对应的AwakeEquipItem，如果是材料，就显示对应的Item
    /// 此情况仅仅是通过视图使用方式不统一而导致的
    /// </summary>
    public void SetData(List<AwakeEquipComposeItem> composeStuffItems, AwakeEquip awakeEquip, int needSilver, int haveSilver)
    {
        ShowEffect(false);
        mCanCompose = true;
        mainAwakeEquip.SetData(awakeEquip,false,false);
        string numStr = string.Format("<font name='Arial' size='20' color='#ffffff'>{0}</font>",
            awakeEquip.mCount);
        mainAwakeEquip.SetItemNum(numStr);
        coinItem.SetData(needSilver, haveSilver);
        // The loop is fixed at three slots, so stuffItems needs at least three entries; materials
        // past the third are neither shown nor checked.
        for (int i = 0; i < 3; i++)
        {
            if (i < composeStuffItems.Count)
            {
                AwakeEquip equip = getAwakeEquipByID(composeStuffItems[i].mEquipId);
                stuffItems[i].onClickItemHandler = onClickItemHandler;
                stuffItems[i].SetData(equip, composeStuffItems[i].mNeedCount, equip.mCount);
                // For example, needing 2 while holding 1 turns compose off, even when the other
                // materials are enough.
                if (composeStuffItems[i].mNeedCount > equip.mCount)
                {
                    mCanCompose = false;
                }
                NGUITools.SetActive(stuffItems[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(stuffItems[i].gameObject, false);
            }
        }
        stuffGrid.Reposition();
        composeBtn.isEnabled = mCanCompose;
    }
}
