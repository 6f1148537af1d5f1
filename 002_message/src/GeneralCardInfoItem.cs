/*
 * Fills one scrolling detail page for a single general card: the header, power, quality, battle
 * badge, name and stars, the equipment, magic-weapon and fight-spirit slots, and three tabbed
 * panels. SetGameItemData stores the card, SetData rebuilds the view from it, and
 * RegistComponentDelegate wires the buttons once, each button forwarding the current card to a
 * handler field the owner assigns. Tab switches slide the shown panel out to hidePos and the new
 * one in, with curIsTween blocking other switches meanwhile. Slot items come from prefab pools and
 * share the same click and swipe handlers, and OnSetEquipRefresh and OnSetFightSpiritRefresh
 * redraw parts of the page after changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class GeneralCardInfoItem : UIDynamicScrollItem
{
    public GameObject bigGeneralCardItem_Prefab;
    public GameObject bigGeneralCardItemContainer;
    /// <summary>
    /// Created from bigGeneralCardItem_Prefab under bigGeneralCardItemContainer on the first
    /// SetData, then reused for every later card.
    /// </summary>
    private GeneralCardHeadItem mGeneralCardHeadItem;

    public UIRichText itemNameLabel;
    public UILabel powerLabel;
    public UILabel quaLabel;
    public UISprite isInBattle;

    public UISprite posSpr;
    public CardStarsItem cardStar;
    public GameAnimationShowAttr equipAniShowAttr;
    public GameAnimationShowAttr fightSpiritAniShowAttr;

    public GeneralSkillInfosItem generalSkillInfosItem;

    public UIGridPlusComp petAndAwakeBtnGrid;
	public UIButton cardAwakeBtn;
	/// <summary>
	/// Same delegate type serves the awake, pet-equip and pet-change-equip buttons; each is handed
	/// the card currently shown.
	/// </summary>
	public delegate void OnCardAwakeHandler(GeneralsCard card);
	public OnCardAwakeHandler onCardAwakeHandler;
	public UIButton petEquipBtn;
	public OnCardAwakeHandler onPetChangeEquipHandler;
	public UIButton petEmptyEquipBtn;
	public OnCardAwakeHandler onPetEquipHandler;
	/// <summary>
	/// Invoked on every SetData without a null check, so it must be assigned before data arrives;
	/// returning false hides both pet buttons.
	/// </summary>
	public delegate bool OnGetPetEquipSwitch();
	public OnGetPetEquipSwitch onGetPetEquipSwitch;

    /// <summary>
    /// Pooled slot lists; the pools resize them with SetSpawnCount, and the items are reconfigured
    /// on every refresh.
    /// </summary>
    private List<GeneralEquipBlockItem> generalEquipBlockItems = new List<GeneralEquipBlockItem>();
    private List<GeneralFightSpiritBlockItem> fightSpiritItems = new List<GeneralFightSpiritBlockItem>();
    private List<GeneralEquipBlockItem> magicWeaponBlockItems = new List<GeneralEquipBlockItem>();

    public CardModelContainer cModel;
    public UITexture modelTexture;

    public UIGridPlusComp equipGridPlus;
    public UIPrefabPool equipBlockItemsPrefabPool;
    
    public Transform fightSpiritItemContainer;
    public UIPrefabPool fightSpiritItemsPrefabPool;
    
    public UIPrefabPool magicWeaponPrefabPool;
    public UIGridPlusComp mwGrid;

    public UIButton reforeBt;
    public UIButton advenceBt;
    public UIGridPlusComp btsGrid;

    public UISelectOneComp selectBtMenus;
    /// <summary>
    /// One panel per tab; the same index picks the data that SetIndexItemsData fills in (0 skills,
    /// 1 model, 2 fight spirit).
    /// </summary>
    public GameObject[] tweenGos;
    /// <summary>
    /// Offset where a hidden panel rests and slides from or to; tweenDuring is the time of each
    /// half of a switch, so a full animated switch takes twice that.
    /// </summary>
    public Vector3 hidePos = new Vector3(360, 0f);
    public float tweenDuring = 0.2f;

    public delegate void OnAdvenceHandler(GeneralsCard card);
    public OnAdvenceHandler onAdvenceHandler;

	public delegate void ChangeSelectHandler(int selectIndex);
	public ChangeSelectHandler onChangeSelectHandler;
	
	public delegate void OnPrepareForPutOnEquipHandler(GeneralsCard card , BaseEquip equip , GeneralsEquipPosType posType);
	public OnPrepareForPutOnEquipHandler onPrepareForPutOnEquipHandler;

	public delegate void OnReforceHandler(GeneralsCard card);
	public OnReforceHandler onReforceHandler;
    
	public delegate void OnGetAllEquipHandler();
	public OnGetAllEquipHandler onGetAllEquipHander;

	public delegate void OnGetAllFightSpiritHandler();
	public OnGetAllFightSpiritHandler onGetAllFightSpiritHandler;
	
	public UIButton getEquipBt;
	public UIButton getFightSpiritBt;

    public GeneralSkillInfosItem.OnGetBuffInfoHandler onGetBuffInfoHandler;

    public GeneralFightSpiritBlockItem.OnGetBlockStateDataHandler onGetFightSpiritBlockStateDataHandler;
    public GeneralEquipBlockItem.OnGetBlockStateDataHandler onGetBlockStateDataHandler;
    public UIGestureDirection.ShowDirection onShowDirectionHandler;
    public GeneralEquipBlockItem.OnGetHaveMoreBestEquipHandler onGetHaveMoreBestEquipHandler;
    /// <summary>
    /// Collected from the children when delegates are registered; slot items spawned later get
    /// their gesture handler through SupportToSwipe instead.
    /// </summary>
    private UIGestureDirection[] gesDirections;
    public UIScrollView scrollView;
    /// <summary>
    /// Lets RegistComponentDelegate set the button delegates only once per instance.
    /// </summary>
    bool init = false;

    /// <summary>
    /// Stores the tab that SetData reapplies, so a reused item reopens the last chosen tab.
    /// </summary>
    private int mMenuSelectIndex = 0;
    public int menuSelectIndex
    {
        set
        {
            mMenuSelectIndex = value;
        }
    }

    private GeneralsCard mGeneralsCard;

    /// <summary>
    /// Tab whose panel is currently shown; -1 until SelectMenuHandler first runs.
    /// </summary>
    private int mCurShowTweenIndex = -1;

    /// <summary>
    /// Only the first entry of itemArr is read, as a GeneralsCard; an empty list leaves the
    /// previous card and view in place. Data is set before delegates are registered, and since the
    /// click lambdas read mGeneralsCard when invoked, they follow whichever card was set last.
    /// </summary>
    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        if (itemArr.Count == 0)
            return;

        mGeneralsCard = itemArr[0] as GeneralsCard;
        SetData();
        RegistComponentDelegate();
    }

    private void SetData()
    {
        if (null == mGeneralCardHeadItem)
        {
            GameObject go = NGUITools.AddChild(bigGeneralCardItemContainer, bigGeneralCardItem_Prefab);
            mGeneralCardHeadItem = go.GetComponent<GeneralCardHeadItem>();
        }
        mGeneralCardHeadItem.SetData(mGeneralsCard);
        
        SetEquipData();
        // Power is written as bitmap-number text with the "y" prefix; both refresh methods repeat
        // this after changes.
        powerLabel.text = UIUtil.GetBitmapNumberWithPrefix(mGeneralsCard.GetPower(), "y");
        quaLabel.text = mGeneralsCard.mQua.ToString();
        // Badge shows when the grid index is above 0 or the partner index is 0 or more, and the
        // grid index wins: grid 2 with partner 1 uses "chuzhan_icon", grid 0 with partner 1 uses
        // "xiaohuoban".
        NGUITools.SetActive(isInBattle.gameObject, (mGeneralsCard.mGridIndex > 0 || mGeneralsCard.mPartnerIndex >= 0));
        isInBattle.spriteName = mGeneralsCard.mGridIndex > 0 ? "chuzhan_icon" : (mGeneralsCard.mPartnerIndex >= 0 ? "xiaohuoban" : string.Empty);
        
        posSpr.spriteName = CardUtil.GetCardPosString(mGeneralsCard.mPos, true);
        SetCardNameStars();
        
        // Refine button is hidden for mid-position cards, and the awake button for the main card.
        NGUITools.SetActive(reforeBt.gameObject, !(mGeneralsCard.mPos == GeneralPositionType.GPT_Mid));
		NGUITools.SetActive(cardAwakeBtn.gameObject, !mGeneralsCard.mMainCard);
		// One of the two pet buttons shows, the empty one when mPetId is 0 or less and the other
		// when it is positive, unless the switch below hides both.
		NGUITools.SetActive(petEmptyEquipBtn.gameObject, mGeneralsCard.mPetId <= 0);
		NGUITools.SetActive(petEquipBtn.gameObject, mGeneralsCard.mPetId > 0);
		if(!onGetPetEquipSwitch())
		{
			NGUITools.SetActive(petEmptyEquipBtn.gameObject, false);
			NGUITools.SetActive(petEquipBtn.gameObject, false);
		}
		// Grids reposition on their next update so hidden buttons leave no gaps.
		petAndAwakeBtnGrid.repositionNow = true;
        btsGrid.repositionNow = true;
		// Reapplies the stored tab without animation, which also fills that tab's panel for the
		// new card.
		SelectMenuHandler(mMenuSelectIndex);
    }
    
    /// <summary>
    /// Prefixes the name with an inline image tag when quality and awake level yield a sign sprite,
    /// colours it by quality, then places the stars 10 units right of where the text ends; e.g.
    /// label x -100 and text width 80 put the stars at x -10, keeping their y.
    /// </summary>
    private void SetCardNameStars()
    {
        int wakeLevel = mGeneralsCard.mAwakeInfo.mAwakeAdvancedLevel;
        string wakeLevelStr = CardUtil.GetWakeLevelSignSprName(mGeneralsCard.mQua, wakeLevel);
        if (string.IsNullOrEmpty(wakeLevelStr))
        {
            itemNameLabel.text = mGeneralsCard.mName;
        }
        else
        {
            itemNameLabel.text = string.Format("<img name='{0}'></img>", wakeLevelStr) + mGeneralsCard.mName;
        }
        itemNameLabel.fontColor = CardUtil.GetGeneralCardTextColor(mGeneralsCard.mQua);
        
        cardStar.transform.localPosition = new Vector3(itemNameLabel.transform.localPosition.x + itemNameLabel.GetTextWidth() + 10f, cardStar.transform.localPosition.y);
        cardStar.SetData(mGeneralsCard.mStar, wakeLevel, true, 17, true);
    }
    
    private void SetSkillInfoData()
    {
        // Handler is copied on every call, so a replaced onGetBuffInfoHandler takes effect at the
        // next fill.
        this.generalSkillInfosItem.onGetBuffInfoHandler = this.onGetBuffInfoHandler;
        this.generalSkillInfosItem.SetData(mGeneralsCard);
    }
    
    /// <summary>
    /// Fills only the given tab's panel; equipment slots are filled by SetEquipData regardless of
    /// tab, and indices outside 0 to 2 do nothing.
    /// </summary>
    private void SetIndexItemsData(int index)
    {
        switch (index)
        {
            case 0:
                SetSkillInfoData();
                break;
            case 1:
                cModel.SetData(mGeneralsCard.mAppearanceData);
                break;
            case 2:
                SetFightSpiritData();
                break;
        }
    }
    
    void RegistComponentDelegate()
    {
        if (!init)
        {
            // Each lambda reads mGeneralsCard and its handler field at click time, so handlers may
            // be assigned or replaced after registration.
            EventDelegate.Set(reforeBt.onClick, () =>
               {
                if (null != onReforceHandler) {
                    onReforceHandler(mGeneralsCard);
                }});
			EventDelegate.Set(cardAwakeBtn.onClick,()=>
				{
					if(null != onCardAwakeHandler)
					{
						onCardAwakeHandler(mGeneralsCard);
					}
				});
			EventDelegate.Set(petEmptyEquipBtn.onClick,()=>
				{
					if(null != onPetEquipHandler)
					{
						onPetEquipHandler(mGeneralsCard);
					}
				});
			EventDelegate.Set(petEquipBtn.onClick,()=>
				{
					if(null != onPetChangeEquipHandler)
					{
						onPetChangeEquipHandler(mGeneralsCard);
					}
				});
            EventDelegate.Set(advenceBt.onClick, () =>
               {
                if (null != onAdvenceHandler)
                {
                    onAdvenceHandler(mGeneralsCard);
                }
            });

            EventDelegate.Set(getEquipBt.onClick, () =>
                              {
                if (null != onGetAllEquipHander)
                {
                    onGetAllEquipHander();
                }
            });

            EventDelegate.Set(getFightSpiritBt.onClick, () =>
                              {
                if (null != onGetAllFightSpiritHandler)
                {
                    onGetAllFightSpiritHandler();
                }
            });

            // Clicking the model texture advances the model to its next click animation.
            UIEventListener.Get(this.modelTexture.gameObject).onClick = (go) =>
                                                                        {
                this.cModel.PlayNextClickAnimation();
            };

            // Inactive children are included, so gestures on hidden tab panels are covered too.
            if (null == gesDirections)
                gesDirections = GetComponentsInChildren<UIGestureDirection>(true);

            for (int index = 0, max = gesDirections.Length; index < max; index ++)
                gesDirections[index].showDirectionHandler = this.onShowDirectionHandler;

            init = true;
        }
    }

	/// <summary>
	/// Switches tabs without animation: the index goes to the menu and is read back from it as the
	/// shown index, the selected panel is activated at the origin, and every other panel is
	/// deactivated at hidePos.
	/// </summary>
	public void SelectMenuHandler(int selectIndex)
	{
        this.menuSelectIndex = selectIndex;
		this.selectBtMenus.selectIndex = selectIndex;
        this.mCurShowTweenIndex = this.selectBtMenus.selectIndex;
        if (null != mGeneralsCard)
        {
			SetIndexItemsData(mCurShowTweenIndex);
        }

		// Later menu selections go through the animated path in OnSelectItemHandler.
		this.selectBtMenus.onSeletItemTriggerHandler = OnSelectItemHandler;

		for (int i = 0, max = tweenGos.Length; i < max; i++) {
			if (selectBtMenus.selectIndex == i) {
                tweenGos[i].transform.localPosition = Vector3.zero;
			} else {
                tweenGos[i].transform.localPosition = this.hidePos;
			}

			NGUITools.SetActive(tweenGos[i], (selectBtMenus.selectIndex == i));
		}
	}

    /// <summary>
    /// True while a slide-out and slide-in sequence runs.
    /// </summary>
    private bool curIsTween = false;

	/// <summary>
	/// While a slide runs, the menu is forced back to the shown tab and the request is dropped;
	/// choosing the tab already shown does nothing.
	/// </summary>
	private void OnSelectItemHandler(int index) {
        if (curIsTween)
        {
            this.selectBtMenus.selectIndex = this.mCurShowTweenIndex;
            return;
        }

        if (this.mCurShowTweenIndex != -1 && this.mCurShowTweenIndex == index)
            return;

        // Shown panel slides to hidePos; when done it is deactivated, the target is activated at
        // hidePos, filled and slid to the origin. Only after that second slide does the shown
        // index change, the menu sync, onChangeSelectHandler fire and curIsTween clear.
        TweenPosition tp = TweenPosition.Begin(tweenGos[this.mCurShowTweenIndex], tweenDuring, this.hidePos);
        this.curIsTween = true;
        EventDelegate.Set(tp.onFinished , () => {
            NGUITools.SetActive(tweenGos[this.mCurShowTweenIndex], false);
            NGUITools.SetActive(tweenGos[index], true);
            tweenGos[index].transform.localPosition = this.hidePos;
            SetIndexItemsData(index);

            var tp1 = TweenPosition.Begin(tweenGos[index] , tweenDuring , Vector3.zero);
            EventDelegate.Set(tp1.onFinished , () => {
                this.mCurShowTweenIndex = index;
                this.selectBtMenus.selectIndex = index;
                if (null != onChangeSelectHandler)
                    onChangeSelectHandler(index);

                this.curIsTween = false;
            });
        });
	}

    /// <summary>
    /// Called after an equipment change with the attribute deltas to animate: the previous
    /// animation is reset before the new values are added, then slots, skills (second argument
    /// false) and power are redrawn. Does nothing before a card is set.
    /// </summary>
    public void OnSetEquipRefresh(List<AttrShowAddValue> attrs)
    {
        if (null == this.mGeneralsCard)
            return;

        this.equipAniShowAttr.Reset();
        this.equipAniShowAttr.AddAttrShow(attrs);
        SetEquipData();
        this.generalSkillInfosItem.SetData(mGeneralsCard, false);
        powerLabel.text = UIUtil.GetBitmapNumberWithPrefix(mGeneralsCard.GetPower(), "y");
    }

    /// <summary>
    /// Same sequence for fight-spirit changes, using the fight-spirit animation and slots.
    /// </summary>
    public void OnSetFightSpiritRefresh(List<AttrShowAddValue> attrs)
    {
        if (null == this.mGeneralsCard)
            return;

        this.fightSpiritAniShowAttr.Reset();
        this.fightSpiritAniShowAttr.AddAttrShow(attrs);
        SetFightSpiritData();
        this.generalSkillInfosItem.SetData(mGeneralsCard, false);
        powerLabel.text = UIUtil.GetBitmapNumberWithPrefix(mGeneralsCard.GetPower(), "y");
    }
    
    /// <summary>
    /// Builds the magic-weapon row, then six ordinary slots at positions 0 to 5. The main card
    /// always gets three magic-weapon slots; any other card gets one per filled position among 6 to
    /// 8, e.g. two filled positions give two slots, assigned positions 6 and 7 in order.
    /// </summary>
    private void SetEquipData()
    {
        int count = 0;
        if (this.mGeneralsCard.mMainCard)
        {
            count = 3;
        }
        else
        {
            for (int i = 6; i < 9; i++)
            {
                if (this.mGeneralsCard.GetEquip((GeneralsEquipPosType)i) != null)
                    ++ count;
            }
        }

        magicWeaponPrefabPool.SetSpawnCount(count, ref magicWeaponBlockItems);
        for (int index = 0; index < count; index ++)
        {
            GeneralEquipBlockItem fal = magicWeaponBlockItems[index];
            // Race display is switched on only when all three magic-weapon slots are present.
            fal.ShowRace = (count == 3);
            fal.onGetHaveMoreBestEquipHandler = onGetHaveMoreBestEquipHandler;
			// Every slot forwards clicks with the current card, the clicked equip and the slot
			// position.
			fal.onClickEquipBlockItemHandler = (BaseEquip equip , GeneralsEquipPosType posType) => {
				if(null != this.onPrepareForPutOnEquipHandler)
				{
					this.onPrepareForPutOnEquipHandler(this.mGeneralsCard , equip , posType);
				}
			};
			fal.posType = (GeneralsEquipPosType)(index + 6);
			fal.SetData(this.mGeneralsCard.GetEquip(fal.posType),this.mGeneralsCard.mMainCard);

            SupportToSwipe(fal.gameObject);

            mwGrid.Reposition();
            mwGrid.repositionNow = true;
        }

        equipBlockItemsPrefabPool.SetSpawnCount(6, ref generalEquipBlockItems);
        for (int index = 0; index < 6; index ++)
        {
            GeneralEquipBlockItem gal = generalEquipBlockItems[index];
			gal.onGetHaveMoreBestEquipHandler = onGetHaveMoreBestEquipHandler;
            gal.onClickEquipBlockItemHandler = (BaseEquip equip , GeneralsEquipPosType posType) => {
				if(null != this.onPrepareForPutOnEquipHandler)
				{
					this.onPrepareForPutOnEquipHandler(this.mGeneralsCard , equip , posType);
				}
			};
			gal.posType = (GeneralsEquipPosType)index;
            gal.SetData(this.mGeneralsCard.GetEquip(gal.posType) , this.mGeneralsCard.mMainCard);
            equipGridPlus.repositionNow = true;

            SupportToSwipe(gal.gameObject);
        }
    }
    
    /// <summary>
    /// Spawns eight slots for GEPT_FightSpirit1 to GEPT_FightSpirit8, offset so the first position
    /// maps to list index 0, and parents each at the local origin of the container child with the
    /// same offset, so the container needs at least eight children.
    /// </summary>
    private void SetFightSpiritData()
    {
        fightSpiritItemsPrefabPool.SetSpawnCount(8, ref fightSpiritItems);

        for (int index = (int)GeneralsEquipPosType.GEPT_FightSpirit1; index <= (int)GeneralsEquipPosType.GEPT_FightSpirit8; index ++)
        {
            GeneralFightSpiritBlockItem gfsl = fightSpiritItems[index - (int)GeneralsEquipPosType.GEPT_FightSpirit1];
            gfsl.posType = (GeneralsEquipPosType)index;
            gfsl.onClickEquipBlockItemHandler = (BaseEquip equip , GeneralsEquipPosType posType) =>
            {
                // Clicks on positions 7 and 8 are not forwarded; these same two positions receive
                // true as the third SetData argument.
                if (null != this.onPrepareForPutOnEquipHandler && posType != GeneralsEquipPosType.GEPT_FightSpirit7
                    && posType != GeneralsEquipPosType.GEPT_FightSpirit8)
                {
                    this.onPrepareForPutOnEquipHandler(this.mGeneralsCard, equip, posType);
                }
            };
            gfsl.onGetBlockStateDataHandler = onGetFightSpiritBlockStateDataHandler;

            gfsl.SetData(mGeneralsCard.GetEquip(gfsl.posType), false,
                         gfsl.posType == GeneralsEquipPosType.GEPT_FightSpirit7
                         || gfsl.posType == GeneralsEquipPosType.GEPT_FightSpirit8);
            gfsl.transform.parent = fightSpiritItemContainer.GetChild(index - (int)GeneralsEquipPosType.GEPT_FightSpirit1);
            gfsl.transform.localPosition = Vector3.zero;

            SupportToSwipe(gfsl.gameObject);
        }
    }

    /// <summary>
    /// Gives a slot the swipe gesture and the current direction handler; get-or-add keeps a pooled
    /// object reused across refreshes at one component.
    /// </summary>
    void SupportToSwipe(GameObject go)
    {
        UIGestureDirection gesDirection = AddNeedComponent<UIGestureDirection>(go);
        gesDirection.showDirectionHandler = this.onShowDirectionHandler;
    }

    /// <summary>
    /// Returns the attached component of type T, adding one only when none exists.
    /// </summary>
    T AddNeedComponent<T>(GameObject go) where T : Component
    {
        T t = go.GetComponent<T>();
        if (null == t)
            t = go.AddComponent<T>();
        return t;
    }
}
