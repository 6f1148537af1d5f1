/*
 * Draws a pet's wash attributes and switches between three style states. normal means there is no
 * pending result, washed means an unsaved result is waiting for confirm or cancel, and allMax
 * means every attribute has reached its cap. SetData stores the pet, wires the buttons the first
 * time, and rebuilds one row per attribute. Each row's cap comes from onGetMaxPetWashAttr. Stone
 * counts come from onGetWashStoneHandler, and clicks go back out through the send delegates.
 * Confirming sets a flag, so the next refresh with playAni plays the attribute animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PetWashShowItem : UIStyleStateItem
{
    /// <summary>
    /// The button lambdas are registered only once. They read mPet when clicked, so "wash again"
    /// uses the pet from the latest SetData.
    /// </summary>
    private bool init = false;
    public GameResourceItem haveWashStoneRes;
    public UIButton washOneBt;
    public UILabel washOneLabel;
    public UIButton washFiveBt;
    public UILabel washFiveLabel;
    public UIButton washTenBt;
    public UILabel washTenLabel;
    public UIButton confirmBt;
    public UIButton washAgainBt;
    public UIButton cancleBt;
    public UILabel lastWashCountLabel;
    public UILabel lashWashConsumeLabel;
    public Color normalColor = new Color(1, 0.8627451f, 0.7607843f);
    public Color redColor = new Color(1, 0, 0);

    public UIPrefabPool washAttrPool;
    public UIGridPlusComp gridPlus;

    public GameAnimationShowAttr aniShowAttr;

    protected override Type stateType { get { return typeof(WashState); } }

    public enum WashState
    {
        normal,
        washed,
        allMax,
    }

    public OnGetWashStoneHandler onGetWashStoneHandler;
    public OnSendWashPetHandler onSendWashPetHandler;
    public OnSendWashPetConfirmHandler onSendWashPetConfirmHandler;
    public OnGetMaxPetWashAttr onGetMaxPetWashAttr;
    private Pet mPet;
    private bool isConfirmWash;

    public void SetData(Pet pet, bool playAni = false)
    {
        mPet = pet;
        if (!init)
        {
            EventDelegate.Set(washOneBt.onClick, () => { if (onSendWashPetHandler != null) { onSendWashPetHandler(1); } });
            EventDelegate.Set(washFiveBt.onClick, () => { if (onSendWashPetHandler != null) { onSendWashPetHandler(5); } });
            EventDelegate.Set(washTenBt.onClick, () => { if (onSendWashPetHandler != null) { onSendWashPetHandler(10); } });
            EventDelegate.Set(washAgainBt.onClick, () => { if (onSendWashPetHandler != null) { onSendWashPetHandler(mPet.mLastWashCount); } });
            // isConfirmWash tells the next playAni refresh to animate; cancel clears it so nothing
            // plays.
            EventDelegate.Set(confirmBt.onClick, () => { isConfirmWash = true; if (onSendWashPetConfirmHandler != null) { onSendWashPetConfirmHandler(true); } });
            EventDelegate.Set(cancleBt.onClick, () => { isConfirmWash = false; if (onSendWashPetConfirmHandler != null) { onSendWashPetConfirmHandler(false); } });
            init = true;
        }

        // Reset before the row loop ANDs each attribute's result into this flag.
        IsAllMaxValue = true;
        UpdateWashChangeItems(playAni);
    }

    private void UpdateWashChangeItems(bool playAni = false)
    {
        // Called without a null check, so the stone-count delegate must be set before SetData.
        int count = onGetWashStoneHandler();
        haveWashStoneRes.SetData(count, -1);
        // A count of 0 uses poolColor; any count above 0 uses normalColor.
        haveWashStoneRes.resValueLabel.color = count > 0 ? haveWashStoneRes.normalColor : haveWashStoneRes.poolColor;

        if (mPet.mNoSaveWashAttrs.Count > 0)
        {
            this.styleState = WashState.washed.ToString();
        }
        else
        {
            this.styleState = WashState.normal.ToString();
        }

        int washAttrsCount = mPet.mWashAttrs.Count;

        int idex = 0;

        // Spawns exactly one pooled row per wash attribute into washAttrItems, which the loop then
        // indexes in dictionary order.
        washAttrPool.SetSpawnCount<WashAttribuesItem>(washAttrsCount, ref washAttrItems);

        WashAttribuesItem washAttrItem;
        int rankValue;
        //从前往后一个一个赋值
        foreach (KeyValuePair<GeneralsEffectType, Spark.int32> pair in mPet.mWashAttrs)
        {
            washAttrItem = washAttrItems[idex];
            rankValue = onGetMaxPetWashAttr(mPet, pair.Key);
            // Stays true only while every value is at or above its cap. Example: a value of 300000
            // with a cap of 300000 keeps it true.
            IsAllMaxValue = IsAllMaxValue && ((int)pair.Value >= rankValue) ? true : false;

            // A pending result exists, so the last wash count and its stone cost are shown. The
            // cost is red when it is more than the stones held.
            if (mPet.mNoSaveWashAttrs.Count != 0)
            {
                int maxValue = -1;
                lastWashCountLabel.text = string.Format(LanguageMgr.languageData.petLabel_WashCount, mPet.mLastWashCount);
                if (mPet.mLastWashCount > onGetWashStoneHandler())
                {
                    lashWashConsumeLabel.text = "[FF0000]" + mPet.mLastWashCount + "[-]";
                }
                else
                {
                    lashWashConsumeLabel.text = mPet.mLastWashCount.ToString();
                }

                // On a missing key, TryGetValue writes 0 to maxValue, which replaces the -1.
                mPet.mNoSaveWashAttrs.TryGetValue(pair.Key, out maxValue);
                // The shown value and cap are divided by 10000. The change text switches to "max
                // reached" only when the value equals the cap exactly.
                washAttrItem.SetData(pair.Key, ((int)pair.Value) / 10000, GetAddValueString((maxValue), rankValue == (int)pair.Value), true, maxValue, rankValue / 10000);
                // Rebuilt from the whole unsaved dictionary. The list survives confirmation, so
                // PlayAni can still show these changes after mNoSaveWashAttrs is emptied.
                RefreshShowWashAttributes(mPet.mNoSaveWashAttrs);
            }
            else
            {
                // With no pending result, each row shows its current value and its cap as "(max
                // N)".
                washAttrItem.SetData(pair.Key, ((int)pair.Value) / 10000, string.Format(@"<font name='UI/Font/FZY3JE' size='18' color='#a17f69'>（" + LanguageMgr.languageData.propItem_max + "</font><font name='Arial' size='20' color='#a17f69'>{0}</font><font name='UI/Font/FZY3JE' size='18' color='#a17f69'>）</font>", rankValue / 10000), false, 0, rankValue / 10000);
                // The animation plays only on the refresh after confirm. The flag is then cleared,
                // so it plays once.
                if (playAni && isConfirmWash)
                {
                    PlayAni();
                    isConfirmWash = false;
                }
            }
            
            idex++;
        }
        // The rows are repositioned after rows were spawned or changed.
        gridPlus.repositionNow = true;
        SetNumLabelColor();
        // allMax overrides both normal and washed when every attribute has reached its cap.
        if (IsAllMaxValue)
        {
            styleState = WashState.allMax.ToString();
        }
    }

    /// <summary>
    /// Colours each button's number red when the stones held are fewer than it uses. Example: 4
    /// stones leave "1" normal and turn "5" and "10" red.
    /// </summary>
    private void SetNumLabelColor()
    {
        int count = onGetWashStoneHandler();
        washOneLabel.text = "1";
        washOneLabel.color = count < 1 ? redColor : normalColor;
        washFiveLabel.text = "5";
        washFiveLabel.color = count < 5 ? redColor : normalColor;
        washTenLabel.text = "10";
        washTenLabel.color = count < 10 ? redColor : normalColor;
    }

    /// <summary>
    /// Integer division truncates toward zero. A change of 25000 shows a green "+2", and -30000
    /// shows a red "-3".
    /// </summary>
    private string GetAddValueString(int value, bool isMax)
    {
        string addValueString;
        if (isMax)
        {
            addValueString = LanguageMgr.languageData.equip_reachMaxLevel;
        }
        else if (value / 10000 >= 0)
        {
            addValueString = string.Format(@"<font color='#8dc513'>（</font><font name='Arial' size='22' color='#8dc513'><b>+{0}</b></font><font color='#8dc513'>）</font>", value / 10000);
        }
        else
        {
            addValueString = string.Format(@"<font color='#ef371e'>（</font><font name='Arial' size='20' color='#ef371e'>{0}</font><font color='#ef371e'>）</font>", value / 10000);
        }
        return addValueString;
    }

    public delegate int OnGetWashStoneHandler();

    public delegate void OnSendWashPetHandler(int count);

    public delegate void OnSendWashPetConfirmHandler(bool confirm);

    public delegate int OnGetMaxPetWashAttr(Pet e, GeneralsEffectType type);

    /// <summary>
    /// Converts the unsaved changes into display entries, each divided by 10000, for the animation.
    /// </summary>
    private void RefreshShowWashAttributes(Dictionary<GeneralsEffectType, int> info)
    {
        mShowWashAttributes.Clear();
        Dictionary<GeneralsEffectType, int>.KeyCollection keys = info.Keys;
        foreach (var v in keys)
        {
            AttrShowAddValue attrAddValue = new AttrShowAddValue();
            attrAddValue.mAttrType = v;
            attrAddValue.mAddValue = info[v] / 10000;
            mShowWashAttributes.Add(attrAddValue);
        }
    }

    private void PlayAni()
    {
        // Nothing plays if no washed result has been recorded yet.
        if (mShowWashAttributes.Count == 0)
        {
            return;
        }

        aniShowAttr.Reset();
        aniShowAttr.AddAttrShow(mShowWashAttributes, true);
    }

    private List<WashAttribuesItem> washAttrItems = new List<WashAttribuesItem>();
    private List<AttrShowAddValue> mShowWashAttributes = new List<AttrShowAddValue>();
    /// <summary>
    /// Written by UpdateWashChangeItems and then read to decide on the allMax state.
    /// </summary>
    private bool IsAllMaxValue = true;
}
