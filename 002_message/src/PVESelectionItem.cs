/*
 * Shows one difficulty level as a row of the selection window. SetData stores the level and the
 * NPC's remaining count, wires the three buttons to OnSelectionClickHandler, and then picks an
 * ItemState. Setting itemState calls SetState, which shows or hides the buttons, lock tips and
 * cooldown objects. A finished level with a recorded last fight time starts a countdown from
 * cdTime, and FreshTime picks the state again when the countdown ends. A null level hides the row.
 */
using UnityEngine;



public class PVESelectionItem : UISelectItem {

    #region window Variable
    public enum ItemState
    {
        normal,//可点击
        /// <summary>
        /// State for a running cooldown: the refresh object and buyResLabel are shown, and the
        /// multi-fight button is hidden.
        /// </summary>
        multInTime,
        hasLock,//锁定
        noNum,  //剩下次数为零
    }

    /// <summary>
    /// oneFight is true only for fightBt, with a count of 1. The other two buttons pass false and
    /// min(fightNum, fightMaxNum).
    /// </summary>
    public delegate void OnSelectionItemClick(PveLevel level, bool oneFight, int fightCount);

    public OnSelectionItemClick OnSelectionClickHandler;

    ItemState mItemState;
    public ItemState itemState
    {
        // Every assignment redraws through SetState, which reads mLevel, so mLevel must be set
        // before the state is; SetData assigns it first.
        set { mItemState = value; SetState(); }
    }

    public GameObject freshObj;
    public UIButton buyResItemBt;//重置挑战
    public UIButton fightTenBt;
    public UIButton fightBt;
    public UIRichText fightTenLabel;
    public UITimeCountDownLabel timeLabel;
    public GameResourceItem moneyResItem;
    public GameResourceItem soulResItem;

    public UIRichText buyResLabel;
    public StarValueItem starItem;
    public UISprite selectBgSprite;

    public GameObject haveLockTipsObj;
    public UILabel powerValue;
    public UISprite difficultySpr;
    
    private PveLevel mLevel;
    /// <summary>
    /// The NPC's remaining multi count from the latest SetData; FreshTime reads it again when the
    /// countdown ends.
    /// </summary>
    private int mFightNum;
    public int cdTime = 3600;
    /// <summary>
    /// Upper bound on the count sent by a multi fight. For example, 15 remaining sends 10, and 3
    /// remaining sends 3.
    /// </summary>
    public int fightMaxNum = 10;
    #endregion

    //设置数据
    public void SetData(PveLevel level, int fightNum = 0, int mLastFightTime = 0)
    {
        NGUITools.SetActive(selectBgSprite.gameObject, false);
        mLevel = level;
        mFightNum = fightNum;
        // The window passes null for rows beyond the NPC's level count. Those rows are hidden and
        // return before any button is wired.
        NGUITools.SetActive(gameObject, level != null);
        if (level == null)
        {
            return;
        }
        // EventDelegate.Set replaces the button's existing callbacks, so calling SetData again
        // does not stack handlers.
        EventDelegate.Set(fightBt.onClick,
                          () =>
                          {
                              if (OnSelectionClickHandler != null)
                              {
                                  OnSelectionClickHandler(level, true, 1);
                              }
                          });
        EventDelegate.Set(fightTenBt.onClick,
                          () =>
                          {
                              if (OnSelectionClickHandler != null)
                              {
                                  OnSelectionClickHandler(level, false, Mathf.Min(fightNum, fightMaxNum));
                              }
                          });
        EventDelegate.Set(buyResItemBt.onClick,          // 重置扫荡中
                          () =>
                          {
                              if (OnSelectionClickHandler != null)
                              {
                                  OnSelectionClickHandler(level, false, Mathf.Min(fightNum, fightMaxNum));
                              }
                          });
        // This is the base state; the cooldown and count checks below may override it.
        itemState = level.mLocked ? ItemState.hasLock : ItemState.normal;
        int gapTime;
        if (level.mHasFinish)
        {
            // No recorded fight time counts as no cooldown: FreshTime(true) picks normal or noNum
            // from the remaining count.
            if (mLastFightTime == 0)
            {
                FreshTime(true);
            }
            else
            {
                // Clamped at 0. For example, 1000 units after the last fight gives 3600 - 1000 =
                // 2600, and 4000 units after gives 0.
                gapTime = Mathf.Max(0, cdTime - (int)(UIUtil.GetNowUnixTicks() - mLastFightTime)); 
                LogWrapper.LogInfo("gapTime" + gapTime);
                FreshTime(gapTime == 0);
                if (gapTime != 0)
                {
                    timeLabel.SetValue(gapTime, true);		//设置item倒计时器表现时间
                }
                // When the countdown finishes, the row drops its cooldown state and becomes normal
                // or noNum.
                timeLabel.onCountFinishHandler = () =>
                {
                    FreshTime(true);
                };
            }
        }
        int fightTenCount = Mathf.Min(fightMaxNum, fightNum);
        // Only a normal row becomes noNum, so a locked row keeps its lock state even with no count
        // left.
        if (fightTenCount == 0 && mItemState == ItemState.normal)
        {
            itemState = ItemState.noNum;
        }
        else
        {
            fightTenLabel.text = NumHtml(fightTenCount);
        }
        // The star shows 1 of 1 once the level is finished, and 0 otherwise.
        starItem.SetData(1, level.mHasFinish ? 1 : 0);
        int userPower = GetUserPower();
        int recommentPower = level.mTemplate.mRecommentPower;
        powerValue.text = recommentPower.ToString();
        // The recommended power is shown white when the player's power meets it, and red
        // otherwise.
        if (userPower >= recommentPower)
        {
            powerValue.color = Color.white;
        }
        else
        {
            powerValue.color = Color.red;
        }
        difficultySpr.spriteName = GetDifficultySpriteName(level.mDiffType);
    }
    //自由关卡的难度，区分也体现在颜色上
    string GetDifficultySpriteName(PveLevelDiffType diffType)
    {
        // Any difficulty type not listed falls back to the easy sprite.
        switch (diffType)
        {
            case PveLevelDiffType.PLDT_Easy:
                return "pveEasy";
            case PveLevelDiffType.PLDT_Normal:
                return "pveNormal";
            case PveLevelDiffType.PLDT_Hard:
                return "pveHard";
            default:
                return "pveEasy";
        }
    }
    //获取玩家真实战力
    int GetUserPower()
    {
        IUser userModle = GameApp.Inst.ModuleMgr.GetModule<IUser>();
        return userModle.GetPower();
    }

