using System.Collections.Generic;

/// <summary>
/// Strengthens a magic weapon, stepping through the weapon ids it was opened with.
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
        GetGameModule<IMagicWeapon>().mOnMagicWeaponStrenthUICb = OnMagicWeaponStrenthHandler;
        MagicWeaponReforceWindow window = GameView<MagicWeaponReforceWindow>();
        EventDelegate.Add(window.reforceBtn.onClick, OnClickReforce);
        window.UpdateCallback(mId, null);
    }

    protected override void OnCloseView()
    {
        GetGameModule<IMagicWeapon>().mOnMagicWeaponStrenthUICb -= OnMagicWeaponStrenthHandler;
        EventDelegate.Remove(GameView<MagicWeaponReforceWindow>().reforceBtn.onClick, OnClickReforce);
    }

    private void OnClickReforce()
    {
        GetGameModule<IMagicWeapon>().SendStrengthMagicWeaponRequest(mId, null);
    }

    private void OnMagicWeaponStrenthHandler(int retCode, List<EquipStrengthResult> info)
    {
        if (retCode != 0)
        {
            ProcessErrorCode(retCode);
            return;
        }
        MagicWeaponReforceWindow window = GameView<MagicWeaponReforceWindow>();
        if (window != null)
        {
            window.UpdateCallback(mId, info);
        }
    }

    private void OnClickClose()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
        }
    }
}
