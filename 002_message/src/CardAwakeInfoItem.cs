/*
 * Shows one page of the general card awakening screen, for the card passed as the first element to
 * SetGameItemData. SetData fills the head item, six equipment slots, power, name with its sign
 * sprite and stars, awakening level, battle marker, position, skill info and awakening materials.
 * Clicks go out through delegates that the container assigns: the awake button sends the card with
 * the material ids worked out in SetAwakeStuffData, and a slot click sends the card, equip, slot
 * type and lock flag. SetAwakeStuffData caches the material list and the silver cost, and
 * OnSetEquipRefresh and ResetAwakeCoin reuse them. Every slot and material child gets a
 * UIGestureDirection so a swipe on it can turn the page.
 */
using UnityEngine;
using Logic;

public class CardAwakeInfoItem : UIDynamicScrollItem
{
    /// <summary>
    /// item_Id and sameGenerals_Id are the values produced by AwakeStuffItemVO.CreateAwakeStuffList
    /// in SetAwakeStuffData.
    /// </summary>
    public delegate void OnCardAwakeHandler(GeneralsCard card, int item_Id, System.Collections.Generic.List<int> sameGenerals_Id);

    /// <summary>
    /// posType is the slot index cast to AwakeEquipType, and isLock is true while the card's
    /// advanced awakening level is below 1.
    /// </summary>
    public delegate void OnPrepareForPutOnEquipHandler(GeneralsCard card, AwakeEquip equip,
        AwakeEquipType posType, bool isLock);

    /// <summary>
    /// ResetAwakeCoin calls this without a null check, so it must be assigned before a card with an
    /// awakening config is set.
    /// </summary>
    public delegate UserInfo GetUserInfo();

    /// <summary>
    /// 武将卡牌觉醒物品刷新预制体
    /// </summary>
    private System.Collections.Generic.List<AwakeEquipBlockItem> awakeEquipBlockItems =
        new System.Collections.Generic.List<AwakeEquipBlockItem>();

    public GameObject bigGeneralCardItem_Prefab;
    public GameObject bigGeneralCardItemContainer;
    /// <summary>
    /// Created once, on the first SetData, under bigGeneralCardItemContainer, and reused for every
    /// later card.
    /// </summary>
    private GeneralCardHeadItem mGeneralCardHeadItem;

    public UISprite isInBattle;
    public UISprite posSpr;
    public UILabel powerLabel;
    public UIRichText itemNameLabel;
    public UIRichText awakeLevelLabel;

    public CardStarsItem cardStarItem;

    public GameAnimationShowAttr equipAniShowAttr;
    public AwakeSkillInfosItem awakeSkillInfosItem;

    public UIGridPlusComp equipGridPlus;
    public UIPrefabPool equipBlockItemsPrefabPool;

    /// <summary>
    /// Filled on the first RegistComponentDelegate, including inactive children, and not refreshed
    /// afterwards.
    /// </summary>
    private UIGestureDirection[] gesDirections;
    public UIScrollView scrollView;

    /// <summary>
    /// Makes RegistComponentDelegate run once per item, even though SetGameItemData runs again each
    /// time the item is reused for another card.
    /// </summary>
    private bool init;
    private GeneralsCard mGeneralsCard;
    public UIGestureDirection.ShowDirection onShowDirectionHandler;
    public UIButton cardAwakeBtn;
    public UILabel awakeNeedCoin;

    public UIGridPlusComp stuffGridPlus;
    public UIPrefabPool stuffItemsPrefabPool;
    public GameObject awakeContainer;
    public GameObject awakeFullSpr;

    public OnCardAwakeHandler onCardAwakeHandler;
    public OnPrepareForPutOnEquipHandler onPrepareForPutOnEquipHandler;

    /// <summary>
    /// 觉醒石物品刷新预制体
    /// </summary>
    private System.Collections.Generic.List<AwakeStuffItem> stuffItems = new System.Collections.Generic.List<AwakeStuffItem>();

    public GetUserInfo getUserInfo;
    public AwakeStuffItem.OnClickItem onClickAwakeStuffItem;

