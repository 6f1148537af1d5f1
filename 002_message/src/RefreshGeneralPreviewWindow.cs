/*
 * Preview panel that fills its item container with a list of generals, sets the intro text from
 * the type name, and manages the "new" markers on the three tabs.
 */
using System.Collections;
using UnityEngine;

public class RefreshGeneralPreviewWindow : UIBasePane
{
    public DynamicPreviewInfoItemContainer container;
    public UISelectOneComp selectBtMenus;
    public UIButton closeBtn;
    public UILabel descLabel;
    public GameObject type0NewSpr;
    public GameObject type1NewSpr;
    public GameObject type2NewSpr;


    public void FreshNewCardDotState(bool hasNewEquip, bool haveNewChip, bool haveNewTreasure,int selectIndex)
    {
        NGUITools.SetActive(type0NewSpr, hasNewEquip);//显示装备
        NGUITools.SetActive(type1NewSpr, haveNewChip);//显示碎片
        NGUITools.SetActive(type2NewSpr, haveNewTreasure);//显示珍宝
        // Each marker follows its flag, except the selected tab's marker, which is always hidden.
        int i = selectIndex;
        switch (i)
        {
            case 0:
                NGUITools.SetActive(type0NewSpr, false);
                break;
            case 1:
                NGUITools.SetActive(type1NewSpr, false);
                break;
            case 2:
                NGUITools.SetActive(type2NewSpr, false);
                break;
        }
    }




    public void SetData(ArrayList arr, RefreshGeneralCardItem.OnClickItemHandler onClickItemHandler,string typeName)
    {
        container.onClickItemHandler = onClickItemHandler;
        container.SetGameItemData(arr);
        descLabel.text = string.Format(LanguageMgr.languageData.refreshGeneral_intro, typeName);
        // SetData hides all three markers, whatever an earlier FreshNewCardDotState call set.
        NGUITools.SetActive(type0NewSpr, false);
        NGUITools.SetActive(type1NewSpr, false);
        NGUITools.SetActive(type2NewSpr, false);
    }

    public void Dispose(RefreshGeneralCardItem.OnClickItemHandler onClickItemHandler)
    {
        // Removes the click handler that SetData assigned.
        container.onClickItemHandler -= onClickItemHandler;
    }
}
