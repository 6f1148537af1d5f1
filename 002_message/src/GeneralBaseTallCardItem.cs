/// <summary>
/// 整体
/// </summary>

using UnityEngine;
using Logic;

/// <summary>
/// A tall card view for generals, fight spirits, pets and items. mCardState picks which sprite
/// helpers and which layout apply, and a click sends the bound data object to onClickItemHandler.
/// </summary>
public class GeneralBaseTallCardItem : UISelectItem
{
    public enum CardState
    {
        normal,
        fightSpirit,
        pet,
        item,
    }

    /// <summary>
    /// Defaults to normal. The ICard-free SetData reads it for star, color and sprite choices, so
    /// cardState must be assigned before that call for the pet or item rules to apply.
    /// </summary>
    private CardState mCardState;

    
    public CardHeadTexture cardHeadTexture;              //头像

    public GameObject selectSpr;
    public UISprite textureBgSpr;
    
    public UIRichText nameLabel;
    public Vector2 nameLeftVec;
    public Vector2 nameCenterVec;
    public UILabel levLabel;
    public UISprite levSpr;
    
    public UISprite borderSprite;

    public CardStarsItem cardStarsItem;                  //星级

    public UISprite fightSpInnerBg;

    private bool mLevelOffSetLeft = false;
    
    public UIPrefabPool newEffect;

    /// <summary>
    /// Created the first time a new sign is shown. Being non-null also tells ShowNewSign that the
    /// effect exists and can be hidden.
    /// </summary>
    private UIRenderQueue mNewRenderQueue;
    
    public OnClickItemHandler onClickItemHandler;

    /// <summary>
    /// When true, the first SetData adds one UIDragScrollView, and mDragScrollView records that it
    /// was added.
    /// </summary>
    public bool inScrollView = true;
    private UIDragScrollView mDragScrollView;

    public CardState cardState
    {
        // There is only a setter, and every assignment reapplies the layout at once through
        // SetCardState.
        set { mCardState = value; SetCardState(); }
    }

    public delegate void OnClickItemHandler(object o);

    /// <summary>
    /// Holds whatever was passed to SetData, either an ICard or arbitrary data, and OnClick sends
    /// exactly this value to the handler.
    /// </summary>
    private object mCard;
    public object card {get{ return mCard;} }

    private int mStar;

    public void SetData(ICard card, bool isShowNew = true, bool isShowBorder = true)
    {
        mCard = card;
        mStar = card.mStar;
        nameLabel.text = card.mName;
        levLabel.text = "Lv." + card.mLevel;
        // The name is reset to centered before the type checks, so a reused item that showed a
        // wake sprite earlier goes back to centered unless the new card also has one.
        nameLabel.align = UIRichText.Direction.Center;
        nameLabel.pivot = UIRichText.Direction.Center;
        nameLabel.transform.localPosition = nameCenterVec;

        if (card.mCardType == CardType.CT_General)
        {
            // Assumes that every card typed CT_General is a GeneralsCard.
            int advanceLev = (card as GeneralsCard).mAwakeInfo.mAwakeAdvancedLevel;
            SetStarItem(card.mStar,advanceLev);
            string tempWakeSpr = CardUtil.GetWakeLevelSignSprName(card.mQua, advanceLev);
            // A null or empty name means no wake sign for this quality and awake level. Otherwise
            // the name gets a line break and an inline image, and is left-aligned at nameLeftVec.
            if (string.IsNullOrEmpty(tempWakeSpr))
            {
                nameLabel.text = card.mName;
            }
            else
            {
                nameLabel.align = UIRichText.Direction.Left;
                nameLabel.pivot = UIRichText.Direction.Left;
                nameLabel.text = card.mName +"<br></br>" + string.Format("<img name='{0}'></img>", tempWakeSpr);
                nameLabel.transform.localPosition = nameLeftVec;
            }
        }
        else
        {
            SetStarItem(card.mStar,0);
            nameLabel.text = card.mName;
        }

        // Hidden first, so that a reused item doesn't keep the inner background from an earlier
        // fight spirit card.
        NGUITools.SetActive(fightSpInnerBg.gameObject, false);

        if (card.mCardType == CardType.CT_FightSpirit)
        {
            NGUITools.SetActive(fightSpInnerBg.gameObject, true);
            fightSpInnerBg.spriteName = CardUtil.GetFightSpiritInnerBgSpr(card.mQua);
        }

        borderSprite.spriteName = CardUtil.GetICardBorderSpr(card.mQua, card.mCardType,
            CardUtil.CardStandard.big);
        textureBgSpr.spriteName = CardUtil.GetICardBgSpr(card.mQua, card.mCardType);
        nameLabel.fontColor = CardUtil.GetICardTextColor(card.mQua, card.mCardType);

        NGUITools.SetActive(borderSprite.gameObject, isShowBorder);
        cardHeadTexture.SetData(card.mHead, card.mPreHead);

        ShowNewSign(card.mIsNew, isShowNew);

        SupportClick();
        SupportScroll();

        // Runs last, so that the pet layout can hide the background and stars that the steps above
        // set up.
        SetCardState();
    }

