/*
 * Shows one general as a selectable card: name and level, a border, background and text colour
 * based on quality, a head image, and an optional "new" effect. SetData also adds a collider for
 * clicks, plus a drag-scroll component when inScrollView is set. Clicking passes the card's
 * general to onClickItemHandler, and selecting toggles selectSpr.
 */
using UnityEngine;
using Logic;

/// <summary>
/// 名将卡片单条数据
/// </summary>
public class FamousGeneralCardItem : UISelectItem
{
    public CardHeadTexture cardHeadTexture;
    public UISprite textureBgSpr;
    public UISprite borderSprite;
    public GameObject selectSpr;
    public UILabel nameLabel;
    public UILabel levLabel;
    public UISprite levSpr;
    public UIPrefabPool newEffect;

    private UIRenderQueue mNewRenderQueue;
    public OnClickItemHandler onClickItemHandler;
    // 是否在UIScrollView里面，这样才会加上滚动操作
    public bool inScrollView = true;
    private UIDragScrollView mDragScrollView;

    private FamousGeneral mFamousGeneral;
    public FamousGeneral famousGeneral { get { return mFamousGeneral; } }

    private int mStar;
    /// <summary>
    /// 数据的设置接口，一般在外部操作
    /// </summary>
    /// <param name="fg"></param>
    public void SetData(FamousGeneral fg)
    {
        mFamousGeneral = fg;
        mStar = mFamousGeneral.mTemplate.mStar;
        nameLabel.text = mFamousGeneral.mTemplate.mName;
        nameLabel.color = CardUtil.GetGeneralCardTextColor(fg.mTemplate.mQua);
        levLabel.text = mFamousGeneral.mLevel.ToString();

        borderSprite.spriteName = CardUtil.GetGeneralCardBorderSpr(mFamousGeneral.mTemplate.mQua, CardUtil.CardStandard.big);
        textureBgSpr.spriteName = CardUtil.GetGeneralCardBgSpr(mFamousGeneral.mTemplate.mQua);

        cardHeadTexture.SetData(mFamousGeneral.mTemplate.mHead, "UI/HeadIcon/", 3);
        ShowNewSign(mFamousGeneral.mIsNew);
        SupportClick();
        SupportScroll();
    }

    private void ShowNewSign(bool isNew)
    {
        // A new general spawns an effect from newEffect and gives it a render queue padded to the
        // head texture, so the effect is ordered relative to that widget.
        if (isNew)
        {
            if (null != newEffect)
            {
                NGUITools.SetActive(newEffect.gameObject, true);
                Transform newT = newEffect.SetSpawnCount<Transform>();
                NGUITools.AddMissingComponent<UIEffectProcesser>(newT.gameObject);
                mNewRenderQueue = NGUITools.AddMissingComponent<UIRenderQueue>(newT.gameObject);
                mNewRenderQueue.padWidget = cardHeadTexture.headTexture;
            }
        }
        else if (null != mNewRenderQueue)
        {
            NGUITools.SetActive(newEffect.gameObject, false);
        }
    }

    /// <summary>
    /// 支持点击操作
    /// </summary>
    private void SupportClick()
    {
        // isColliderItem comes from UISelectItem; when it is false, no collider is added.
        if (isColliderItem)
        {
            NGUITools.AddWidgetCollider(gameObject);
        }
    }

    private void SupportScroll()
    {
        if (inScrollView)
        {
            // Added at most once per card. SupportClick runs first so that, when isColliderItem is
            // set, the drag component has a collider to receive input.
            if (null == mDragScrollView)
            {
                SupportClick();
                mDragScrollView = gameObject.AddComponent<UIDragScrollView>();
            }
        }
    }

    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);

        NGUITools.SetActive(selectSpr, select);
    }

    protected override void OnClick()
    {
        base.OnClick();

        if (onClickItemHandler != null)
        {
            // Hands the general shown on this card to the listener, if one is set.
            onClickItemHandler(mFamousGeneral);
        }
    }

    public delegate void OnClickItemHandler(FamousGeneral general);
}
