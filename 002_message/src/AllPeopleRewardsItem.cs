/*
 * Renders one reward tier row: it picks a style state from the claimed flag and the purchase
 * total, fills the title and a description whose format depends on the reward's resource type,
 * shows the reward icon, and enables the claim button only when the tier is claimable. A click
 * forwards the stored tier to whatever handler the window assigned.
 */
using UnityEngine;
public class AllPeopleRewardsItem : UIStyleStateItem
{
    /// <summary>
    /// Member names are used as styleState strings via ToString; stateType tells the base class
    /// this enum defines the valid states.
    /// </summary>
    public enum State
    {
        canReceive = 0,
        hasReceive = 1,
        cannotReceive = 2,
    }
    
    public UIRichText titleLabel;
    public UIRichText descLabel;

    public UIButton receiveBtn;

    public UIPrefabPool reItems;
    public delegate void OnReceiveRewardBtnHandler(AllPeopleWelfare info);
    public OnReceiveRewardBtnHandler mOnReceiveRewardBtnHander;

    private AllPeopleWelfare mwelfare;

    public void SetData(AllPeopleWelfare welfare, GameSmallHeadItemVO vo, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, int haveBuyCount)
    {
        mwelfare = welfare;
        // Same rule as the comparer: received first, then a total below the requirement locks the
        // tier; reaching it exactly makes it claimable.
        if (welfare.mHasRecived)
        {
            styleState = State.hasReceive.ToString();
        }
        else
        {
            if (haveBuyCount < welfare.mNeedBuyCount)
            {
                styleState = State.cannotReceive.ToString();
            }
            else
            {
                styleState = State.canReceive.ToString();
            }
        }

        string fontNumber = "<font name='Arial' size='22' color='#ffffff'>"+ welfare.mNeedBuyCount +"</font>";
        titleLabel.text = string.Format(LanguageMgr.languageData.activityRewards_TotalAllPeopleBuy, fontNumber);

        // Soul and honor rewards show count and name as text, gold and silver add an inline icon
        // before them, and any other type shows only the fixed description.
        switch (vo.type)
        {
            case ResourceType.RT_HONER:
            case ResourceType.RT_GENERAL_SOUL:
            case ResourceType.TYPE_GOLD_SOUL:
            case ResourceType.RT_DECOMPOSED_SOUL:
                descLabel.text = LanguageMgr.languageData.activityRewards_AllPeopleBuyDesc +
                    "<font name='UI/Font/FZDHFT' size='21'>" + welfare.mReward.mRewardCount + vo.name + "</font>";
                break;
           case ResourceType.RT_Gold:
                descLabel.text = LanguageMgr.languageData.activityRewards_AllPeopleBuyDesc +
                "<img name='cash' basewidth = '0'></img><font name='UI/Font/FZDHFT' size='21'>" + welfare.mReward.mRewardCount + vo.name + "</font>";
                break;
           case ResourceType.RT_Silver:
                descLabel.text = LanguageMgr.languageData.activityRewards_AllPeopleBuyDesc +
                "<img name='moneyIcon' basewidth = '0'></img><font name='UI/Font/FZDHFT' size='21'>" + welfare.mReward.mRewardCount + vo.name + "</font>";
                break;
            default:
                descLabel.text = LanguageMgr.languageData.activityRewards_AllPeopleBuyDesc;
                break;
        }

        // The pool is asked for a single icon, which is filled with the reward's view object.
        GameSmallHeadItem smallItem = reItems.SetSpawnCount<GameSmallHeadItem>();
        smallItem.SetData(vo, onSmallHeadItemClickHandler, false);

        // Set replaces earlier listeners, so calling SetData again on a pooled row does not add a
        // second click handler.
        EventDelegate.Set(receiveBtn.onClick, ReceiveHandler);
        receiveBtn.isEnabled = styleState == State.canReceive.ToString();
    }

    private void ReceiveHandler()
    {
        if (mOnReceiveRewardBtnHander != null)
        {
            mOnReceiveRewardBtnHander(mwelfare);
        }
    }

    protected override System.Type stateType
    {
        get { return typeof(State); }
    }
}