    /// <summary>
    /// Binds raw values instead of an ICard. The default level of -1 hides levSpr. When cardType is
    /// CT_None, the sprites come from the state-based helper instead of the generic ICard ones.
    /// </summary>
    public void SetData(object data, string name, int star, int qua, string headStr, string preHeadStr, bool isNew = false
        , int level = -1, bool isShowNew = true, bool showBorder = true,CardType cardType = CardType.CT_None)
    {
        mCard = data;

        if (mCardState == CardState.pet)
        {
            // Pets show no stars, so the star value becomes -1 before it reaches mStar,
            // SetStarItem and the pet name color.
            star = -1;
        }

        mStar = star;

        SetStarItem(star); 

        levLabel.text = "Lv." + level;
        NGUITools.SetActive(levSpr.gameObject, level != -1);
        nameLabel.text = name;

        if (cardType != CardType.CT_None)
        {
            borderSprite.spriteName = CardUtil.GetICardBorderSpr(qua, cardType,
            CardUtil.CardStandard.big);
            textureBgSpr.spriteName = CardUtil.GetICardBgSpr(qua, cardType);

            // The name color follows the state: pets and items use their own star-based colors,
            // and every other state uses the generic quality color.
            switch (mCardState)
            {
                default:
                    nameLabel.fontColor = CardUtil.GetICardTextColor(qua, cardType);
                    break;
                case CardState.pet:
                    nameLabel.fontColor = CardUtil.GetPetCardTextColor(star);
                    break;
                case CardState.item:
                    nameLabel.fontColor = CardUtil.GetItemCardTextColor(star);
                    break;
            }
        }
        else
        {
            // This helper only changes sprites for pets and items, so in the normal or fightSpirit
            // states a reused item keeps its previous border, background and name color.
            SetBorderAndHeadBgAndNameColor(star, qua);
        }

        // In the item state, border and background always come from the star count, overriding
        // whichever branch ran above.
        if (mCardState == CardState.item)
        {
            borderSprite.spriteName = CardUtil.GetItemCardBorderSpr(star, CardUtil.CardStandard.big);
            textureBgSpr.spriteName = CardUtil.GetHeadCardBgSpr(star);
            
        }

        cardHeadTexture.SetData(headStr, preHeadStr);

        ShowNewSign(isNew, isShowNew);

        SupportClick();
        SupportScroll();

        SetCardState();

        NGUITools.SetActive(borderSprite.gameObject, showBorder);
    }

    /// <summary>
    /// Does nothing until a new sign has been shown, because only then does mNewRenderQueue exist.
    /// </summary>
    public void SetPadWidget(UIWidget mPadWidget)
    {
        if (null != mNewRenderQueue)
        {
            mNewRenderQueue.padWidget = mPadWidget;
        }
    }

    /// <summary>
    /// 整体星星条的特别设定
    /// 星星不管有几颗，都还是显示固定5颗星，的位置
    /// </summary>
    /// <param name="starNum"></param>
    /// <param name="wakeLevel"></param>
    private void SetStarItem(int starNum, int wakeLevel = 0)
    {
        cardStarsItem.SetData(starNum, wakeLevel);
    }

