/*
 * Drives the fight spirit bag screen. On open it wires the window's buttons, the detail panel's
 * two preview callbacks and the user's capacity-purchase callback, sorts the fight spirit module's
 * list, and fills the grid and the detail panel; on close it unwires the same set. The selected
 * spirit lives in mainFightSpirit, which grid clicks change and the upgrade button hands to the
 * reforce controller. Null padding in the grid data keeps owned and unowned spirits in separate
 * blocks of three. Capacity purchases go through BagLogicController and come back through
 * OnBuyPackageCapacityUICb, which refreshes the count label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FightSpiritBagController : GameUIController
{
    /// <summary>
    /// The module's spirit list, sorted on open; the grid data and the total count are built from
    /// it.
    /// </summary>
    private List<FightSpirit> items;
    /// <summary>
    /// Grid entries built by ChangeItemCategory: the items plus null padding after the owned
    /// spirits. It is null if no non-empty bag has been shown yet.
    /// </summary>
    private ArrayList dataSource;
    /// <summary>
    /// Spirit shown in the left detail panel. It is reset on open and then set to the first sorted
    /// item.
    /// </summary>
    private FightSpirit mainFightSpirit;

    private static Predicate<FightSpirit> bns;

    public FightSpiritBagController()
    {
    }

    #region 打开关闭处理

    protected override void OnCloseView()
    {
        base.OnCloseView();
        FightSpiritBagWindow mCurWin = GameView<FightSpiritBagWindow>();
        EventDelegate.Remove(mCurWin.mAddBtn.onClick, OnAddCapacity);
        EventDelegate.Remove(mCurWin.getMoreBt.onClick, OnToGetMoreView);
        EventDelegate.Remove(mCurWin.leftDetail.upgradeBt.onClick, OnUpgradeFightSpirit);

        mCurWin.leftDetail.onGetPreViewInfoHandler -= OnGetPreViewInfoHandler;
        mCurWin.leftDetail.onGetOneLevelPreviewInfoHandler -= OnGetOneLevelPreviewInfoHandler;
        IUser user = GetGameModule<IUser>();
        user.mOnBuyPackageCapacityUICb -= OnBuyPackageCapacityUICb;

        // Hands the list panel the same click handler that SetData gave it.
        mCurWin.Dispose(OnClickFightSpiritItem);

        // dataSource is null if no non-empty bag has been shown yet, so the new-card flags are
        // cleared only after a grid was built.
        if (dataSource != null)
        {
            CardUtil.ChangeAllCardToNotNew<FightSpirit>(dataSource);
        }
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, CloseThisView);

        FightSpiritBagWindow mCurWin = GameView<FightSpiritBagWindow>();
        EventDelegate.Set(mCurWin.mAddBtn.onClick, OnAddCapacity);
        EventDelegate.Set(mCurWin.getMoreBt.onClick, OnToGetMoreView);
        EventDelegate.Set(mCurWin.leftDetail.upgradeBt.onClick, OnUpgradeFightSpirit);

        mCurWin.leftDetail.onGetPreViewInfoHandler += OnGetPreViewInfoHandler;
        mCurWin.leftDetail.onGetOneLevelPreviewInfoHandler += OnGetOneLevelPreviewInfoHandler;
        IUser user = GetGameModule<IUser>();
        user.mOnBuyPackageCapacityUICb += OnBuyPackageCapacityUICb;

        items = GetGameModule<IFightSpirit>().mFightSpiritList;
        // The comparer's default order puts spirits with an owner first, and ChangeItemCategory
        // relies on that when it treats owned spirits as a leading block.
        items.Sort(new FightSpiritComparer());
        // Cleared so that a spirit from an earlier opening is not kept when the bag is now empty.
        mainFightSpirit = null;
        if (items.Count > 0)
        {
            ChangeItemCategory();
        }
        else
        {
            ItemEmpty();
        }
    }

    #endregion

    private void ItemEmpty()
    {
        FightSpiritBagWindow mCurWin = GameView<FightSpiritBagWindow>();
        mCurWin.SetEmptyData(this.GetGameModule<IUser>().mUserInfo.mBattleSoulPackageCapacity);
    }

    private void ChangeItemCategory()
    {
        // Owned spirits form the leading block after sorting, so count is also the index of the
        // first unowned spirit.
        int count = items.FindAll(p => p.mOwner != null).Count;
        dataSource = new ArrayList(items);
        // Pads the owned block to a multiple of three so unowned spirits start at an index
        // divisible by three. With 4 owned, 4 % 3 == 1 inserts nulls at 4 and 5, and the first
        // unowned spirit sits at 6. With 5 owned, one null goes at 5. With 3 owned, nothing is
        // added.
        if (count % 3 != 0)
        {
            dataSource.Insert(count, null);
            if (count % 3 == 1)
            {
                dataSource.Insert(count + 1, null);
            }
        }
        var mWin = GameView<FightSpiritBagWindow>();
        // count tells the list panel how many leading entries are owned; items.Count, not the
        // padded dataSource.Count, is the total shown in the label.
        mWin.SetData(dataSource, count, OnClickFightSpiritItem, items.Count, this.GetGameModule<IUser>().mUserInfo.mBattleSoulPackageCapacity);
        if (items.Count > 0)
        {
            mainFightSpirit = items[0];
            mWin.SetLeftDetail(mainFightSpirit);
            mWin.SetRightItemSelect(mainFightSpirit);
        }
    }

    private void OnUpgradeFightSpirit()
    {
        // Hides the bag while the reforce view is up; the onCloseHandler shows it again.
        SetViewActive(false);
        var controller = GetController<FightSpiritReforceController>(GameViewTag.fightSpiritReforce);
        // These fields are assigned before the reforce view is activated.
        controller.fightSpirit = mainFightSpirit;
        controller.onCloseHandler = delegate ()
        {
            SetViewActive(true);
        };
        controller.canHandlePos = false;
        controller.SetViewActive(true);
    }

    private void OnClickFightSpiritItem(object baseEquip)
    {
        // The as-cast turns null padding cells into null, so those clicks are ignored, as are
        // repeat clicks on the current selection.
        FightSpirit fightSpirit = baseEquip as FightSpirit;
        if (fightSpirit != null && mainFightSpirit != fightSpirit)
        {
            mainFightSpirit = fightSpirit;
            FightSpiritBagWindow mCurWin = GameView<FightSpiritBagWindow>();
            mCurWin.SetLeftDetail(mainFightSpirit);
            mCurWin.SetRightItemSelect(mainFightSpirit);
        }
    }

    private List<AttrShowAddValue> OnGetPreViewInfoHandler(FightSpirit fightSpirit, out int addExp, out int canUpgradeLevel)
    {
        var fightSpiritModule = GetGameModule<IFightSpirit>();
        // Passes a fresh empty list as the second argument of the module's preview calculation.
        return fightSpiritModule.GetFightSpiritAddExpShowInfo(fightSpirit, new List<FightSpirit>(), out addExp, out canUpgradeLevel);
    }

    private List<AttrShowAddValue> OnGetOneLevelPreviewInfoHandler(FightSpirit fightSpirit)
    {
        var fightSpiritModule = GetGameModule<IFightSpirit>();
        return fightSpiritModule.GetFightSpiritOneLevelInfo(fightSpirit);
    }

    private void CloseThisView()
    {
        SetViewActive(false);
        var lobbyMainController = GetController<LobbyMainController>(GameViewTag.lobbyMain);
        lobbyMainController.SetViewActive(true);
    }

    private void OnToGetMoreView()
    {
        SetViewActive(false);
        var spiritualityController = GetController<SpiritualityController>(GameViewTag.spirituality);
        spiritualityController.SetViewActive(true);
    }

    private void OnAddCapacity()
    {
        BagLogicController bagLogic = GetController<BagLogicController>(GameViewTag.bagLogic);
        bagLogic.ExpandPackageCapacity(PackageType.PKG_BATTLE_SOUL);
    }

    private void OnBuyPackageCapacityUICb(int retCode, PackageType packageType)
    {
        // Only a zero return code refreshes the label, and it does so whatever packageType is
        // reported.
        if (retCode == 0)
        {
            FightSpiritBagWindow mCurWin = GameView<FightSpiritBagWindow>();
            UserInfo user = GetGameModule<IUser>().mUserInfo;
            mCurWin.SetBagCapacity(user.mBattleSoulPackageCapacity);
        }
    }
}