    private int mStuffItem_Id;

    private System.Collections.Generic.List<int> mStuffSameGenerals_Id =
        new System.Collections.Generic.List<int>();

    private int mNeedSilver;
    /// <summary>
    /// Stays null until SetAwakeStuffData gets past its fully-awakened check. OnSetEquipRefresh
    /// tests it before it re-evaluates the button.
    /// </summary>
    private System.Collections.Generic.List<AwakeStuffItemVO> mVos;

    /// <summary>
    ///     设置数据，完成初始化
    /// </summary>
    /// <param name="itemArr"></param>
    public override void SetGameItemData(System.Collections.ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        // An empty array leaves the current card and UI untouched. Otherwise only element 0 is
        // read.
        if (itemArr.Count == 0)
        {
            return;
        }
        mGeneralsCard = itemArr[0] as GeneralsCard;
        // SetData runs first so that its slot and material children already carry
        // UIGestureDirection components when the first RegistComponentDelegate collects them.
        SetData();
        RegistComponentDelegate();
    }

    private void SetData()
    {
        if (null == mGeneralCardHeadItem)
        {
            var go = NGUITools.AddChild(bigGeneralCardItemContainer, bigGeneralCardItem_Prefab);
            mGeneralCardHeadItem = go.GetComponent<GeneralCardHeadItem>();
        }
        mGeneralCardHeadItem.SetData(mGeneralsCard, true, true);

        //更新装备
        SetEquipData();

        //更新属性
        powerLabel.text = UIUtil.GetBitmapNumberWithPrefix(mGeneralsCard.GetPower(), "y");
        //更新名字——星星
        SetCardNameStars();
        //更新觉醒等级
        awakeLevelLabel.text = string.Format(LanguageMgr.languageData.cardAwake_level,
          mGeneralsCard.mAwakeInfo.mAwakeAdvancedLevel,
          mGeneralsCard.mAwakeInfo.mAwakeLevel);
        //是否上阵 
        NGUITools.SetActive(isInBattle.gameObject, mGeneralsCard.mGridIndex > 0 || mGeneralsCard.mPartnerIndex >= 0);
        isInBattle.spriteName = mGeneralsCard.mGridIndex > 0
            ? "chuzhan_icon"
            : (mGeneralsCard.mPartnerIndex >= 0 ? "xiaohuoban" : string.Empty);
        //位置
        posSpr.spriteName = CardUtil.GetCardPosString(mGeneralsCard.mPos, true);

        //觉醒属性
        SetSkillInfoData();

        //觉醒材料
        SetAwakeStuffData();
    }

    /// <summary>
    /// The name is prefixed with an inline image tag when the quality and advanced level yield a
    /// sign sprite. The text is set before it is measured, because the stars are placed after its
    /// rendered width.
    /// </summary>
    private void SetCardNameStars()
    {
        var level = mGeneralsCard.mAwakeInfo.mAwakeAdvancedLevel;
        string spriteName = CardUtil.GetWakeLevelSignSprName(mGeneralsCard.mQua, level);
        if (string.IsNullOrEmpty(spriteName))
        {
            itemNameLabel.text = mGeneralsCard.mName;
        }
        else
        {
            itemNameLabel.text = string.Format("<img name='{0}'></img>", spriteName) +
                                 mGeneralsCard.mName;
        }

        itemNameLabel.fontColor =
            CardUtil.GetGeneralCardTextColor(mGeneralsCard.mQua);
        // Puts the stars 10 units past the end of the text. For example, a label at x 100 with
        // text 80 wide puts them at x 190, keeping their own y.
        cardStarItem.transform.localPosition = new Vector3(
            itemNameLabel.transform.localPosition.x + itemNameLabel.GetTextWidth() + 10,
            cardStarItem.transform.localPosition.y);
        cardStarItem.SetData(mGeneralsCard.mStar, level);
    }

    private void SetSkillInfoData()
    {
        awakeSkillInfosItem.SetData(mGeneralsCard, true);
    }

