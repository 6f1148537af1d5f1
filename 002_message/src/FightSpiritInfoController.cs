/*
 * Controller for the fight spirit info popup, which shows either a concrete spirit or a template.
 * Whichever property was set last picks the mode that OnOpenView reads.
 */
using System.Collections.Generic;

public class FightSpiritInfoController : GameUIController
{
    public enum FightSpiritInfoState
    {
        fightSpirit,
        fightSpiritTemplate,
    }
    /// <summary>
    /// Defaults to fightSpirit, so opening without setting either property passes a null spirit,
    /// which the window ignores.
    /// </summary>
    private FightSpiritInfoState mFightSpiritInfoState;
    private FightSpirit mFightSpirit;
    private FightSpiritTemplate mFightSpiritTemplate;

    /// <summary>
    /// Write-only; set it before the view opens.
    /// </summary>
    public FightSpirit curFightSpirit
    {
        set
        {
            mFightSpirit = value;
            mFightSpiritInfoState = FightSpiritInfoState.fightSpirit;
        }
    }

    public FightSpiritTemplate curFightSpiritTemplate
    {
        set
        {
            mFightSpiritTemplate = value;
            mFightSpiritInfoState = FightSpiritInfoState.fightSpiritTemplate;
        }
    }

    #region 打开关闭处理

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        FightSpiritInfoWindow mCurWin = GameView<FightSpiritInfoWindow>();
        EventDelegate.Remove(mCurWin.closeBt.onClick, CloseThisView);
    }

    protected override void OnOpenView()
    {
        // The mask is raised before base.OnOpenView and lowered after base.OnCloseView, so it
        // brackets the view's lifetime.
        CoverMask(true);
        base.OnOpenView();
        FightSpiritInfoWindow mCurWin = GameView<FightSpiritInfoWindow>();
        EventDelegate.Set(mCurWin.closeBt.onClick, CloseThisView);

        switch (mFightSpiritInfoState)
        {
            case FightSpiritInfoState.fightSpirit:
                {
                    mCurWin.SetData(mFightSpirit);
                }
                break;
            case FightSpiritInfoState.fightSpiritTemplate:
                {
                    mCurWin.SetData(mFightSpiritTemplate);
                }
                break;
            default:
                break;
        }
    }

    #endregion

    private void CloseThisView()
    {
        SetViewActive(false);
    }
}
