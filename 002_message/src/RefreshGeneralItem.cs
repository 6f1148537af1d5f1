/*
 * Shows one draw option card: its description with two language phrases stripped out, the silver
 * reward, a cost line and a background chosen by draw type, plus a pooled effect for that type.
 * SetData stores the info and coin count, then calls SetState to pick the cost text. For paid
 * types still on cooldown, SetState starts a countdown whose finish handler runs SetState again,
 * so the card switches to free by itself. A click passes the stored info back through
 * onClickRefreshItem.
 */
using System;
using UnityEngine;

public class RefreshGeneralItem : MonoBehaviour
{
    /// <summary>
    /// The owner supplies this; it returns how many of the consumable item the player holds and
    /// gives back its display name. Only the low-level draw calls it.
    /// </summary>
    public delegate int GetConsumeItemInfo(out string itemName);
    public delegate void OnClickRefreshItem(RefreshGeneral info);

    public GameResourceItem resourceItem;
    public UIRichText descLabel;
    public UIRichText itemCountLabel;
    public GameObject countTimeContainer;
    public UITimeCountDownLabel countTimeLabel;
    public UISprite bgSprite;

    public OnClickRefreshItem onClickRefreshItem;
    public GetConsumeItemInfo getConsumeItemInfo;
    public UIPrefabPool mRefreshGeneralEffectPool;

    private RefreshGeneralEffect mRefreshGeneralEffect;
    private RefreshGeneral mInfo;
    private string desc;
    private int mCoinNum;
    public void SetData(RefreshGeneral info, int coinNum)
    {
        mCoinNum = coinNum;
        mInfo = info;
        // If either phrase is empty, the description is used unchanged, because string.Replace
        // throws when the search string is null or empty.
        if (string.IsNullOrEmpty(LanguageMgr.languageData.refreshGen_mustGive) || string.IsNullOrEmpty(LanguageMgr.languageData.refreshGen_hero))
        {
            desc = info.mDesc;
        }
        else
        {
            desc = info.mDesc.Replace(LanguageMgr.languageData.refreshGen_mustGive, string.Empty).Replace(LanguageMgr.languageData.refreshGen_hero, string.Empty);
        }

        resourceItem.SetData(mInfo.mRewardSilver,-1);
        SetState();
        RefreshGeneralTipsUtil.RefreshStarDesc(descLabel, mInfo.mType, desc);
        // The effect is spawned from the pool once per item and reused on later SetData calls. Its
        // render queue is tied to the background sprite.
        if (mRefreshGeneralEffect == null)
        {
            mRefreshGeneralEffect = mRefreshGeneralEffectPool.SetSpawnCount<RefreshGeneralEffect>();
            mRefreshGeneralEffect.mUIRenderQueue.padWidget = this.bgSprite;
        }

        mRefreshGeneralEffect.SetEffect(mInfo.mType);
    }



    void SetState()
    {
        switch (mInfo.mType)
        {
            case RefreshGeneralType.RGT_Low_Level:
                NGUITools.SetActive(countTimeContainer.gameObject,false);
                string itemName;
                int itemCount = getConsumeItemInfo(out itemName);
                // The colour argument becomes red (ff0000) when the player holds zero or fewer
                // items; otherwise the other colour is used.
                itemCountLabel.text = string.Format(LanguageMgr.languageData.refreshGen_consumeItem, itemName, itemCount, itemCount <= 0 ? "ff0000" : "ffe485");
                itemCountLabel.transform.localPosition = new Vector3(7.98f, -132.81f, 0);
                bgSprite.spriteName = "renjian";
                break;
            case RefreshGeneralType.RGT_Normal_Level://白银  黄金
            case RefreshGeneralType.RGT_High_Level:
                //白银          黄金       
                bgSprite.spriteName = "diyu";
                if (mInfo.mType == RefreshGeneralType.RGT_High_Level)
                {
                    bgSprite.spriteName = "xian";
                }
                // The draw is free once the stored free time has been reached. The countdown row
                // is then hidden and the label sits at the lower position.
                if (mInfo.mFreeTime <= TimeUtil.GetNowUnixTicks())
                {
                    //免费
                    itemCountLabel.text = string.Format(LanguageMgr.languageData.refreshGen_free);
                    itemCountLabel.transform.localPosition = new Vector3(7.98f, -132.81f, 0);
                    NGUITools.SetActive(countTimeContainer.gameObject,false);
                }
                else
                {
                    //金币
                    itemCountLabel.text = string.Format(LanguageMgr.languageData.refreshGen_consume, mInfo.mCostGold, mCoinNum < mInfo.mCostGold ? "ff0000" : "ffe485");
                    itemCountLabel.transform.localPosition = new Vector3(7.98f, -119.4f, 0);
                    NGUITools.SetActive(countTimeContainer.gameObject,true);
                    // The remaining time is clamped at zero. For example, a free time 100 ticks
                    // after now shows 100, and a free time already past shows 0.
                    countTimeLabel.SetValue(Mathf.Max(0, mInfo.mFreeTime - TimeUtil.GetNowUnixTicks()), true);
                    // The handler clears itself before running SetState again, so each countdown
                    // fires once and SetState can install a new one if the draw is still not free.
                    countTimeLabel.onCountFinishHandler = () =>
                    {
                        countTimeLabel.onCountFinishHandler = null;
                        SetState();
                    };
                }
                break;
        }
    }

    void OnClick()
    {
        if (onClickRefreshItem != null)
        {
            onClickRefreshItem(mInfo);
        }
    }
}
