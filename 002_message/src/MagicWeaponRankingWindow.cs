using System.Collections.Generic;

/// <summary>
/// The ranking of a magic weapon dungeon: the ranked players, paged by swiping, with the dungeon's
/// name and the player's own total score.
/// </summary>
public class MagicWeaponRankingWindow : UIBasePane
{
    public UIButton closeBt;
    public UIButton leftPageBt;
    public UIButton rightPageBt;
    public UISwipeComp swipeComp;
    public MagicWeaponRankingContainer rankingContainer;
    public UILabel duplicateNameLabel;
    public UILabel myScoreLabel;

    public void SetData(List<MagicWeaponDuplicateRank> infos, long curUserId, string duplicateName, string myTotalScore,
        MagicWeaponRankingItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        duplicateNameLabel.text = duplicateName;
        myScoreLabel.text = myTotalScore;
        rankingContainer.SetData(infos, curUserId, onClickItemHeadHandler);
    }

    public void Dispose(MagicWeaponRankingItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        rankingContainer.Dispose(onClickItemHeadHandler);
    }
}
