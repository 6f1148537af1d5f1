/*
 * Drives the pet sale or selection bag. It fills the card container, shows an empty tip, creates
 * the model info panel once, and keeps the selected count and total price that enable the sale
 * button. A click shows the pet in the model panel and forwards it to onSelectPetCardHandler. The
 * owner then calls SetSelected with its current selection to update the count, the price and the
 * graying.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class SalePetBagWindow : UIBasePane 
{
    public delegate void OnSelectPetCardHandler(Pet pet);

    public GameObject mModelItemContainer;
    public GameObject modelItem_Prefab;

    PetModelInfoItem mModelItem;

    public SalePetBagContainer mContainer;

    public UIDragScrollView mDragScrollView;
    public GameObject mEmptyTipGo;
    public UILabel mOpLabel;

    public GameObject mSelectPanel;
    public GameObject mTotalResPanel;

    public UILabel mSelectNumLabel;

    public GameResourceItem mTotalResItem;

    public UIButton mSaleBtn;

    public OnSelectPetCardHandler onSelectPetCardHandler;

    public void SetData(List<Pet> petList, PetModelInfoItem.OnClickSkillItem onClickSkillItemHandler, bool isExpModel = false)
    {
        // isExpModel switches the instruction text between the click-to-choose and select
        // wordings.
        mOpLabel.text = !isExpModel ? LanguageMgr.languageData.petSale_clickChoose : LanguageMgr.languageData.petSale_select;
        NGUITools.SetActive(mEmptyTipGo.gameObject, petList.Count == 0);

        mDragScrollView.scrollView = mContainer.scrollView;

        // The model panel is created only on the first SetData, so later calls keep the first
        // onClickSkillItemHandler.
        if (null == mModelItem)
        {
            GameObject modelItemGo = NGUITools.AddChild(mModelItemContainer, modelItem_Prefab);
            mModelItem = modelItemGo.GetComponent<PetModelInfoItem>();
            mModelItem.onClickSkillItemHandler = onClickSkillItemHandler;
        }
	
        mContainer.onClickItemHandler = OnSelectPet;
        // The container receives a new ArrayList holding the pet references, not the caller's list
        // itself.
        mContainer.SetGameItemData(new ArrayList(petList));

        // Passing null gives the model panel no pet and skips the handler, and the zero count and
        // price then disable the sale button.
        OnSelectPet(null);
        SetSelectedPlusInfo(0, 0);
    }

    void OnSelectPet(object o)
    {
        // The as cast yields null for any non-Pet object, so the handler is skipped.
        Pet pet = o as Pet;
        mModelItem.SetData(pet, true);

        if(pet != null && onSelectPetCardHandler != null)
        {
            onSelectPetCardHandler(pet);
        }

    }

    public void SetSelected(List<Pet> selectItemList,Pet selectCard,int totalPrice,bool isGaryOther)
    {
        SetSelectedPlusInfo(selectItemList.Count, totalPrice);
        mContainer.SetItemsSelect(selectItemList,selectCard, isGaryOther);
    }

    void SetSelectedPlusInfo(int count = 0, int totalPrice = 0)
    {
        mSelectNumLabel.text = count.ToString();
        mTotalResItem.SetData(totalPrice, -1);
        // The sale button is enabled only when at least one pet is selected; for example, 3 pets
        // at total price 450 shows "3" and enables it.
        mSaleBtn.isEnabled = count > 0;
    }
}
