/*
 * Displays the wash panel for one Equip: three cost rows, the wash stone count and one row per
 * wash attribute. SetData stores the equip, wires the button callbacks once, caches the
 * WashTypeItem children and calls UpdateWashChangeItems. All game data and requests go through the
 * public handler fields, and the getters are called without null checks, so they must be assigned
 * before SetData. While the equip holds unsaved wash results, the style state is washed and rows
 * show pending deltas. Confirm sets isConfirmWash, so the next animated refresh in normal state
 * plays the deltas captured in mShowWashAttributes.
 */
using System;
using System.Collections.Generic;
using Spark;

public class EquipWashShowItem : UIStyleStateItem
{
    public enum WashState
    {
        normal = 0,
        washed,
    }

    /// <summary>
    /// Guards the one-time wiring of button callbacks. The closures read mCurWashType and mEquip at
    /// click time, so later SetData calls and selections still take effect without rewiring.
    /// </summary>
    private bool init = false;


    public GameResourceItem haveWashStoneRes;

    public UISelectOneComp washTypeSelectMenu;

    public UIButton washOneBt;

    public UIButton washFiveBt;

    public UIButton washTenBt;

    public UIButton cancleBt;

    public UIButton confirmBt;

    public UIButton washAgainBt;

    public UILabel lastWashCountLabel;

    public UIPrefabPool washAttrPool;

    public UIGridPlusComp gridPlus;

    public delegate EQuipWashCond OnGetEquipWashConditionHandler(EquipWashType washType);

    private WashTypeItem[] washTypeItems;

    public OnGetEquipWashConditionHandler onGetEquipWashCondHandler;

    public WashTypeItem.OnGetResResHandler onGetRelResHandler;

    public GameAnimationShowAttr aniShowAttr;

    public delegate int OnGetWashStoneHandler();
    public OnGetWashStoneHandler onGetWashStoneHandler;

    public delegate void OnSendWashEquipHandler(EquipWashType type, int count);
    public OnSendWashEquipHandler onSendWashEquipHandler;

    public delegate void OnSendWashEquipConfirmHandler(bool confirm);
    public OnSendWashEquipConfirmHandler onSendWashEquipConfirmHandler;

    public delegate int OnGetMaxEquipWashAttr(Equip e, GeneralsEffectType type);
    public OnGetMaxEquipWashAttr onGetMaxEquipWashAttr;

    /// <summary>
    /// Wash type sent with every wash request. It starts at EWT_Sum and is replaced by the menu
    /// index through OnSelectWashType.
    /// </summary>
    private EquipWashType mCurWashType = EquipWashType.EWT_Sum;

    private List<WashAttribuesItem> washAttrItems = new List<WashAttribuesItem>();

    private Equip mEquip = null;

    private List<AttrShowAddValue> mShowWashAttributes = new List<AttrShowAddValue>();

    /// <summary>
    /// Set by confirm and cleared by cancel. UpdateWashChangeItems also clears it after playing the
    /// animation.
    /// </summary>
    private bool isConfirmWash = false;

    protected override Type stateType
    {
        get { return typeof(WashState); }
    }

    public void SetData(Equip equip)
    {
        this.mEquip = equip;
        if(!this.init)
        {
            EventDelegate.Set(this.washOneBt.onClick, delegate()
            {
                if (onSendWashEquipHandler != null)
                {
                    onSendWashEquipHandler(mCurWashType, 1);
                }
            });

            EventDelegate.Set(this.washFiveBt.onClick, delegate()
            {
                if (onSendWashEquipHandler != null)
                {
                    onSendWashEquipHandler(mCurWashType, 5);
                }
            });

            EventDelegate.Set(this.washTenBt.onClick, delegate()
            {
                if (onSendWashEquipHandler != null)
                {
                    onSendWashEquipHandler(mCurWashType, 10);
                }
            });

            EventDelegate.Set(this.washAgainBt.onClick, delegate()
            {
                if (onSendWashEquipHandler != null)
                {
                    // Repeats the last wash with the same count, read from the equip when clicked.
                    onSendWashEquipHandler(mCurWashType, mEquip.mLastWashCount);
                }
            });

            EventDelegate.Set(this.confirmBt.onClick, delegate()
            {
                isConfirmWash = true;
                if (onSendWashEquipConfirmHandler != null)
                {
                    onSendWashEquipConfirmHandler(true);
                }
            });

            EventDelegate.Set(this.cancleBt.onClick, delegate()
            {
                isConfirmWash = false;
                if (onSendWashEquipConfirmHandler != null)
                {
                    onSendWashEquipConfirmHandler(false);
                }
            });
            init = true;
        }

        // Cached on the first SetData, with inactive children included. UpdateWashChangeItems and
        // UpdateSilverChange index entries 0 to 2, so they need SetData to have run and at least
        // three WashTypeItem children.
        if (this.washTypeItems == null)
        {
            this.washTypeItems = base.GetComponentsInChildren<WashTypeItem>(true);
        }

        this.UpdateWashChangeItems(false);
        this.washTypeSelectMenu.selectIndex = 0;
        this.washTypeSelectMenu.onSeletItemTriggerHandler = new UISelectItem.OnSelectItemTriggerHandler(this.OnSelectWashType);

    }

    private void OnSelectWashType(int index)
    {
        // Menu indexes map straight onto the enum, so indexes 0, 1 and 2 match the three cost
        // rows.
        this.mCurWashType = (EquipWashType)index;
    }

