/*
 * Main spirituality window. The first SetData wires the practice buttons to counts 1, 10 and 50,
 * copies onClickGetItemHandler into the reward list and initializes the cultivation circle. Later
 * calls refresh only the price, style state, page buttons and list visibility. A new single spirit
 * goes through SetData(ArrayList, ...), then GetNewFightSpirit, then OnFinishAni. A pooled tile
 * flies in while the list slides, the spirit is inserted at the front of the list data, and the
 * circle turns. onDoAnimationHandler must be set before any animation, since it is called without
 * a null check.
 */
using UnityEngine;
using System.Collections;

public class SpiritualityWindow : UIBasePane
{

    public UIButton helpBt;
    public UIButton equipBt;
    public UIButton bagBt;

    public GameResourceItem mPriceLabel_one;

    public UIButton oneHandleBt;
    public UIButton tenHandleBt;
    public UIButton fiftyHandleBt;
    public UIButton dragonCallBt;

    public FightSpiritCardHeadItem fightSpiritHeadItem_Prefab;
    public GameObject fightSpiritRewardContainer;
    public SpiritualityCircleAniContainer aniContainer;

    public delegate void OnClickSpiritHandler(int num);
    public OnClickSpiritHandler onClickSpiritHandler;
    public SpiritualityGetItem.OnClickItemHandler onClickGetItemHandler;

    public DynamicSpiritualityGetShowContainer dsContainer;
    public UISwipeComp swipCom;

    public SpiritualityWindowState mState;

    public UIButton leftPageBt;
    public UIButton rightPageBt;

    public UIPrefabPool aniGetItem;
    public GameObject addEffectObject;

    /// <summary>
    /// Guards the one-time wiring and circle setup in SetData.
    /// </summary>
    bool init = false;
    /// <summary>
    /// Member names double as style state names, passed through ToString.
    /// </summary>
    public enum State
    {
        one,
        ten,
        fifty,
    }
    public delegate void OnDoAnimationHandler(bool doAni);
    public OnDoAnimationHandler onDoAnimationHandler;

