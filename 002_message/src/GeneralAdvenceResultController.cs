/// <summary>
/// Shows the outcome of an advancement for the general whose id was set through generalId before
/// opening. Closing by the menu or the window's own close goes back to the advancement screen.
/// </summary>
public class GeneralAdvenceResultController : GameUIController
{
    private int mGeneralId;
    public int generalId
    {
        set
        {
            mGeneralId = value;
        }
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, new UIVoidDelegate(CloseThis));
        GeneralAdvenceResultWindow window = GameView<GeneralAdvenceResultWindow>();
        window.mOnCloseHandler = CloseThis;
        IGenerals generalModule = GetGameModule<IGenerals>();
        GeneralsCard card = generalModule.GetGeneralById(mGeneralId);
        ICouple mCouple = GetGameModule<ICouple>();
        // GT_NormalAssist generals use the normal assist table; every other type uses the monster
        // one.
        CoupleNormalGeneralAttr value = mCouple.GetNoramlAssistGeneralSkillAddParam(card.mAdvancedLevel, card.mQua, card.mType == GeneralsType.GT_NormalAssist
?GeneralAssistType.GAT_Normal: GeneralAssistType.GAT_Monster);

        // A missing attribute entry shows 0 for the couple skill value.
        window.SetData(card, value == null ? 0 : value.mAttackValue);
    }

    private void CloseThis()
    {
        SetViewActive(false);
        GetController<GeneralAdvenceController>(GameViewTag.generalAdvence).SetViewActive(true);
    }

    protected override void OnCloseView()
    {
        GeneralAdvenceResultWindow window = GameView<GeneralAdvenceResultWindow>();
        // Detaches the close handler set in OnOpenView.
        window.mOnCloseHandler -= CloseThis;
    }
}
