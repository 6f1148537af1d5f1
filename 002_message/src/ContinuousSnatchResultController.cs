/*
 * Opens the continuous-snatch summary under a cover mask and feeds it per-run info, drop rewards
 * turned into display items by CardLogicController, the chip quality and the chip won, if any. The
 * same CardLogicController click handler is passed on open and on close so the window can detach
 * it. The acknowledge button and indirect closes both go through CloseThis.
 */
using System.Collections.Generic;
public class ContinuousSnatchResultController : GameUIController
{

    public List<MatchOnceAddInfo> info; 
    public List<ResourceRewardInfo> dropGets; 
    public TreasureItem getChip;
    public int mQua = 0;

    private ContinuousSnatchResultWindow pUI;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);

        pUI = this.GameView<ContinuousSnatchResultWindow>(); 
        // Removed again in OnCloseView; both calls must name the same method for the removal to
        // match.
        EventDelegate.Add(pUI.knowBtn.onClick, CloseThis);
        

        
        pUI.SetData(info, this.GetController<CardLogicController>(GameViewTag.cardLogic).GetRewardsListVO(dropGets), mQua , getChip, this.GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);

    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        EventDelegate.Remove(pUI.knowBtn.onClick, CloseThis);
        pUI.Dispose(this.GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
        base.OnCloseView();

    }
    
    void CloseThis()
    {
        SetViewActive(false);

        // A won chip ends the snatch flow: every view closes and the treasure carbon view reopens.
        // Without a chip only this view hides.
        if(getChip != null)
        {
            CloseAllView();
            this.GetController<TreasureCarbonController>(GameViewTag.treasureCarbon).SetViewActive(true);
        }
    }

    public override void IndirectCloseView()
    {
        CloseThis();
    }
}
