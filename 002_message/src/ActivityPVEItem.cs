/*
 * Draws one activity duplicate card and forwards its clicks. SetData points the model camera at
 * the given render texture, fills the labels, and loads the avatar model. It also chooses which
 * buttons and mask show by duplicate type, remaining attempts and the player's level. Item and add
 * clicks pass the stored ActivityDuplicate to whoever set the handler fields, and OnDestroy
 * releases the render texture.
 */
using Spark;
using UnityEngine;

/// <summary>
/// 活动PVE项
/// </summary>
public class ActivityPVEItem : MonoBehaviour
{
    public delegate void OnClickActivityItem(ActivityDuplicate info);
    public delegate void OnClickInfoHandler();
    public delegate void OnClickAddHandler(ActivityDuplicate info);

    public UILabel descLabel;
    public UILabel staticLabel;
    public CountItem countItem;
    public UIButton infoBtn;
    public UIRichText itemCountLabel;

    public GameObject modelContanier;
    public CardModelContainer modelLoader;
    public UITexture renderTexture;
    public Camera renderCamera;
    public GameObject lightObj;

    public OnClickActivityItem onClickActivityItem;
    public OnClickInfoHandler onClickInfoBtnHandler;
    public OnClickAddHandler onClickAddBtnHandler;

    private ActivityDuplicate mInfo;

    public UISprite m_BgSprite;

    public Transform m_GrayRoot;

    public GameObject m_mashSprite;

    public UILabel m_name;
    public void SetData(ActivityDuplicate info, RenderTexture texture)
    {
        // The camera draws the model into the same texture that the UI texture displays.
        this.renderCamera.targetTexture = texture;
        this.renderTexture.mainTexture = texture;
        mInfo = info;
        // The format places argument 1, a color tag, before argument 0, the text, so the
        // description is shown in that color.
        descLabel.text =string.Format("{1}{0}", mInfo.mDesc, "[08ff20]");
        staticLabel.text =string.Format("{1}{0}", LanguageMgr.languageData.activityPve_StaticDesc, "[ffdcc2]");


        IGenerals gModule = GameApp.Inst.ModuleMgr.GetModule<IGenerals>();
        modelLoader.SetData(gModule.GetAppearanceData(mInfo.mAvatar),false);

        if (info.mDuplicateId == ActivityDupliacteType.ADT_ExpPanda)
        {
            m_name.text = LanguageMgr.languageData.PVE_ExpPanda;
        }
        else if (info.mDuplicateId == ActivityDupliacteType.ADT_ExpTreasure)
        {
             m_name.text = LanguageMgr.languageData.PVE_ExpTreasure;
        }
        else if (info.mDuplicateId == ActivityDupliacteType.ADT_MoneySpinner)
        {
            m_name.text = LanguageMgr.languageData.PVE_MoneyTree;
            // The money tree replaces the static text set above with its own.
            staticLabel.text = string.Format("{1}{0}", LanguageMgr.languageData.activityPve_MoneyStaticDesc, "[ffdcc2]");
        }


        // count stays 0 except for the money tree, where it becomes the number of refresh items
        // held. For treasure, the add button therefore depends only on mRemainCount.
        int count = 0;
        if (info.mDuplicateId == ActivityDupliacteType.ADT_ExpPanda)
        {
            NGUITools.SetActive(infoBtn.gameObject, false);
            NGUITools.SetActive(itemCountLabel.gameObject, false);
        }
        else if (info.mDuplicateId == ActivityDupliacteType.ADT_ExpTreasure)
        {
            NGUITools.SetActive(infoBtn.gameObject, false);
            NGUITools.SetActive(itemCountLabel.gameObject, false);
            if (count <= 0 && mInfo.mRemainCount <= 0)
            {
                NGUITools.SetActive(countItem.addBtn.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(countItem.addBtn.gameObject, false);
            }
        }
        else
        {
            NGUITools.SetActive(itemCountLabel.gameObject, true);
            IItem itemModule = GameApp.Inst.ModuleMgr.GetModule<IItem>();
            System.Collections.Generic.List<Item> list = itemModule.GetItemListByType(ItemType.IT_RefreshMoneySpinner);
            // Only the first item of that type is counted; a null or empty list keeps count at 0.
            if (list != null && list.Count > 0)
            {
                count = list[0].mCount;
            }
            NGUITools.SetActive(infoBtn.gameObject, true);
            // The add button shows only when no refresh items and no attempts are left. For
            // example, 0 items and 0 attempts show it, while 1 item and 0 attempts hide it.
            if (count <= 0 && mInfo.mRemainCount <= 0)
            {
                NGUITools.SetActive(countItem.addBtn.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(countItem.addBtn.gameObject, false);
            }
            // The color argument switches between two values depending on whether any refresh item
            // is held.
            itemCountLabel.text = string.Format(LanguageMgr.languageData.activityPve_PveDescInfo, count, count <= 0 ? "ff0000" : "32cd32");
        }
        // EventDelegate.Set replaces earlier listeners, so calling SetData again does not stack
        // click handlers.
        EventDelegate.Set(infoBtn.onClick, OnClickInfoBtn);
        EventDelegate.Set(countItem.addBtn.onClick, OnClickAddBtn);
        
        countItem.SetData(mInfo);

        IUser user1 = GameApp.Inst.ModuleMgr.GetModule<IUser>();
        // The card is lit and unmasked only when the duplicate is open and the player meets its
        // level; failing either shows the mask.
        if (mInfo.mIsOpen && mInfo.mNeedLevel <= user1.mUserInfo.mLevel)
        {
            NGUITools.SetActive(m_mashSprite, false);
            NGUITools.SetActive(lightObj, true);
        }
        else
        {
            NGUITools.SetActive(m_mashSprite, true);
            NGUITools.SetActive(lightObj, false);
        }
    }

    /// <summary>
    /// This releases the texture handed in by SetData, which is both the UI texture's mainTexture
    /// and the camera's target.
    /// </summary>
    void OnDestroy()
    {
        if (this.renderTexture != null)
        {
            RenderTexture rt = this.renderTexture.mainTexture as RenderTexture;
            if (null != rt)
            {
                rt.Release();
            }
        }
    }

    /// <summary>
    /// No code here calls this method; NGUI sends OnClick to the components of the clicked object.
    /// </summary>
    private void OnClick()
    {
        if (this.onClickActivityItem != null)
        {
            this.onClickActivityItem(this.mInfo);
        }
    }

    private void OnClickInfoBtn()
    {
        if (this.onClickInfoBtnHandler != null)
        {
            this.onClickInfoBtnHandler();
        }
    }

    private void OnClickAddBtn()
    {
        if (this.onClickAddBtnHandler != null)
        {
            this.onClickAddBtnHandler(this.mInfo);
        }
    }

}
