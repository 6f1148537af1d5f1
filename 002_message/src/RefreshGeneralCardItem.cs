/*
 * Shows one general's card: stars, quality-based border, background and name color, head image and
 * an optional quality-based effect. Click and drag support are added on request, and a click
 * reports the stored template through onClickItemHandler.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;

public class RefreshGeneralCardItem : MonoBehaviour
{
    public UISprite headTextureBg;
    public UILabel nameLabel;
    public UISprite borderSpr;
    public CardHeadTexture cardHeadTexture;
    public UIPrefabPool starItemPool;
    public UIGridPlusComp starItemGrid;
    public GameObject selectSpr;
    public CardStarsItem cardStars;
    public OnClickItemHandler onClickItemHandler;
    /// <summary>
    /// Created at most once, so repeated SetData calls don't stack drag components.
    /// </summary>
    private UIDragScrollView mDragScrollView;
    private GeneralsTemplate mGeneralsTemplate;
    public GameObject effect1;
    public GameObject effect2;
    private List<Transform> starList = new List<Transform>();

    /// <summary>
    /// When false, SupportScroll adds no drag component.
    /// </summary>
    public bool inScrollView = true;

    public GeneralsTemplate generalsTemplate
    {
        get
        {
            return mGeneralsTemplate;
        }
    }

    public void SetData(GeneralsTemplate gt, bool supportClick = true, bool showCardEffect = false)
    {
        // Stored so the generalsTemplate property and OnClick refer to the card last set.
        mGeneralsTemplate = gt;
        cardStars.SetData(mGeneralsTemplate.mStar, 0, true, 17, false, false);
        borderSpr.spriteName = CardUtil.GetGeneralCardBorderSpr(mGeneralsTemplate.mQua, CardUtil.CardStandard.big);
        headTextureBg.spriteName = CardUtil.GetGeneralCardBgSpr(mGeneralsTemplate.mQua);
        cardHeadTexture.SetData(mGeneralsTemplate.mHead, "UI/HeadIcon/", 3);
        nameLabel.text = mGeneralsTemplate.mName;
        nameLabel.color = CardUtil.GetGeneralCardTextColor(mGeneralsTemplate.mQua);
        if (supportClick)
        {
            SupportClick();
            SupportScroll();
        }

        // Quality picks the effect: below 12 none, exactly 12 effect1, above 12 effect2. Example:
        // mQua 13 shows only effect2.
        if (showCardEffect)
        {
            if (gt.mQua < 12)
            {
                NGUITools.SetActive(effect1, false);
                NGUITools.SetActive(effect2, false);
            }
            else if (gt.mQua > 12)
            {
                NGUITools.SetActive(effect1, false);
                NGUITools.SetActive(effect2, true);
            }
            else
            {
                NGUITools.SetActive(effect1, true);
                NGUITools.SetActive(effect2, false);
            }
        }
        else
        {
            // Without the flag both effects are hidden, clearing any left from an earlier card.
            NGUITools.SetActive(effect1, false);
            NGUITools.SetActive(effect2, false);
        }
    }

    private void SupportClick()
    {
        // A widget collider is what lets the object receive OnClick.
        NGUITools.AddWidgetCollider(gameObject);
    }

    private void SupportScroll()
    {
        if (inScrollView && null == mDragScrollView)
        {
            SupportClick();
            mDragScrollView = gameObject.AddComponent<UIDragScrollView>();
        }
    }

    void OnClick()
    {
        // With no handler set, clicks are ignored.
        if (onClickItemHandler != null)
        {
            this.onClickItemHandler(mGeneralsTemplate);	
        }
    }
    public delegate void OnClickItemHandler(GeneralsTemplate general);
}