    #region 设置Item状态
    //设置item状态
    void SetState()
    {
        // All four states refresh the money and soul reward displays. They differ in freshObj, the
        // multi-fight button, fightBt visibility and enabling, and the lock tips.
        switch (mItemState)
        {
            case ItemState.normal:
                NGUITools.SetActive(freshObj, false);
                // The multi-fight button appears only for finished levels.
                NGUITools.SetActive(fightTenBt.gameObject, mLevel.mHasFinish);
                fightBt.isEnabled = true;
                NGUITools.SetActive(fightBt.gameObject, true);
                moneyResItem.SetData(mLevel.mRewardMoney);
                soulResItem.SetData(mLevel.mRewardSoul);
                NGUITools.SetActive(haveLockTipsObj, false);
                break;
            case ItemState.hasLock://未解锁状态
                NGUITools.SetActive(freshObj, false);
                NGUITools.SetActive(fightTenBt.gameObject, false);
                fightBt.isEnabled = false;
                NGUITools.SetActive(fightBt.gameObject, false);
                NGUITools.SetActive(haveLockTipsObj, true);
                moneyResItem.SetData(mLevel.mRewardMoney);
                soulResItem.SetData(mLevel.mRewardSoul);
                break;
            case ItemState.multInTime:					// 连续挑战CD时间
                NGUITools.SetActive(freshObj, true);
                NGUITools.SetActive(fightTenBt.gameObject, false);
                fightBt.isEnabled = true;
                NGUITools.SetActive(fightBt.gameObject, true);
                moneyResItem.SetData(mLevel.mRewardMoney);
                soulResItem.SetData(mLevel.mRewardSoul);
                buyResLabel.text = "<img name ='cash'></img>" + 10;
                NGUITools.SetActive(haveLockTipsObj, false);
                break;
            case ItemState.noNum:
                NGUITools.SetActive(freshObj, false);
                NGUITools.SetActive(fightTenBt.gameObject, false);
                fightBt.isEnabled = true;
                NGUITools.SetActive(fightBt.gameObject, true);
                moneyResItem.SetData(mLevel.mRewardMoney);
                soulResItem.SetData(mLevel.mRewardSoul);
                NGUITools.SetActive(haveLockTipsObj, false);
                break;
        }
    }
    //时间刷新
    void FreshTime(bool gapTimeIsZero)
    {
        if (!gapTimeIsZero)
        {
            // While the cooldown is running, a finished level shows multInTime. Otherwise the row
            // is normal if any count remains and noNum if none does.
            itemState = mLevel.mHasFinish ? ItemState.multInTime : (mFightNum != 0 ? ItemState.normal : ItemState.noNum);
        }
        else
        {
            // Once the cooldown is over, the row is normal with an updated count label, or noNum
            // when nothing remains.
            int fightTenCount = Mathf.Min(fightMaxNum, mFightNum);
            if (fightTenCount == 0)
            {
                itemState = ItemState.noNum;
            }
            else
            {
                fightTenLabel.text = NumHtml(fightTenCount);
                itemState = ItemState.normal;
            }
        }
    }
    string NumHtml(int num)
    {
        // Wraps the number in a font tag and inserts it into the localized pveSelection_fightNum
        // format string.
        return string.Format(LanguageMgr.languageData.pveSelection_fightNum, "<font name='Arial' >" + num + "</font>");
    }
    #endregion

    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);
        // The selection background stays hidden even after the base class handles selection.
        NGUITools.SetActive(selectBgSprite.gameObject, false);
    }
}