    /// <summary>
    ///     为当前卡片添加Components
    /// </summary>
    private void RegistComponentDelegate()
    {
        if (!init)
        {
            // The lambda reads the fields when it is clicked, so the single registration always
            // sends the card and material ids currently shown.
            EventDelegate.Set(cardAwakeBtn.onClick, () =>
            {
                if (onCardAwakeHandler != null)
                {
                    onCardAwakeHandler(mGeneralsCard, mStuffItem_Id, mStuffSameGenerals_Id);
                }
            });

            if (gesDirections == null)
            {
                gesDirections = GetComponentsInChildren<UIGestureDirection>(true);
            }
            for (int i = 0, imax = gesDirections.Length; i < imax; ++i)
            {
                gesDirections[i].showDirectionHandler = onShowDirectionHandler;
            }
            init = true;
        }
    }

    /// <summary>
    /// Refreshes only the parts that change when equipment changes: the attribute animation, the
    /// slots, the skills, the power and the button state. Name, level and materials stay as they
    /// are. It does nothing until a card has been set.
    /// </summary>
    public void OnSetEquipRefresh(System.Collections.Generic.List<AttrShowAddValue> attrs)
    {
        if (mGeneralsCard == null)
        {
            return;
        }
        equipAniShowAttr.Reset();
        equipAniShowAttr.AddAttrShow(attrs);
        SetEquipData();

        awakeSkillInfosItem.SetData(mGeneralsCard, false);

        powerLabel.text = UIUtil.GetBitmapNumberWithPrefix(mGeneralsCard.GetPower(), "y");

        // Wearing equipment can activate slots, which changes the equipment half of CanAwake, so
        // the button is re-evaluated against the cached materials and cost.
        if (mVos != null)
        {
            cardAwakeBtn.isEnabled = CanAwake(mVos, mNeedSilver);
        }
    }

    /// <summary>
    ///     设置装备数据
    /// </summary>
    private void SetEquipData()
    {
        // Resizes the pooled slot list to exactly six. Slot i becomes AwakeEquipType i, so the
        // slot order follows the enum order.
        equipBlockItemsPrefabPool.SetSpawnCount(6, ref awakeEquipBlockItems);
        bool isLock = isLockEquipPos();
        for (var i = 0; i < 6; i++)
        {
            var element = awakeEquipBlockItems[i];
            // Reassigned on every refresh. The lambda reads mGeneralsCard when clicked, so it
            // reports the card shown at that moment.
            element.onClickEquipBlockItemHandler = (equip, posType, pref) =>
            {
                if (onPrepareForPutOnEquipHandler != null)
                {
                    onPrepareForPutOnEquipHandler(mGeneralsCard, equip, posType, pref);
                }
            };
            element.isLock = isLock;
            element.posType = (AwakeEquipType)i;
            // A slot whose position is not active gets a null equip.
            AwakeEquip awakeEquip = null;
            if (mGeneralsCard.mAwakeInfo.IsEquipPosActivity(element.posType))
            {
                awakeEquip = mGeneralsCard.mAwakeInfo.GetPosEquip(element.posType);
            }
            element.SetData(awakeEquip, mGeneralsCard);
            equipGridPlus.repositionNow = true;
            SupportToSwipe(element.gameObject);
        }
    }

    private bool isLockEquipPos()
    {
        // Slots stay locked until the first advanced awakening; for example, level 0 gives true
        // and level 1 gives false.
        return mGeneralsCard.mAwakeInfo.mAwakeAdvancedLevel < 1;
    }

    /// <summary>
    /// Public so that a change in money can recolor the cost without a full rebuild. It compares
    /// against the mNeedSilver cached by the last SetAwakeStuffData; for example, money 500 against
    /// a cost of 800 turns the text red.
    /// </summary>
    public void ResetAwakeCoin()
    {
        if (getUserInfo().mMoney >= mNeedSilver)
        {
            awakeNeedCoin.color = new Color(0.84705883f, 0.79607844f, 0.48235294f);
        }
        else
        {
            awakeNeedCoin.color = Color.red;
        }
    }

