/*
 * One page of the player info swipe list. It shows either a general's skills and model or a pet's
 * model and skills, chosen by the type of the first element it is given. The itemState setter
 * toggles the two panel sets, and the lookup delegates it holds are forwarded to
 * PlayerSkillInfosItem before that item's data is set.
 */
using System.Collections;
using UnityEngine;

public class PlayerInfoItem : UIDynamicScrollItem
{
    public delegate void OnCloseHandler();
    public PlayerSkillInfosItem playerSkillInfosItem;
    public GeneralCardModelLoaderItem generalModelInfoItem;
    public PlayerPetModelInfoItem playerPetModelInfoItem;
    public PlayerPetSkillInfosItem playerPetSkillInfosItem;
    public UIButton closeBt;
    public OnCloseHandler onCloseHandler = null;
    private PlayerInfoState mItemState = PlayerInfoState.general;
    public GeneralSkillInfosItem.OnGetBuffInfoHandler onGetBuffInfoHandler;
    public PlayerSkillInfosItem.GetCoupleGeneralInfo getCoupleGeneralInfo;
    public PlayerSkillInfosItem.GetOtherUserGeneralCardMaxLevel getOtherUserGeneralCardMaxLevel;

    private PlayerInfoState itemState
    {
        set
        {
            mItemState = value;
            SetState();
        }
    }

    private void SetState()
    {
        switch (mItemState)
        {
            case PlayerInfoState.general:
                NGUITools.SetActive(playerPetModelInfoItem.gameObject, false);
                NGUITools.SetActive(playerPetSkillInfosItem.gameObject, false);
                NGUITools.SetActive(playerSkillInfosItem.gameObject, true);
                NGUITools.SetActive(generalModelInfoItem.gameObject, true);
                break;
            case PlayerInfoState.pet:
                NGUITools.SetActive(playerPetModelInfoItem.gameObject, true);
                NGUITools.SetActive(playerPetSkillInfosItem.gameObject, true);
                NGUITools.SetActive(playerSkillInfosItem.gameObject, false);
                NGUITools.SetActive(generalModelInfoItem.gameObject, false);
                break;
        }
    }

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        // The close button is bound before the empty check, so even an empty page can be closed.
        EventDelegate.Set(closeBt.onClick, () =>
        {
            if (onCloseHandler != null)
            {
                onCloseHandler();
            }
        });
   
        if(itemArr.Count==0)
        {
            return;
        }

        // Only itemArr[0] is read; anything that is not a Pet is treated as a general card.
        itemState = PlayerInfoState.general;
        if (itemArr[0] is Pet)
        {
            itemState = PlayerInfoState.pet;
        }

        switch (mItemState)
        {
            case PlayerInfoState.general:
                GeneralsCard generalCard = itemArr[0] as GeneralsCard;
                // These delegates must be assigned before SetALLData, which calls the couple and
                // max level lookups while it fills the page.
                playerSkillInfosItem.onGetBuffInfoHandler = onGetBuffInfoHandler;
                playerSkillInfosItem.getCoupleGeneralInfo = getCoupleGeneralInfo;
                playerSkillInfosItem.getOtherUserGeneralCardMaxLevel = getOtherUserGeneralCardMaxLevel;
                playerSkillInfosItem.SetALLData(generalCard);
                generalModelInfoItem.SetData(generalCard, false);
                generalModelInfoItem.LoadModel(generalCard.mAppearanceData);
                break;
            case PlayerInfoState.pet:
                Pet tempPet = itemArr[0] as Pet;
                playerPetModelInfoItem.SetData(tempPet);
                playerPetSkillInfosItem.SetData(tempPet);
                break;
        }
       
    }
}
