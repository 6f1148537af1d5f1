/*
 * Scroll list entry that shows one equipment card's details and its chip count against the compose
 * count. It also shows a close button whose visibility depends on the state given through
 * SetState.
 */
using System.Collections;
using UnityEngine;

public class EquipCardInfoDynamicItem : UIDynamicScrollItem
{
    public EquipCardInfoItem cardInfoItem;
    public UILabel numLabel;
    public UIRichText numDesLabel;
    public GameObject numAllObject;
    public GameObject effectObje;
    public UIButton closeBt;

    private EquipCardVO mEquipItemVo;

    private EquipCardInfoState mState;

    public void SetState(EquipCardInfoState state)
    {
        mState = state;
    }
    /// <summary>
    /// SetState must run first because the switch below reads mState. An empty list returns early
    /// and leaves the previous display. Only the first entry is used.
    /// </summary>
    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        if (itemArr.Count == 0)
        {
            return;
        }
        mEquipItemVo = itemArr[0] as EquipCardVO;
        cardInfoItem.SetData(mEquipItemVo,false,false,false,false);
        EventDelegate.Set(closeBt.onClick, delegate()
        {
            if (onCloseHandler != null)
            {
                onCloseHandler();
            }
        });
        // The count is green when curCount reaches composeCount and red otherwise, but the number
        // shown is totalCount. For example, curCount 4, totalCount 4 and composeCount 10 give
        // [FF0000]4[-] / 10.
        numLabel.text = (mEquipItemVo.curCount >= mEquipItemVo.composeCount ? "[00FF00]" : "[FF0000]") + mEquipItemVo.totalCount + "[-] / " + mEquipItemVo.composeCount;
        numDesLabel.text = string.Format(LanguageMgr.languageData.equip_collect, " <font name = 'Arial'>" + (mEquipItemVo.composeCount + "</font> "));
        LogWrapper.LogInfo("mstate" + mState);
        // Compose state hides the close button and the count row and shows the effect. Drop and
        // single info states hide only the count row. Every other state shows both.
        switch (mState)
        {
            case EquipCardInfoState.EquipCompose_State:
                NGUITools.SetActive(closeBt.gameObject,false);
                NGUITools.SetActive(numAllObject, false);
                NGUITools.SetActive(effectObje, true);
                break;
            case EquipCardInfoState.EquipCardInfo_DropState:
            case EquipCardInfoState.EquipCardInfoSingle_State:
                NGUITools.SetActive(closeBt.gameObject, true);
                NGUITools.SetActive(numAllObject, false);
                NGUITools.SetActive(effectObje, false);
                break;
            default:
                NGUITools.SetActive(closeBt.gameObject, true);
                NGUITools.SetActive(numAllObject, true);
                NGUITools.SetActive(effectObje, false);
                break;
        }
    }
    public delegate void OnCloseHandler();
    public OnCloseHandler onCloseHandler;
}