    /// <summary>
    ///     设置觉醒材料数据
    /// </summary>
    private void SetAwakeStuffData()
    {
        // Shows the full-awakening sprite instead of the materials when there is no config, or
        // when the advanced level has reached the star count and the level is 10. For example, 5
        // stars with advanced 5 and level 10 hides the materials, while level 9 still shows them.
        if (mGeneralsCard.mAwakeInfo.mAwakeConf == null ||
            (mGeneralsCard.mAwakeInfo.mAwakeAdvancedLevel >= mGeneralsCard.mStar &&
             mGeneralsCard.mAwakeInfo.mAwakeLevel == 10))
        {
            NGUITools.SetActive(awakeContainer, false);
            NGUITools.SetActive(awakeFullSpr, true);
            return;
        }
        NGUITools.SetActive(awakeContainer, true);
        NGUITools.SetActive(awakeFullSpr, false);

        // Besides the material entries, this writes the item id and the same-general id list into
        // the fields that the awake button later forwards.
        mVos = AwakeStuffItemVO.CreateAwakeStuffList(mGeneralsCard,
            mGeneralsCard.mAwakeInfo.mAwakeConf,
            out mStuffItem_Id, out mStuffSameGenerals_Id);

        mNeedSilver = mGeneralsCard.mAwakeInfo.mAwakeConf.mConsumeSilverCount;
        awakeNeedCoin.text = mNeedSilver.ToString();
        ResetAwakeCoin();

        // Resizes the pooled material items to match the entry count, so an empty list leaves
        // none.
        stuffItemsPrefabPool.SetSpawnCount(mVos.Count, ref stuffItems);
        for (int i = 0; i < mVos.Count; i++)
        {
            var element = stuffItems[i];
            element.onClickItemHander = onClickAwakeStuffItem;
            element.SetData(mVos[i]);
            stuffGridPlus.repositionNow = true;
            SupportToSwipe(element.gameObject);
        }
        cardAwakeBtn.isEnabled = CanAwake(mVos, mNeedSilver);
    }

    /// <summary>
    /// Awakening needs all six equipment slots active and every material entry marked enough. At
    /// advanced level 0 the slots are ignored. For example, advanced 1 with five active slots
    /// returns false, and an empty material list counts as enough.
    /// </summary>
    private bool CanAwake(System.Collections.Generic.List<AwakeStuffItemVO> vos, int needSilver)
    {
        bool equipEnough = mGeneralsCard.mAwakeInfo.IsEquipPosActivity(AwakeEquipType.AET_Knife) &&
                           mGeneralsCard.mAwakeInfo.IsEquipPosActivity(
                               AwakeEquipType.AET_Aword) &&
                           mGeneralsCard.mAwakeInfo.IsEquipPosActivity(
                               AwakeEquipType.AET_Helmet) &&
                           mGeneralsCard.mAwakeInfo.IsEquipPosActivity(AwakeEquipType.AET_Armor) &&
                           mGeneralsCard.mAwakeInfo.IsEquipPosActivity(
                               AwakeEquipType.AET_Necklace) &&
                           mGeneralsCard.mAwakeInfo.IsEquipPosActivity(
                               AwakeEquipType.AET_Bracelet);
        if (mGeneralsCard.mAwakeInfo.mAwakeAdvancedLevel == 0)
        {
            equipEnough = true;
        }
        bool stuffEnough = true;
        for (int i = 0; i < vos.Count; i++)
        {
            if (!vos[i].mIsEnough)
            {
                stuffEnough = false;
                break;
            }
        }
        return equipEnough && stuffEnough;
    }

    /// <summary>
    /// Reuses an existing UIGestureDirection on a pooled object, so repeated refreshes only
    /// reassign its handler.
    /// </summary>
    private void SupportToSwipe(GameObject go)
    {
        var dir = AddNeedComponent<UIGestureDirection>(go);
        dir.showDirectionHandler = onShowDirectionHandler;
    }

    /// <summary>
    /// Returns the component already on go, and adds one only when none is found.
    /// </summary>
    private T AddNeedComponent<T>(GameObject go) where T : Component
    {
        var comp = go.GetComponent<T>();
        if (null == comp)
        {
            comp = go.AddComponent<T>();
        }
        return comp;
    }
}
