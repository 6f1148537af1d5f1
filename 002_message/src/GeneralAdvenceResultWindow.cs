/*
 * Displays an advanced general's model, stats and advance-level text; clicking the background
 * collider calls mOnCloseHandler.
 */
using UnityEngine;

public class GeneralAdvenceResultWindow : UIBasePane
{
    public delegate void OnCloseHandler();
    public CardModelContainer modelLoader;
    public GeneralCardShowPropInfoItem infoItem;  //显示升阶后，武将属性的组件
    public BoxCollider boxCollider;
    public OnCloseHandler mOnCloseHandler;
    public UIRichText desLabel;//显示文本
    public GameObject[] masterNoDisplaysObj;


    public void SetData(GeneralsCard card, int coupleSkillValue)
    {
        modelLoader.SetData(card.mAppearanceData, false,false, null);
        infoItem.SetData(card, coupleSkillValue, 0, 0, 0, 0, 0, 0);
        // Assigned rather than added, so repeated SetData calls do not stack click handlers.
        UIEventListener.Get(boxCollider.gameObject).onClick = CloseHandler;
        desLabel.text = string.Format(LanguageMgr.languageData.general_advenceResult, card.mAdvancedLevel);
        //这里显示的时候，传入武将若为主公
        for (int i = 0; i < masterNoDisplaysObj.Length; i++)
        {
            // These objects are hidden when the card is the main card.
            NGUITools.SetActive(masterNoDisplaysObj[i].gameObject, !card.mMainCard);
        }
    }

    //点击背景关闭界面
    private void CloseHandler(GameObject go = null)
    {
        if (mOnCloseHandler != null)
        {
            mOnCloseHandler();
        }
    }
}