    /// <summary>
    /// The effect is shown only when isNew, isShowNew and newEffect are all set. When isNew is
    /// false, it is hidden only if it was spawned earlier. When isNew is true but isShowNew is
    /// false, the current state is left as it is.
    /// </summary>
    private void ShowNewSign(bool isNew, bool isShowNew = true)
    {
        if (isNew)
        {
            if (isShowNew)
            {
                if (null != newEffect)
                {
                    NGUITools.SetActive(newEffect.gameObject, true);
                    Transform trans = newEffect.SetSpawnCount<Transform>();

					// AddMissingComponent adds only when the component is absent, so repeated
					// calls reuse the components on the spawned effect. The render queue is tied
					// to the head texture widget.
					NGUITools.AddMissingComponent<UIEffectProcesser>(trans.gameObject);


                    mNewRenderQueue = NGUITools.AddMissingComponent<UIRenderQueue>(trans.gameObject);
                    mNewRenderQueue.padWidget = cardHeadTexture.headTexture;


                }
            }
        }
        else
        {
            if (mNewRenderQueue != null)
            {
                NGUITools.SetActive(newEffect.gameObject, false);
            }
        }
    }

    private void SupportClick()
    {
        if (isColliderItem)
        {
            NGUITools.AddWidgetCollider(gameObject);
        }
    }

    private void SupportScroll()
    {
        if (inScrollView)
        {
            // The null check keeps this to one UIDragScrollView across many SetData calls. A
            // collider is added first because NGUI only delivers drag events to objects that have
            // colliders.
            if (null == mDragScrollView)
            {
                SupportClick();
                mDragScrollView = gameObject.AddComponent<UIDragScrollView>();
            }
        }
    }

    private void SetCardState()
    {
        // Normal and fightSpirit share the same layout, with the level label left-pivoted at (-22,
        // -1). Pet hides the background and stars and centers the level at (0, -1). Item changes
        // nothing, so it keeps whatever layout was last applied.
        switch (mCardState)
        {
            case CardState.normal:
                NGUITools.SetActive(textureBgSpr.gameObject, true);
                NGUITools.SetActive(cardStarsItem.gameObject, true);
                levLabel.pivot = UILabel.Pivot.Left;
                levLabel.transform.localPosition = new Vector3(-22, -1);
                break;
            case CardState.fightSpirit:
                NGUITools.SetActive(textureBgSpr.gameObject, true);
                NGUITools.SetActive(cardStarsItem.gameObject, true);
                levLabel.pivot = UILabel.Pivot.Left;
                levLabel.transform.localPosition = new Vector3(-22, -1);
                break;
            case CardState.pet:
                NGUITools.SetActive(textureBgSpr.gameObject, false);
                NGUITools.SetActive(cardStarsItem.gameObject, false);
                levLabel.pivot = UILabel.Pivot.Center;
                levLabel.transform.localPosition = new Vector3(0, -1);
                break;
            case CardState.item:
                break;
        }
    }

    private void SetBorderAndHeadBgAndNameColor(int star, int qua)
    {
        switch (mCardState)
        {
            case CardState.normal:
                break;
            case CardState.fightSpirit:
                break;
            case CardState.pet:
                borderSprite.spriteName = CardUtil.GetPetCardBorderSpr(qua, CardUtil.CardStandard.big);
                textureBgSpr.spriteName = CardUtil.GetPetCardHeadBgSpr(qua);
                nameLabel.fontColor = CardUtil.GetPetCardTextColor(qua);
                // The pet's fight spirit inner background reuses the head background sprite, but
                // its visibility isn't changed here.
                fightSpInnerBg.spriteName = CardUtil.GetPetCardHeadBgSpr(qua);
                break;
            case CardState.item:
                borderSprite.spriteName = CardUtil.GetItemCardBorderSpr(star, CardUtil.CardStandard.big);
                textureBgSpr.spriteName = CardUtil.GetItemCardHeadBgSpr(star);
                nameLabel.fontColor = CardUtil.GetItemCardTextColor(star);
                break;
        }
    }

    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);

        // selectSpr follows the selection state, after the base class has handled the change.
        NGUITools.SetActive(selectSpr, select);
    }

    protected override void OnClick()
    {
        base.OnClick();

        if (null != onClickItemHandler)
        {
            // Sends the data bound by the last SetData, and does nothing when no handler is set.
            onClickItemHandler(mCard);
        }
    }


}