    public void UpdateWashChangeItems(bool playAni = false)
    {
        //更新洗炼消耗
        for (int i = 0; i < 3; ++i)
        {
            // Each row gets the shared resource handler, its wash type cast from the index, its
            // cost condition and the current stone count.
            WashTypeItem widgetItem = this.washTypeItems[i];
            widgetItem.onGetResHandler = this.onGetRelResHandler;
            widgetItem.SetData((EquipWashType)i, this.onGetEquipWashCondHandler((EquipWashType)i), this.onGetWashStoneHandler());
        }

        this.haveWashStoneRes.SetData(this.onGetWashStoneHandler(), -1);

        // Any unsaved wash result switches to the washed style, which carries confirm, cancel and
        // wash-again.
        if (mEquip.mNoSaveWashAttrs.Count > 0)
        {
            this.styleState = ((WashState)WashState.washed).ToString();
        }
        else
        {
            this.styleState = ((WashState)WashState.normal).ToString();
        }


        // SetSpawnCount sizes washAttrItems to the attribute count, so rows are filled by position
        // in dictionary enumeration order.
        int count = mEquip.mWashAttrs.Count;
        int cur = 0;
        //生成洗炼属性
        this.washAttrPool.SetSpawnCount<WashAttribuesItem>(count, ref this.washAttrItems);
        foreach (KeyValuePair<GeneralsEffectType, int32> kv in mEquip.mWashAttrs)
        {
            WashAttribuesItem widgetItem = washAttrItems[cur];

            // Stored values are scaled by 10000 and shown after integer division; for example,
            // 123456 displays as 12.
            int maxValue = this.onGetMaxEquipWashAttr(mEquip, kv.Key);

            if (mEquip.mNoSaveWashAttrs.Count > 0)
            {
                this.lastWashCountLabel.text = string.Format(LanguageMgr.languageData.equip_WashCount, mEquip.mLastWashCount);
                int lastAdd = -1;
                
                // If this attribute has no unsaved value, TryGetValue overwrites lastAdd with 0,
                // so the row shows +0.
                mEquip.mNoSaveWashAttrs.TryGetValue(kv.Key, out lastAdd);
                // When the saved value already equals the maximum, the max-level text replaces the
                // delta text.
                widgetItem.SetData(kv.Key, kv.Value / 10000, GetAddValueString(lastAdd, maxValue == kv.Value), true, lastAdd);

                // Rebuilt from the unsaved results on each loop pass, and the Clear inside
                // prevents duplicates. The list is kept for the animation that plays after a later
                // confirm.
                this.RefreshShowWashAttributes(mEquip.mNoSaveWashAttrs);
            }
            else
            {
                widgetItem.SetData(kv.Key, kv.Value / 10000, string.Format("<font name='UI/Font/FZY3JE' size='18' color='#a17f69'>（" + LanguageMgr.languageData.propItem_max + "</font><font name='Arial' size='20' color='#a17f69'>{0}</font><font name='UI/Font/FZY3JE' size='18' color='#a17f69'>）</font>", maxValue / 10000), false);

                // Plays only on an animated refresh in normal state after a confirm. Clearing the
                // flag limits it to one run per confirm, even though this check sits inside the
                // attribute loop.
                if (playAni)
                {
                    if (isConfirmWash)
                    {
                        this.PlayAni();

                        this.isConfirmWash = false;
                    }
                }
            }
            cur++;
        }
        this.gridPlus.repositionNow = true;
    }

    /// <summary>
    /// Refreshes only the three cost rows and leaves the attribute rows untouched. It needs the
    /// same washTypeItems precondition as UpdateWashChangeItems.
    /// </summary>
    public void UpdateSilverChange()
    {
        //更新洗炼消耗
        for (int i = 0; i < 3; ++i)
        {
            WashTypeItem widgetItem = this.washTypeItems[i];
            widgetItem.onGetResHandler = this.onGetRelResHandler;
            widgetItem.SetData((EquipWashType)i, this.onGetEquipWashCondHandler((EquipWashType)i), this.onGetWashStoneHandler());
        }
    }

    /// <summary>
    /// The sign is tested after scaling. For example, 25000 gives +2 in the first markup and -25000
    /// gives -2 in the second, where the empty symbol lets the number carry its own minus. A value
    /// of -5000 truncates to 0 and shows +0 in the first markup.
    /// </summary>
    private string GetAddValueString(int value,bool isMax)
    {
        if(isMax)
        {
            return LanguageMgr.languageData.equip_reachMaxLevel;
        }
        string symble = "+";
        if(value / 10000 >= 0)
        {
            return string.Format("<font color='#8dc513'>（</font><font name='Arial' size='22' color='#8dc513'>{0}{1}</font><font color='#8dc513'>）</font>", symble, value / 10000);
        }
        else
        {
            symble = "";
            return string.Format("<font color='#ef371e'>（</font><font name='Arial' size='20' color='#ef371e'>{0}{1}</font><font color='#ef371e'>）</font>", symble, value / 10000);
        }
    }
    private void RefreshShowWashAttributes(Dictionary<GeneralsEffectType, int> info)
    {
        mShowWashAttributes.Clear();
        foreach(GeneralsEffectType t in info.Keys)
        {
            AttrShowAddValue v = new AttrShowAddValue();
            v.mAttrType = t;
            v.mAddValue = info[t] / 10000;
            mShowWashAttributes.Add(v);
        }
    }

    /// <summary>
    /// Does nothing when no deltas were captured. Otherwise it resets the animator and then queues
    /// the captured deltas.
    /// </summary>
    private void PlayAni()
    {
        if (this.mShowWashAttributes.Count == 0)
            return;
        this.aniShowAttr.Reset();
        this.aniShowAttr.AddAttrShow(this.mShowWashAttributes);
    }

}
