/*
 * Drives a picker for equips or treasures and hands the chosen item back through an
 * OnSelectHandler callback. Before the view opens, the caller sets filterIdList, SetSelectIndex
 * and OnSelectCallBack. OnOpenView then loads the module's list for the chosen tab, drops filtered
 * ids and sorts, and ChangeItemCategory pads the list and pushes it to SelectEquipWindow. Clicking
 * a list entry stores it in mBaseEquip and fills the left detail panel, whose equip button reports
 * mBaseEquip once. Tab index 2 loads no data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelectEquipController : GameUIController
{
    /// <summary>
    /// Receives the chosen item; OnClickEquipBtnHandler clears it after one call, and closing
    /// through the menu passes null.
    /// </summary>
    private OnSelectHandler mOnSelectHandler;

    public delegate void OnSelectHandler(BaseEquip baseEquip);

    private List<Equip> equipsList;
    private List<Treasure> treasureList;
    private List<MagicWeapon> weaponList;

    private ArrayList dataSource;

    //0,1,2
    private int mSelectIndex;
    private bool mSelectWithEnableOther;
    private List<int> mFileterIdList;

    public List<int> filterIdList
    {
        set 
        {
            this.mFileterIdList = value;
        
        }
    
    }

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        ShowMenu(true, CloseThis);
        SelectEquipWindow win = GameView<SelectEquipWindow>();
        win.menuComp.selectIndex = mSelectIndex;
        switch (mSelectIndex)
        {
            case 0://装备
                // When mSelectWithEnableOther is true, the two tabs other than the current one are
                // set to disable.
                if (mSelectWithEnableOther)
                {
                    win.menuComp.selectItems[2].state = UISelectItem.State.disable;
                    win.menuComp.selectItems[1].state = UISelectItem.State.disable;
                }
                // The field is assigned before filtering because FilterCard reads the field
                // itself. mFileterIdList must already be non-null, since Contains is called on it.
                this.equipsList = GetGameModule<IEquip>().mEquipList;
                equipsList = FilterCard(equipsList);
                equipsList.Sort(new EquipComparer(true));
                break;
            case 1://宝物
                if (mSelectWithEnableOther)
                {
                    win.menuComp.selectItems[0].state = UISelectItem.State.disable;
                    win.menuComp.selectItems[2].state = UISelectItem.State.disable;
                }
                this.treasureList = GetGameModule<ITreasure>().mTreasureList;
                treasureList = FilterCard(treasureList);
                treasureList.Sort(new TreasureComparer(true));
                break;
            case 2://武器
                break;
        }
        ChangeItemCategory();
    }

    private void CloseThis()
    {
        if (mOnSelectHandler != null)
            mOnSelectHandler(null);
    }

    protected override void OnCloseView()
    {
        CoverMask(false, null);
        SelectEquipWindow win = GameView<SelectEquipWindow>();
        // Hands OnClickItemHandler to the window so the list panel can detach it.
        win.Dispose(OnClickItemHandler);
    }

    /// <summary>
    /// Returns a new list of the entries in the equipsList field whose mId is not in
    /// mFileterIdList, in their original order; an empty filter list keeps everything.
    /// </summary>
    private List<Equip> FilterCard(List<Equip> equipList)
    {
        var equipListTemp = new List<Equip>();
        {
            int equipCount = equipsList.Count;
            for (int i = 0; i < equipCount; i++)
            {
                Equip equip = equipsList[i];
                if (!this.mFileterIdList.Contains(equip.mId))
                {
                    equipListTemp.Add(equip);
                }
            }
        }
        return equipListTemp;
    }

    private List<Treasure> FilterCard(List<Treasure> equipList)
    {
        var equipListTemp = new List<Treasure>();
        {
            int equipCount = this.treasureList.Count;
            for (int i = 0; i < equipCount; i++)
            {
                Treasure equip = treasureList[i];
                if (!this.mFileterIdList.Contains(equip.mId))
                {
                    equipListTemp.Add(equip);
                }
            }
        }
        return equipListTemp;
    }

    /// <summary>
    /// Filters the passed list the same way, returning a new list without the entries whose mId is
    /// in mFileterIdList.
    /// </summary>
    private List<MagicWeapon> FilterCard(List<MagicWeapon> weaponList)
    {
        var equipListTemp = new List<MagicWeapon>();
        {
            int equipCount = weaponList.Count;
            for (int i = 0; i < equipCount; i++)
            {
                MagicWeapon equip = weaponList[i];
                if (!this.mFileterIdList.Contains(equip.mId))
                {
                    equipListTemp.Add(equip);
                }
            }
        }
        return equipListTemp;
    }

    /// <summary>
    /// 选择类型
    /// </summary>
    /// <param name="selectIndex"></param>
    public void SetSelectIndex(int selectIndex, bool selectWithEnableOther)
    {
        this.mSelectIndex = selectIndex;
        this.mSelectWithEnableOther = selectWithEnableOther;
    }


    private void ChangeItemCategory()
    {
        // Counts are taken before padding, so totalCount never includes the null entries.
        int inBattleCount = 0;
        int totalCount = 0;
        switch (mSelectIndex)
        {
            case 0://装备
                totalCount = equipsList.Count;
                // Entries that have an owner are counted as in battle.
                inBattleCount = equipsList.FindAll(p=>p.mOwner!=null).Count;
                dataSource = new ArrayList(this.equipsList);
                // Inserts nulls right after the first inBattleCount entries so that position
                // becomes a multiple of three. With 4 in battle, 4 % 3 = 1, so two nulls go in at
                // indexes 4 and 5. With 5 in battle, one null goes in at index 5, and with 6 none
                // are added.
                if (inBattleCount % 3 != 0)
                {
                    dataSource.Insert(inBattleCount, null);
                    if (inBattleCount % 3 == 1)
                        dataSource.Insert(inBattleCount + 1, null);
                }
                break;
            case 1://宝物
                totalCount = treasureList.Count;
                inBattleCount = treasureList.FindAll(p => p.mOwner != null).Count;
                dataSource = new ArrayList(this.treasureList);
                if (inBattleCount % 3 != 0)
                {
                    dataSource.Insert(inBattleCount, null);
                    if (inBattleCount % 3 == 1)
                        dataSource.Insert(inBattleCount + 1, null);
                }
                break;
            case 2://武器
                break;
        }
        // For index 2 no list is built, so dataSource keeps its previous value and both counts
        // stay 0.
        FilterAndSetData(inBattleCount, totalCount);
    }

    /// <summary>
    /// 筛选数据
    /// </summary>
    private void FilterAndSetData(int inBattleCount, int totalCount)
    {
        SelectEquipWindow win = GameView<SelectEquipWindow>();
        win.SetData(dataSource, inBattleCount, totalCount, mSelectIndex, OnClickItemHandler);
        win.SetLeftActive(mSelectIndex);
        // After the list is replaced, null is forwarded as the selected entry.
        win.SetRightItemSelect(null);
    }
    BaseEquip mBaseEquip;
    private void OnClickItemHandler(object o)
    {
        // The cast gives null when the argument is null or not a BaseEquip.
        mBaseEquip = o as BaseEquip;
        SelectEquipWindow win = GameView<SelectEquipWindow>();
        switch (mSelectIndex)
        {
            case 0://装备
                win.SetRightItemSelect(mBaseEquip);
                win.SetLeftEquipData(mBaseEquip,OnClickEquipBtnHandler);
               
                break;
            case 1://宝物
                win.SetRightItemSelect(mBaseEquip);
                win.SetLeftTreasureData(mBaseEquip, OnGetRefineShowAttrHandler, 
                    OnClickEquipBtnHandler ,OnCheckFetterHandler,OnGetFetterInfoHandler);
                break;
            case 2://武器
                break;
        }
    }

    //查详细信息。
    private void OnClickItemHeadHandler(BaseEquip equip)
    {
        switch (mSelectIndex)
        {
            case 0://装备
                EquipCardInfoController mEquipCardController = GetController<EquipCardInfoController>(GameViewTag.equipCardInfo);
                mEquipCardController.SetShowCardIdList(equip.mId, EquipCardInfoState.EquipCardInfoSingle_State, false);

                // Each case sets its own onCloseHandler before showing the info view: on close,
                // the equip case makes this view active and the treasure case makes it inactive.
                mEquipCardController.onCloseHandler = () =>
                {
                    SetViewActive(true);
                };
                mEquipCardController.SetViewActive(true);

                break;
            case 1://宝物
                TreasureInfoController mGreaseCardController = GetController<TreasureInfoController>(GameViewTag.treasureInfo);
                mGreaseCardController.SetViewData(equip as Treasure);
                mGreaseCardController.onCloseHandler = () =>
                {
                    SetViewActive(false);
                };
                mGreaseCardController.SetViewActive(true);
                break;
            case 2://武器
                break;
        }
    }

    public OnSelectHandler OnSelectCallBack
    {
        set { mOnSelectHandler = value; }
    }

    #region 宝物信息界面回调
    public List<EquipShowAttrValue> OnGetRefineShowAttrHandler(Treasure card)
    {
        ITreasure iTreasure = GetGameModule<ITreasure>();
        var list = iTreasure.GetRefineShowAttr(card);
        return list;
    }
    /// <summary>
    /// 点击装备按钮
    /// </summary>
    public void OnClickEquipBtnHandler()
    {
        // Reports mBaseEquip once and clears the callback, so later clicks report nothing until
        // OnSelectCallBack is set again.
        if (mOnSelectHandler != null)
        {
            mOnSelectHandler(mBaseEquip);
            mOnSelectHandler = null;
        }
    }
    /// <summary>
    /// 羁绊检查
    /// </summary>
    private void OnCheckFetterHandler()
    {
        TreasureFetterController mTreasureFetterController =
           GetController<TreasureFetterController>(GameViewTag.treasureFetter);
        // Shares the current mBaseEquip with the fetter view; the value is null if the last
        // clicked item was not a Treasure.
        mTreasureFetterController.treasure = mBaseEquip as Treasure;
        mTreasureFetterController.SetViewActive(true);
    }

    /// <summary>
    /// 获取羁绊信息
    /// </summary>
    /// <returns></returns>
    private List<FatterShowInfo> OnGetFetterInfoHandler(Treasure treasure)
    {
        ITreasure iTreasure = GetGameModule<ITreasure>();

        return iTreasure.GetTypeFetterInfo(treasure);
    }

    #endregion
}
