/*
 * Fills a scrollable equipment detail card from an EquipCardVO. SetData stores the VO, rebuilds
 * the header, base attribute rows, suit piece icons and suit effect rows from prefab pools, then
 * shows or hides the action buttons and wires them through RegisterFunc. Button clicks go to the
 * public delegates, carrying the card id or a wash/reforce index. RefreshLevelUpInfo builds on
 * state that SetData leaves behind: the running level and power, the spawned icon, and the type
 * and value stored in each attribute row. When the card sits inside another scroll view, the
 * buttons and a drag area also pass drags to that scroll view and to a swipe component that
 * changes pages.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipCardInfoItem : MonoBehaviour
{
    public delegate void OnClickBtn(int equipId);
    public delegate void OnClickEquipHandler();
    /// <summary>
    /// Receives 1 from the wash button and 0 from the reforce button.
    /// </summary>
    public delegate void OnClickWashAndReforceBtnHandler(int index);

    public UILabel ownerName;
    public UILabel starLabel;
    public UILabel levelStrLabel;
    public UILabel levelLabel;

    public GameObject ownerObj;

    public UIPrefabPool equipBagItemPrefabPool;
    private EquipCardIconItem equipItem;

    public UIScrollView scrollView;

    public UILabel battlePower;
    
    public UIPrefabPool baseAttrPool;
    public UIGridPlusComp baseAttrGrid;

    public UILabel suitName;
    public GameObject suitObject;
    public UIPrefabPool suitEquipItemPool;
    public UIGridPlusComp suitHeadGrid;
    public UIPrefabPool suitEquipItemAttrPool;
    public UITable suitEquiAttrTable;

    public UILabel descLabel;
    public UITable leftSuitInfoTable;

    public UIButton replaceBtn;
    public UIButton unloadBtn;

    public UIGridPlusComp washAndReforceGrid;
    public UIButton washBtn;
    public UIButton reforceBtn;

    public UIButton equipBtn;

    public GameObject bidrectionalObj;

    public GameObject effectObj;

    public OnClickBtn onReplaceHandler;
    public OnClickBtn onUnloadHandler;

    public OnClickEquipHandler onEquipHandler;
    
    public OnClickWashAndReforceBtnHandler onClickWashAndReforceBtnHandler;

    /// <summary>
    /// Write-only; sets the depth of the inner scroll view's panel. EquipCardInfoWindow sets it to
    /// 31 before calling SetData.
    /// </summary>
    public int scrollDepth
    {
        set
        {
            scrollView.panel.depth = value;
        }
    }
    
    /// <summary>
    /// Row lists are passed by ref to the pools' SetSpawnCount and reused across SetData calls. The
    /// update loops index them up to the source count, so the pool must leave at least that many
    /// entries.
    /// </summary>
    private List<AttributeItem> attributesItems = new List<AttributeItem>();
    private List<SuitEquipNameItem> suitAttriSpriteItems = new List<SuitEquipNameItem>();
    private List<SuitAttriDesItem> suitAttriDesItems = new List<SuitAttriDesItem>();

    private EquipCardVO mEquipCardVO;

    private EquipCardInfoState mState;

    /// <summary>
    /// Stored by SetData and read by RegisterFunc to decide which buttons get click bindings.
    /// </summary>
    private bool IsShowReplaceAndUnload;
    private bool IsShowWashAndReforce;
    private bool IsShowEquip;

    private UIScrollView mParentHorScroll;
    private UISwipeComp mSwipeComp;

    /// <summary>
    /// A null vo is stored and the method returns, leaving the previous display untouched. The
    /// flags are stored before RegisterFunc runs because RegisterFunc reads them. isChip only
    /// changes how the header shows the level.
    /// </summary>
    public void SetData(EquipCardVO vo, bool isShowReplaceAndUnload = false, bool isShowWashAndReforce = false, bool isShowEquip = false,bool isChip=false)
    {
        mEquipCardVO = vo;
        if (mEquipCardVO == null)
        {
            return;
        }
        
        UpdateHeadItem(isChip);
        UpdateBaseAttributes();
        UpdateSuitSprite();
        UpdateSuiteAttributes();
        
        this.IsShowReplaceAndUnload = isShowReplaceAndUnload;
        NGUITools.SetActive(replaceBtn.gameObject, isShowReplaceAndUnload);
        NGUITools.SetActive(unloadBtn.gameObject, isShowReplaceAndUnload);

        this.IsShowWashAndReforce = isShowWashAndReforce;
        // The wash button also needs the VO's wash flag. The reforce button depends only on the
        // panel flag.
        NGUITools.SetActive(washBtn.gameObject, isShowWashAndReforce && mEquipCardVO.wash);
        NGUITools.SetActive(reforceBtn.gameObject, isShowWashAndReforce);
        // Re-lays out the grid so that the buttons still visible close ranks.
        washAndReforceGrid.repositionNow = true;

        this.IsShowEquip = isShowEquip;
        NGUITools.SetActive(equipBtn.gameObject, isShowEquip);

        RegisterFunc();
    }

    /// <summary>
    /// The owner row is hidden when ownerName is null or empty, for example for an unowned item.
    /// </summary>
    private void UpdateHeadItem(bool isChip)
    {
        NGUITools.SetActive(ownerObj, !string.IsNullOrEmpty(mEquipCardVO.ownerName));
        ownerName.text = mEquipCardVO.ownerName;
        ownerName.color = CardUtil.GetGeneralCardTextColor(mEquipCardVO.ownerQua);
        starLabel.text = mEquipCardVO.quality.ToString();

        // For a chip the header shows only the max level and curLevelLabelLevel is not updated.
        // Otherwise it shows level/max, so level 5 of 20 reads "5/20", and that level seeds later
        // level-up refreshes.
        if (isChip)
        {
            levelStrLabel.text = LanguageMgr.languageData.equip_levelMaxStr;
            levelLabel.text = mEquipCardVO.maxLevel.ToString();
        }
        else
        {
            levelStrLabel.text = LanguageMgr.languageData.com_levelLabel;
            levelLabel.text = mEquipCardVO.level.ToString() + "/" + mEquipCardVO.maxLevel.ToString();
            curLevelLabelLevel = mEquipCardVO.level;
        }

        

        // Power is shown as a bitmap number with the "y" prefix. curBattlePower keeps the raw
        // value as the base for RefreshLevelUpInfo.
        battlePower.text = UIUtil.GetBitmapNumberWithPrefix(mEquipCardVO.power, "y");
        curBattlePower = mEquipCardVO.power;
        equipItem = equipBagItemPrefabPool.SetSpawnCount<EquipCardIconItem>();
        equipItem.SetData(mEquipCardVO, isChip);

        // The highlight effect is hidden on every refresh; PlayEffectOrNot turns it back on.
        NGUITools.SetActive(effectObj, false);
    }

    /// <summary>
    /// Spawns one AttributeItem per attribute. Each row keeps its attribute type and value so that
    /// RefreshLevelUpInfo can match rows by type and add to them.
    /// </summary>
    private void UpdateBaseAttributes()
    {
        List<AttrShowAddValue> attrs = mEquipCardVO.attributes;
        int attriCount = attrs.Count;
        baseAttrPool.SetSpawnCount<AttributeItem>(attriCount, ref attributesItems);

        int i = 0;
        for (; i < attriCount; i++)
        {
            AttrShowAddValue value = attrs[i];
            attributesItems[i].SetData(ModuleUtility.GetGeneralEffectNameShowStr(value.mAttrType), value.mAddValue.ToString());
            attributesItems[i].AttrType = value.mAttrType;
            attributesItems[i].AttrValue = value.mAddValue;
        }
    }

    /// <summary>
    /// The suit section is hidden when the suit has no pieces. haveSuitItems is read at the same
    /// index as suitDescItems, so it must be at least as long.
    /// </summary>
    private void UpdateSuitSprite()
    {
        List<EquipTemplate> suitEquipTemplates = mEquipCardVO.suitDescItems;
        List<bool> isHaveSuitItems = mEquipCardVO.haveSuitItems;
        int attriCount = suitEquipTemplates.Count;

        NGUITools.SetActive(suitObject, !(attriCount == 0));
        suitName.text = mEquipCardVO.suitName;

        suitEquipItemPool.SetSpawnCount<SuitEquipNameItem>(attriCount, ref suitAttriSpriteItems);

        for (int i = 0; i < attriCount; i++)
        {
            suitAttriSpriteItems[i].SetData(suitEquipTemplates[i], isHaveSuitItems[i]);
        }
    }

    private void UpdateSuiteAttributes()
    {
        List<EquipSuitEffectGroupInfo> attrs = mEquipCardVO.suitEffectGroups;
        int attriCount = attrs.Count;
        suitEquipItemAttrPool.SetSpawnCount<SuitAttriDesItem>(attriCount, ref suitAttriDesItems);

        {
            int i = 0;
            for (; i < attriCount; i++)
            {
                SuitAttriDesItem item = suitAttriDesItems[i];
                item.SetData(attrs[i]);
                // Effect group i is greyed when i > putOn - 2, so only the first putOn - 1 groups
                // stay lit. With putOn 3 the limit is 1: groups 0 and 1 stay normal and group 2
                // onward are greyed. With putOn 0 or 1 every group is greyed.
                if (i > mEquipCardVO.putOn - 2)
                {
                    item.GrayAllWidget();
                }
            }
        }

        descLabel.text = mEquipCardVO.desc;

        // Each layout waits for the previous one's onReposition, so later grids and tables measure
        // settled sizes. The scroll view resets only after the outer table is laid out. Each call
        // reassigns these callbacks, replacing the earlier chain.
        baseAttrGrid.repositionNow = true;
        baseAttrGrid.onReposition = delegate()
        {
            suitHeadGrid.repositionNow = true;
            suitHeadGrid.onReposition = delegate()
            {
                suitEquiAttrTable.repositionNow = true;
                suitEquiAttrTable.onReposition = delegate()
                {
                    leftSuitInfoTable.repositionNow = true;
                    leftSuitInfoTable.onReposition = delegate()
                    {
                        scrollView.ResetPosition();
                    };
                };
            };
        };
    }

    private bool init = false;

    /// <summary>
    /// The body runs only on the first call. Click bindings use the flags from that call, and the
    /// drag components are added once. Later calls do nothing even if the flags change.
    /// </summary>
    public void RegisterFunc()
    {
        if (!init)
        {
            if (IsShowReplaceAndUnload)
            {
                EventDelegate.Set(replaceBtn.onClick, OnClickReplaceBtn);
                EventDelegate.Set(unloadBtn.onClick, OnClickUnloadBtn);
            }

            if (IsShowWashAndReforce)
            {
                EventDelegate.Set(washBtn.onClick, OnClickWashBtn);
                EventDelegate.Set(reforceBtn.onClick, OnClickReforceBtn);
            }

            if (IsShowEquip)
            {
                EventDelegate.Set(equipBtn.onClick, OnClickEquipBtn);
            }

            // Searches this object's parents for a containing scroll view. The swipe component is
            // then expected to be found too, because SupportSwipe and SupportBidScroll use its
            // DragChangePage.
            mParentHorScroll = NGUITools.FindInParents<UIScrollView>(transform);
            if(null != mParentHorScroll)
            {
                mSwipeComp = NGUITools.FindInParents<UISwipeComp>(transform);

                // All five buttons forward drags, hidden ones included, so a drag that starts on a
                // button still moves the parent list.
                SupportSwipe(replaceBtn.gameObject);
                SupportSwipe(unloadBtn.gameObject);
                SupportSwipe(washBtn.gameObject);
                SupportSwipe(reforceBtn.gameObject);
                SupportSwipe(equipBtn.gameObject);
            }

            SupportBidScroll();

            init = true;
        }
    }
    /// <summary>
    /// Adds addLevel to the running level: level 5, add 2, max 20 gives "7/20", "Lv.7" on the icon,
    /// and a stored level of 7. Each attribute row adds the value of the first mAddAttr entry with
    /// the same type and keeps the sum, so repeated calls accumulate. Rows with no match stay as
    /// they are, and entries with no row are ignored.
    /// </summary>
    public void RefreshLevelUpInfo(int addLevel, List<AttrShowAddValue> mAddAttr)
    {
        levelLabel.text = (curLevelLabelLevel + addLevel).ToString() + "/" + mEquipCardVO.maxLevel.ToString();
        equipItem.BaseItem.levLabel.text = "Lv." + (curLevelLabelLevel + addLevel).ToString();
        curLevelLabelLevel += addLevel;
        curBattlePower += GetAddPower(mAddAttr);
        battlePower.text = UIUtil.GetBitmapNumberWithPrefix(curBattlePower, "y");

        for (int i = 0; i < attributesItems.Count; i++)
        {
            for (int j = 0; j < mAddAttr.Count; j++)
            {
                if (attributesItems[i].AttrType == mAddAttr[j].mAttrType)
                {
                    attributesItems[i].RefreshValue((attributesItems[i].AttrValue + mAddAttr[j].mAddValue).ToString());
                    attributesItems[i].AttrValue = attributesItems[i].AttrValue + mAddAttr[j].mAddValue;
                    break;
                }
            }

        }
    }

    /// <summary>
    /// Sums each attribute's power contribution as a float and truncates once at the end, so
    /// fractions add up first: 1.6 + 1.6 = 3.2 returns 3. An empty list returns 0.
    /// </summary>
    int GetAddPower(List<AttrShowAddValue> mAddAttr)
    {
        float power = 0;
        int count = mAddAttr.Count;
        for(int i = 0; i < count; i++)
        {
            power += AttrShowAddValue.GetAttrValue(mAddAttr[i].mAttrType, mAddAttr[i].mAddValue);
        }
        return (int)power;
    }

    /// <summary>
    /// Running totals seeded by UpdateHeadItem and advanced by RefreshLevelUpInfo.
    /// </summary>
    int curLevelLabelLevel = 0;
    int curBattlePower = 0;
    public void PlayEffectOrNot(bool isPlay)
    {
        NGUITools.SetActive(effectObj, isPlay);
    }

    /// <summary>
    /// Adds new components on every call, so it is called only from the one-time RegisterFunc body.
    /// </summary>
    private void SupportSwipe(GameObject go)
    {
        go.AddComponent<UIGestureDirection>().showDirectionHandler = mSwipeComp.DragChangePage;
        go.AddComponent<UIDragScrollView>().scrollView = mParentHorScroll;
    }

    /// <summary>
    /// Standalone, the drag area scrolls only the inner view. Inside a parent, a bidirectional
    /// component takes the parent as the horizontal view and the inner view as the vertical one,
    /// and a gesture component sends swipes to the page change.
    /// </summary>
    private void SupportBidScroll()
    {
        if (null == mParentHorScroll)
        {
            UIDragScrollView verComp = bidrectionalObj.AddComponent<UIDragScrollView>();
            verComp.scrollView = scrollView;
        }
        else
        {
            UIBidirectionalDragScrollView biScrollComp = bidrectionalObj.AddComponent<UIBidirectionalDragScrollView>();
            biScrollComp.horizontalScrollView = mParentHorScroll;
            biScrollComp.verticalScrollView = scrollView;

            UIGestureDirection directionComp = bidrectionalObj.AddComponent<UIGestureDirection>();
            directionComp.showDirectionHandler = mSwipeComp.DragChangePage;
        }
    }

    /// <summary>
    /// Replace and unload pass the card id. A click with no handler set is ignored.
    /// </summary>
    private void OnClickReplaceBtn()
    {
        if (onReplaceHandler != null)
        {
            onReplaceHandler(mEquipCardVO.id);
        }
    }
	
    private void OnClickUnloadBtn()
    {
        if (onUnloadHandler != null)
        {
            onUnloadHandler(mEquipCardVO.id);
        }
    }

    private void OnClickWashBtn()
    {
        if (onClickWashAndReforceBtnHandler != null)
        {
            onClickWashAndReforceBtnHandler(1);
        }
    }

    private void OnClickReforceBtn()
    {
        if (onClickWashAndReforceBtnHandler != null)
        {
            onClickWashAndReforceBtnHandler(0);
        }
    }

    private void OnClickEquipBtn()
    {
        if (null != onEquipHandler)
        {
            onEquipHandler();
        }
    }

    /// <summary>
    /// Resets the inner scroll position directly, without waiting for the layout chain.
    /// </summary>
    public void ResetLeftScorll()
    {
        scrollView.ResetPosition();
    }
}
