/*
 * Builds one shop entry in a scrolling shop list from a PropShopItemVO, mainly through SetData,
 * which the owner calls after assigning the callback fields. SetData stores the item first and
 * then sets shopType, whose setter chooses which description and price widgets are shown per shop
 * type and fills their text from that stored item. It then applies name, stars, border, head
 * image, sold-out and bought states, grey-out and price text. The owner supplies the player's
 * currency balance and level through delegates. Clicks on the item and on its border are passed
 * back to the owner with the stored item.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;

public class GeneralShopItem : UISelectItem {
    public GameObject chipsSignSpr;
    public UISprite mashSprite;
    public UISprite borderSprite;
    public UISprite bottomBgSpr;
    public CardHeadTexture cardHeadTexture;
    public GameObject selectSpr;
    public GameResourceItem resItem;
    public UIRichText resDesc;
    public UISprite selloutSpr;
    public UISprite buyedSpr;
    public UISprite hotSaleSprite;
    public UILabel nameLabel;
    public UILabel countLabel;
    public UILabel descLabel;
    public UILabel descLabel2;

    public UIPrefabPool newEffect;
    private UIRenderQueue mNewRenderQueue;

    /// <summary>
    /// Not read or written anywhere in this class.
    /// </summary>
    private List<Transform> starItemObjList = new List<Transform>();
    public CardStarsItem cardStars;


    public OnClickShopItemHandler onClickShopItemHandler;
    public OnClickShopItemHeadHandler onClickShopItemHeadHandler;
    public OnGetRealResNum onGetRealResNumHandler;
    public OnGetUserLevelHandler onGetUserLevelHandler;
    public bool inScrollView = true;
    private UIDragScrollView mDragScrollView;

    /// <summary>
    /// Set only by SetData; every text, state and click callback below reads this item.
    /// </summary>
    private PropShopItemVO mPropShopItemVO;
    public PropShopItemVO propShopItemVO {
        get { return mPropShopItemVO; }
    }


    private int mStar;
    /// <summary>
    /// Keeps the border collider, drag component and head click listener from being added again on
    /// later SetData calls.
    /// </summary>
    private bool inited;
    public UIPaintAllWidgets paitAlls;

    /// <summary>
    /// Drives both SetShopTypeState and the faction-specific branches in isSellOut and
    /// isBuyedFactionSpecialItem.
    /// </summary>
    private ShopType mShopType;
    public ShopType shopType {
        // Assigning this refreshes the description widgets right away, so the item must already be
        // stored. For Item, Arena and Faction shops it can also call onGetUserLevelHandler.
        set {
            mShopType = value;
            SetShopTypeState();
        }

    }

    /// <summary>
    /// Mystic and Awake shops show only the currency price. Item and Arena shops add the two limit
    /// labels. Faction shops swap the currency price for the rich-text contribution price.
    /// </summary>
    private void SetShopTypeState() {
        switch (mShopType) {
            case ShopType.ST_Mystic:
                NGUITools.SetActive(descLabel.gameObject, false);
                NGUITools.SetActive(descLabel2.gameObject, false);
                NGUITools.SetActive(resItem.gameObject, true);
                NGUITools.SetActive(resDesc.gameObject, false);
                break;
            case ShopType.ST_Item:
                NGUITools.SetActive(descLabel.gameObject, true);
                NGUITools.SetActive(descLabel2.gameObject, true);
                NGUITools.SetActive(resItem.gameObject, true);
                NGUITools.SetActive(resDesc.gameObject, false);
                SetDescText();
                break;
            case ShopType.ST_Arena:
                NGUITools.SetActive(descLabel.gameObject, true);
                NGUITools.SetActive(descLabel2.gameObject, true);
                NGUITools.SetActive(resItem.gameObject, true);
                NGUITools.SetActive(resDesc.gameObject, false);
                SetDescText();
                break;
            case ShopType.ST_Faction:
                NGUITools.SetActive(descLabel.gameObject, true);
                NGUITools.SetActive(descLabel2.gameObject, true);
                NGUITools.SetActive(resItem.gameObject, false);
                NGUITools.SetActive(resDesc.gameObject, true);
                SetDescTextForFaction();
                break;
            case ShopType.ST_Awake:
                NGUITools.SetActive(descLabel.gameObject, false);
                NGUITools.SetActive(descLabel2.gameObject, false);
                NGUITools.SetActive(resItem.gameObject, true);
                NGUITools.SetActive(resDesc.gameObject, false);
                break;
        }

    }

    public void SetData(PropShopItemVO v) {
        mPropShopItemVO = v;
        // Must run after the item is stored, because the setter's description code reads
        // propShopItemVO.
        shopType = mPropShopItemVO.mShopType;
        // Clears any grey left from an earlier item before the new visuals are applied; grayItem
        // re-greys it near the end when needed.
        paitAlls.ResetAllWidget();
        mStar = mPropShopItemVO.mStar;
        nameLabel.text = mPropShopItemVO.mName;
        nameLabel.color = CardUtil.GetCardNameTextColor(mPropShopItemVO.resourceType, mPropShopItemVO.mStar, mPropShopItemVO.mQua);
        countLabel.text = v.mCount.ToString();
        // A stack of one shows no count; for example, 5 shows "5" and 1 hides the label.
        NGUITools.SetActive(countLabel.gameObject, v.mCount > 1);

        SetStarItem(mPropShopItemVO.mStar);
        borderSprite.spriteName = CardUtil.GetCardBorderName(mPropShopItemVO.resourceType, mPropShopItemVO.mStar, mPropShopItemVO.mQua);
        bottomBgSpr.spriteName = CardUtil.GetShopCardBorderBottomBgName(mPropShopItemVO.resourceType, mPropShopItemVO.mStar, mPropShopItemVO.mQua);
        cardHeadTexture.SetData(mPropShopItemVO.mHeadUrl, CardHeadUtil.ConvertTypeToPath(mPropShopItemVO.resourceType), 3);
        NGUITools.SetActive(chipsSignSpr, v.resourceType == ResourceType.RT_GeneralPrices || v.resourceType == ResourceType.RT_EquipPrices
            || v.resourceType == ResourceType.RT_MagicWeaponPieces || v.resourceType == ResourceType.RT_TREASURE_PIECES);
        if (v.resourceType == ResourceType.RT_TREASURE_PIECES) {
            NGUITools.SetActive(mashSprite.gameObject, true);
            ISnatchTreasure st = GameApp.Inst.ModuleMgr.GetModule<ISnatchTreasure>();
            TreasureItem item = st.GetTreasureItem(v.mResourceId);
        }
        NGUITools.SetActive(mashSprite.gameObject, false);
        // Runs once, and only when a head handler is already set; if none is set, a later SetData
        // call tries again. The border gets its own collider and drag component, so it can be
        // tapped without stopping list scrolling.
        if (!inited && onClickShopItemHeadHandler != null) {
            inited = true;
            GameObject tempBorder = borderSprite.gameObject;
            NGUITools.AddWidgetCollider(tempBorder);
            tempBorder.AddComponent<UIDragScrollView>();
            UIEventListener.Get(tempBorder).onClick = (rego) => {
                onClickShopItemHeadHandler(mPropShopItemVO);
            };
        }
        // Faction and Awake shops never show the hot-sale mark, even when the item is flagged hot
        // sale.
        NGUITools.SetActive(hotSaleSprite.gameObject, mPropShopItemVO.mIsHotSale && mPropShopItemVO.mShopType != ShopType.ST_Faction && mPropShopItemVO.mShopType != ShopType.ST_Awake);
        ShowNewSign(false);
        SupportClick();
        SupportScroll();
        NGUITools.SetActive(selloutSpr.gameObject, isSellOut());
        // The bought mark is shown only when the item is not sold out, so the two marks never
        // appear together.
        if (isSellOut()) {
            NGUITools.SetActive(buyedSpr.gameObject, false);
        }
        else {
            NGUITools.SetActive(buyedSpr.gameObject, isBuyedFactionSpecialItem());
        }
        bool gray = isSellOut() || isBuyedFactionSpecialItem();
        grayItem(gray);
        // With a balance callback, the price turns to the second colour when the balance is below
        // one unit's price. For example, a balance of 50 against a price of 80 gives ff0000.
        if (onGetRealResNumHandler != null) {
            resItem.SetData(propShopItemVO.mOnePrice, propShopItemVO.payType, onGetRealResNumHandler(propShopItemVO.payType), !gray);
            bool enough = onGetRealResNumHandler(propShopItemVO.payType) >= propShopItemVO.mOnePrice;
            resDesc.text = string.Format(LanguageMgr.languageData.shop_contribute + "<font name='Arial' size='20' color='#{1}'>{0}</font>",
                propShopItemVO.mOnePrice, enough ? "e8d3a5" : "ff0000");
        }
        else {
            // Without a balance callback, -1 is passed as the balance and the contribution price
            // always uses the normal colour.
            resItem.SetData(propShopItemVO.mOnePrice, propShopItemVO.payType, -1, !gray);
            resDesc.text = string.Format(LanguageMgr.languageData.shop_contribute + "<font name='Arial' size='20' color='#e8d3a5'>{0}</font>",
                propShopItemVO.mOnePrice);
        }

    }
    void SetStarItem(int starNum) {
        cardStars.SetData(starNum, 0, true, 17, false, false);
    }
    /// <summary>
    /// Only in the Faction shop, a hot-sale item with a positive mTotalCount counts as already
    /// bought and is greyed out.
    /// </summary>
    private bool isBuyedFactionSpecialItem() {
        return mShopType == ShopType.ST_Faction ? propShopItemVO.mIsHotSale && propShopItemVO.mTotalCount > 0 : false;
    }
    /// <summary>
    /// Outside the Faction shop, an mCanBuyCount of 0 means sold out. An mCanBuyCount of -1 also
    /// means sold out when mTotalCanBuyCount is 0 or less and mTotalCount is not -1. For example,
    /// -1, 0 and 5 is sold out, while -1, 0 and -1 is not. In the Faction shop, only mCanBuyCount
    /// == 0 counts.
    /// </summary>
    private bool isSellOut() {
        return mShopType == ShopType.ST_Faction ?
            (propShopItemVO.mIsHotSale ? propShopItemVO.mCanBuyCount == 0 : propShopItemVO.mCanBuyCount == 0)
            : (propShopItemVO.mCanBuyCount == 0 || ((propShopItemVO.mCanBuyCount == -1 && propShopItemVO.mTotalCanBuyCount <= 0) && propShopItemVO.mTotalCount != -1));
    }
    /// <summary>
    /// The verb placed into the limit texts: Arena items use one wording and all other shops the
    /// other.
    /// </summary>
    string buyTypeStr {
        get { return propShopItemVO.mShopType == ShopType.ST_Arena ? LanguageMgr.languageData.text_propBuy_6 : LanguageMgr.languageData.text_propBuy_3; }
    }
    /// <summary>
    /// Shows today's remaining count, with 0 in red, and hides it when mCanBuyCount is below 0. For
    /// non-hot-sale items, a level requirement above the player's level replaces that text and
    /// forces the label visible.
    /// </summary>
    private void SetDescTextForFaction() {
        descLabel2.text = string.Empty;
        if (propShopItemVO.mIsHotSale) {
            descLabel.text = string.Format(LanguageMgr.languageData.shop_todayRemain, propShopItemVO.mCanBuyCount != 0 ? propShopItemVO.mCanBuyCount.ToString() : "[ff0000]" + 0 + "[-]");
            NGUITools.SetActive(descLabel.gameObject, propShopItemVO.mCanBuyCount > -1);
            return;
        }
        descLabel.text = string.Format(LanguageMgr.languageData.shop_todayRemain, propShopItemVO.mCanBuyCount != 0 ? propShopItemVO.mCanBuyCount.ToString() : "[ff0000]" + 0 + "[-]");
        NGUITools.SetActive(descLabel.gameObject, propShopItemVO.mCanBuyCount > -1);
        if (propShopItemVO.maxOpenLevel > onGetUserLevelHandler()) {
            descLabel.text = string.Format("[ff0000]" + LanguageMgr.languageData.shop_canChange + "[-]", propShopItemVO.maxOpenLevel);
            NGUITools.SetActive(descLabel.gameObject, true);
        }
    }
    private void SetDescText() {
        descLabel2.text = string.Empty;
        // Starts visible when either a daily count or a total count exists (not -1); the branches
        // below may override this.
        NGUITools.SetActive(descLabel.gameObject, (propShopItemVO.mCanBuyCount != -1 || propShopItemVO.mTotalCount != -1));
        // A level lock takes priority over every count message. An maxOpenLevel of -1 skips this
        // check without calling the level delegate.
        if (propShopItemVO.maxOpenLevel != -1 && propShopItemVO.maxOpenLevel > onGetUserLevelHandler()) {
            NGUITools.SetActive(descLabel.gameObject, true);
            if (mShopType == ShopType.ST_Arena) {
                descLabel.text = string.Format("[FF0000]" + LanguageMgr.languageData.shop_LevelLimit2 + "[-]", propShopItemVO.maxOpenLevel);
            }
            else {
                descLabel.text = string.Format("[FF0000]" + LanguageMgr.languageData.shop_LevelLimit + "[-]", propShopItemVO.maxOpenLevel);
            }
            return;
        }
        // No daily count: show only the total remaining, and only while it is above 0.
        if (propShopItemVO.mCanBuyCount == -1) {
            if (propShopItemVO.mTotalCount != -1) {
                descLabel.text = string.Format(LanguageMgr.languageData.shop_sellMax, buyTypeStr, propShopItemVO.mTotalCanBuyCount);
            }
            NGUITools.SetActive(descLabel.gameObject, propShopItemVO.mTotalCanBuyCount > 0);
        }
        else {
            // With both counts, for example a daily count of 3 and a total remaining of 7, the
            // first label shows 3 and the second shows 7. Both labels are hidden once the daily
            // count drops to 0 or below.
            if (propShopItemVO.mTotalCount != -1) {

                descLabel.text = string.Format(LanguageMgr.languageData.shop_todaySellMax, buyTypeStr, propShopItemVO.mCanBuyCount <= 0 ? "[FF0000]" + propShopItemVO.mCanBuyCount + "[-]" : propShopItemVO.mCanBuyCount.ToString());

                descLabel2.text = string.Format(LanguageMgr.languageData.shop_MaxTips, propShopItemVO.mTotalCanBuyCount);
            }
            else {
                descLabel.text = string.Format(LanguageMgr.languageData.shop_todaySellMax, buyTypeStr, propShopItemVO.mCanBuyCount);
            }
            NGUITools.SetActive(descLabel.gameObject, propShopItemVO.mCanBuyCount > 0);
            NGUITools.SetActive(descLabel2.gameObject, propShopItemVO.mCanBuyCount > 0);
        }

    }
    /// <summary>
    /// Greying also sets the inherited state to disable. The sold-out sprite is then set back to
    /// white, so it stays readable on top of the greyed widgets.
    /// </summary>
    private void grayItem(bool gray) {
        if (gray) {
            paitAlls.GrayAllWidgets();
            state = State.disable;
            selloutSpr.color = Color.white;
        }
        else {
            paitAlls.ResetAllWidget();
            state = State.normal;
        }
    }
    /// <summary>
    /// True spawns an effect from the pool and pins its render order to the head texture. False
    /// hides the pool object, but only if an effect was spawned earlier. SetData always passes
    /// false.
    /// </summary>
    private void ShowNewSign(bool isNew) {
        if (isNew) {
            if (null != newEffect) {
                Transform tempEffect = newEffect.SetSpawnCount<Transform>();
                NGUITools.AddMissingComponent<UIEffectProcesser>(tempEffect.gameObject);
                mNewRenderQueue = NGUITools.AddMissingComponent<UIRenderQueue>(tempEffect.gameObject);
                mNewRenderQueue.padWidget = cardHeadTexture.headTexture;
            }
        }
        else if (null != mNewRenderQueue) {
            NGUITools.SetActive(newEffect.gameObject, false);
        }
    }

    /// <summary>
    /// Adds a collider to the whole item only when the inherited isColliderItem flag is set.
    /// </summary>
    private void SupportClick() {
        if (isColliderItem) {
            NGUITools.AddWidgetCollider(gameObject);
        }

    }
    private void SupportScroll() {
        // Adds the drag component only once per object, even across repeated SetData calls, and
        // only when the item sits in a scroll view.
        if (inScrollView && null == mDragScrollView) {
            SupportClick();
            mDragScrollView = gameObject.AddComponent<UIDragScrollView>();
        }
    }

    /// <summary>
    /// The select sprite follows the selection state passed to the base class.
    /// </summary>
    protected override void OnSelecedHandler(bool select) {
        base.OnSelecedHandler(select);
        NGUITools.SetActive(selectSpr, select);
    }

    /// <summary>
    /// Reports the item stored by the last SetData call to the owner, if a handler is assigned.
    /// </summary>
    protected override void OnClick() {
        base.OnClick();
        if (onClickShopItemHandler != null) {
            onClickShopItemHandler(propShopItemVO);
        }
    }

    public delegate void OnClickShopItemHandler(PropShopItemVO o);
    public delegate void OnClickShopItemHeadHandler(PropShopItemVO propShopItemVO);
    /// <summary>
    /// Returns the player's current amount of the given currency. SetData compares it with the
    /// one-unit price.
    /// </summary>
    public delegate int OnGetRealResNum(CurrencyType resType);
    public delegate int OnGetUserLevelHandler();
}