	/// <summary>
	/// Handlers wired here read onClickSpiritHandler when clicked. onClickGetItemHandler, however,
	/// is copied once, so it must be assigned before the first call.
	/// </summary>
	public void SetData(int costMoney_one, int currentMoney, bool tenHandlerFlag, bool fiftyHandlerFlag,System.Collections.Generic.List<CultivationTemplate> tempList,CultivationLevelType type, bool showItem = true)
    {
        if (!init)
        {
            dsContainer.onClickItemHandler = onClickGetItemHandler;

           EventDelegate.Set(oneHandleBt.onClick, delegate
           {
               if (onClickSpiritHandler != null)
               {
                   onClickSpiritHandler(GameConstants.PRACTICE_COUNT_1);
               }
           });
           EventDelegate.Set(tenHandleBt.onClick, delegate
           {
               if (onClickSpiritHandler != null)
               {
                   onClickSpiritHandler(GameConstants.PRACTICE_COUNT_10);
               }
           });
           EventDelegate.Set(fiftyHandleBt.onClick, delegate
           {
               if (onClickSpiritHandler != null)
               {
                   onClickSpiritHandler(GameConstants.PRACTICE_COUNT_50);
               }
           });
            aniContainer.Init(tempList, type);
            init = true;
        }

        mPriceLabel_one.SetData(costMoney_one, currentMoney);
        // The style follows tenHandlerFlag only: true selects the fifty state and false selects
        // the ten state.
        if (tenHandlerFlag)
        {
            mState.styleState = State.fifty.ToString();
        }
        else
        {
            mState.styleState = State.ten.ToString();
        }
        // EventDelegate.Set replaces earlier page handlers, so repeated calls do not stack them.
        // Button enablement is synced now and again on every page change.
        EventDelegate.Set(leftPageBt.onClick, delegate
        {
            swipCom.PageUp();
        });
        EventDelegate.Set(rightPageBt.onClick, delegate
        {
            swipCom.PageDown();
        });
        rightPageBt.isEnabled = swipCom.pcc.pageDownEnable;
        leftPageBt.isEnabled = swipCom.pcc.pageUpEnable;
        swipCom.pcc.pageChangeHandler = delegate
        {
            rightPageBt.isEnabled = swipCom.pcc.pageDownEnable;
            leftPageBt.isEnabled = swipCom.pcc.pageUpEnable;
        };
        SetListDataState(showItem);
        NGUITools.SetActive(addEffectObject.gameObject,false);
    }
    void SetListDataState(bool show)
    {
        NGUITools.SetActive(leftPageBt.gameObject, show);
        NGUITools.SetActive(rightPageBt.gameObject, show);
        NGUITools.SetActive(dsContainer.gameObject, show);
    }
    public void FreshPrice(int costMoney_one, int value)
    {
        mPriceLabel_one.SetData(costMoney_one, value);
    }
    /// <summary>
    /// Locks through the handler, then sets the circle's finish callback to unlock before assigning
    /// the target level.
    /// </summary>
    public void PlayAniToSelectItem(CultivationLevelType type)
    {
        onDoAnimationHandler(true);
        aniContainer.onFinishCenterItemHandler = delegate
        {
            onDoAnimationHandler(false);
        };
        aniContainer.selectShowType = type;
    }
    /// <summary>
    /// Shows the list, applies the data and locks input. The unlock comes only after OnFinishAni
    /// and the circle's finish callback.
    /// </summary>
    public void SetData(System.Collections.ArrayList ar, FightSpirit fs, CultivationLevelType type)
    {
        SetListDataState(true);
        dsContainer.SetGameItemData(ar);
        onDoAnimationHandler(true);
        mType = type;
        GetNewFightSpirit(fs);

    }
    /// <summary>
    /// A pooled tile starts at getFromPos and tweens to getToPos over 0.8 s, while the list grid
    /// tweens to getItemRootToPos over 0.5 s. The drag amount is reset first so the list's start is
    /// in view. The spirit is kept for OnFinishAni.
    /// </summary>
    public void GetNewFightSpirit(FightSpirit fs)
    {
        moveAniItem=aniGetItem.SetSpawnCount<SpiritualityGetItem>();
        NGUITools.SetActive(moveAniItem.gameObject,true);
        dsContainer.SetDragAmount(0, false);
        moveAniItem.SetData(fs,false);
        moveAniItem.transform.localPosition = getFromPos;
        TweenPosition tw_1 = TweenPosition.Begin(moveAniItem.gameObject, 0.8f, getToPos);
        EventDelegate.Set(tw_1.onFinished, OnFinishAni);
        TweenPosition.Begin(dsContainer.gridPlus.gameObject, 0.5f, getItemRootToPos);
        mAddFs = fs;
    }
    FightSpirit mAddFs = null;
    CultivationLevelType mType;
    SpiritualityGetItem moveAniItem;
    /// <summary>
    /// Runs when the tile's tween ends. It turns the circle to the stored level, hides the tile,
    /// snaps the grid back to getItemRootFromPos, inserts the stored spirit at index 0 of the list
    /// data, reapplies that data, shows the add effect and resets swiping to page 0.
    /// </summary>
    void OnFinishAni()
    {
        aniContainer.onFinishCenterItemHandler = delegate
        {
            onDoAnimationHandler(false);
        };
        aniContainer.selectShowType = mType;
        NGUITools.SetActive(moveAniItem.gameObject,false);
        dsContainer.gridPlus.transform.localPosition = getItemRootFromPos;
        System.Collections.ArrayList ar = dsContainer.GetGameItemData();
        ar.Insert(0,mAddFs);
        dsContainer.SetGameItemData(ar);
        NGUITools.SetActive(addEffectObject.gameObject,true);
        swipCom.Init(true, 0);
    }
    /// <summary>
    /// Local positions for the fly-in tile and the list grid; being public, they can be set per
    /// instance.
    /// </summary>
    public Vector3 getFromPos = new Vector3(-163,359);
    public Vector3 getToPos = new Vector3(-246,100);
    public Vector3 getItemRootFromPos = new Vector3(-246,186);
    public Vector3 getItemRootToPos = new Vector3(-126,186);
    /// <summary>
    /// Shows the list with the given data and returns swiping to the first page.
    /// </summary>
    public void SetRewardArrData(System.Collections.ArrayList ar)
    {
        SetListDataState(true);
        dsContainer.SetGameItemData(ar);
        swipCom.Init(true,0);
    }
}
