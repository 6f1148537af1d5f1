/*
 * Controls the magic-weapon info popup. SetId stores an id and a state before opening. In the
 * normal state the id looks up an owned weapon; in any other state it looks up a template, which
 * also needs a skill lookup. Closing hides the view and fires the stored close callback once.
 */
using UnityEngine;

public class MagicWeaponInfoController : GameUIController
{
    private int mId;
    public ControllerVoidDelegate onCloseHandler;

    private MagicWeaponInfoState mState;

    protected override void OnOpenView()
    {
        CoverMask(true);
        MagicWeaponInfoWindow window = GameView<MagicWeaponInfoWindow>();
        // In NormalInfo_State the id is an owned weapon id; in any other state the same field is
        // read as a template id.
        if (mState == MagicWeaponInfoState.NormalInfo_State)
        {
            MagicWeapon weapon = GetGameModule<IMagicWeapon>().GetMagicWeaponById(mId);
            window.SetData(weapon, OnGetBuffInfoHandler);
        }
        else
        {
            MagicWeaponTemplate weapon = GetGameModule<IMagicWeapon>().GetMagicWeaponTemplate(mId);
            window.SetData(weapon,GetMagicWeaponSkillInfo,OnGetBuffInfoHandler);
        }
        // The window's close button or mask calls CloseThis, which hides this view and then calls
        // onCloseHandler.
        window.onCloseHandler = CloseThis;

        base.OnOpenView();
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        base.OnCloseView();
    }

    public Match.BuffInfo OnGetBuffInfoHandler(int buffId)
    {
        IGenerals module = GetGameModule<IGenerals>();
        return module.GetBuffInfo(buffId);
    }
    public void SetId(int id, MagicWeaponInfoState state)
    {
        mId = id ;
        mState = state;
    }

    private void CloseThis()
    {
        SetViewActive(false);
        // The handler is cleared after it runs, so it fires once per assignment and a later close
        // does not call it again.
        if (onCloseHandler != null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }

    /// <summary>
    /// 获取技能
    /// </summary>
    private SkillInfo GetMagicWeaponSkillInfo(int skillId)
    {
        IGenerals module = GetGameModule<IGenerals>();
        return module.GetSkillInfo(skillId);
    }

    //强化
    private void OnClickIntensifyBtn()
    {
        OnCloseView();
        MagicWeaponReforceWindow window = GameView<MagicWeaponReforceWindow>();
        window.UpdateCallback(mId,null);
    }
}
