/*
 * SetShowCardIdList must run before the view opens so that mId names the weapon. Opening hooks the
 * module's strengthen callback and the button's click, and closing removes both. A click checks
 * the level caps and silver, then builds the list of fragment item ids and sends the request. The
 * reply arrives through OnMagicWeaponStrenthHandler, which shows a tip and redraws the window for
 * the same weapon.
 */
using System.Collections.Generic;

/// <summary>
/// Strengthens a magic weapon for silver and its fragments, the cost of each level read from the
/// magic weapon upgrade table.
/// </summary>
public class MagicWeaponReforceController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    public EquipReforceController.OnUnLoadOrReplaceHandler onUnLoadOrReplaceHandler;

    private int mId;
    private List<int> mIdList;
    private bool mCanHandlePos;

    public void SetShowCardIdList(int id, List<int> idList, bool canHandlePos)
    {
        mId = id;
        mIdList = idList;
        mCanHandlePos = canHandlePos;
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, OnClickClose);
        // Plain assignment replaces any other handler on the module's callback while this view is
        // open.
        GetGameModule<IMagicWeapon>().mOnMagicWeaponStrenthUICb = OnMagicWeaponStrenthHandler;
        MagicWeaponReforceWindow window = GameView<MagicWeaponReforceWindow>();
        EventDelegate.Add(window.reforceBtn.onClick, OnClickReforce);
        // A null result draws the weapon as it currently stands.
        window.UpdateCallback(mId, null);
    }

    protected override void OnCloseView()
    {
        GetGameModule<IMagicWeapon>().mOnMagicWeaponStrenthUICb -= OnMagicWeaponStrenthHandler;
        EventDelegate.Remove(GameView<MagicWeaponReforceWindow>().reforceBtn.onClick, OnClickReforce);
    }

    /// <summary>
    /// The weapon's level is held under the cap and the player's level, the silver checked; the
    /// weapon's fragments go with the request, and where they fall short the universal fragments
    /// make up the rest once the player agrees.
    /// </summary>
    private void OnClickReforce()
    {
        IMagicWeapon module = GetGameModule<IMagicWeapon>();
        MagicWeapon weapon = module.GetMagicWeaponById(mId);
        // The absolute cap is tested first, so a weapon at that cap gets the reach-limit tip
        // rather than the player-level one.
        if (weapon.mLevel >= weapon.GetLimitLevel())
        {
            ShowMessageTip(LanguageMgr.languageData.magicWeaponReforceItem_ReachLimit);
            return;
        }
        if (weapon.mLevel >= weapon.GetMaxLevel())
        {
            // The tip names the level being refused: a weapon at 20 reports 21.
            ShowMessageTip(string.Format(LanguageMgr.languageData.magicWeaponInfo_WeaponLimit, weapon.mLevel + 1));
            return;
        }
        int costMoney;
        int needChipCount;
        // Gives the silver and fragment count for the next level only.
        module.GetMagicWeaponStrengthShowInfo(weapon, out costMoney, out needChipCount);
        if (GetGameModule<IUser>().mUserInfo.mMoney < costMoney)
        {
            ShowMessageTip(LanguageMgr.languageData.text_lackSliver);
            return;
        }
        IItem itemModule = GetGameModule<IItem>();
        List<int> costItems = new List<int>();
        int chipCount = module.GetMagicWeaponChipCount(weapon.mTemplateId);
        // The weapon's own fragment id goes in only when the level needs fragments and some are
        // held.
        if (needChipCount > 0 && chipCount > 0)
        {
            costItems.Add(itemModule.GetSameMagicWeaponChip(weapon.mTemplateId).mId);
        }
        // Needing 5 and holding 3 leaves 2 missing, which goes to the common-fragment path;
        // holding 7 gives -2, so the request is sent at once.
        int lackCount = needChipCount - chipCount;
        if (lackCount <= 0)
        {
            module.SendStrengthMagicWeaponRequest(mId, costItems);
            return;
        }
        // Common fragments are counted across every stack of that item type.
        List<Item> commonChips = itemModule.GetItemListByType(ItemType.IT_MagicWeaponChipCommon);
        int commonCount = 0;
        foreach (Item item in commonChips)
        {
            commonCount += item.mCount;
        }
        if (commonCount < lackCount)
        {
            ShowMessageTip(LanguageMgr.languageData.magicWC_WCCountDificiency);
            return;
        }
        // The weapon name in the prompt is coloured by its star and quality.
        string color = NGUIText.EncodeColor32(CardUtil.GetCardNameTextColor(ResourceType.RT_MagicWeapon, weapon.mStar, weapon.mQua));
        MessageBox("", string.Format(LanguageMgr.languageData.magicWeaponReforce_WCCountDificiency, color, weapon.mName, lackCount), () =>
        {
            // Runs only if the player confirms, and appends the first common stack's id after any
            // own-fragment id.
            costItems.Add(commonChips[0].mId);
            module.SendStrengthMagicWeaponRequest(mId, costItems);
            CloseMessageBox();
        }, true);
    }

    private void OnMagicWeaponStrenthHandler(int retCode, List<EquipStrengthResult> info)
    {
        // Any non-zero code is passed to the shared error handling, and the window is not redrawn.
        if (retCode != 0)
        {
            ProcessErrorCode(retCode);
            return;
        }
        ShowMessageTip(LanguageMgr.languageData.magicWeaponReforceItem_LevelUpPrompt);
        MagicWeaponReforceWindow window = GameView<MagicWeaponReforceWindow>();
        // The reply can arrive after the view has gone, so the window may be null.
        if (window != null)
        {
            window.UpdateCallback(mId, info);
        }
    }

    /// <summary>
    /// Hides the view first, then tells the owner through the optional close handler.
    /// </summary>
    private void OnClickClose()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
        }
    }
}
