
/// <summary>
/// Details of one treasure piece and the formula it belongs to; its view has no class of its own.
/// </summary>
public class TreasurePieceInfoController : GameUIController
{
    public TreasureFormula Formula;
    public TreasureItem Piece;

    protected override void OnOpenView()
    {
        CoverMask(true, OnClickClose);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
    }

    private void OnClickClose()
    {
        SetViewActive(false);
    }
}
