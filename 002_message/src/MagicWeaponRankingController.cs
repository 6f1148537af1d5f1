/*
 * Shows the duplicate ranking window. The caller sets RankingInfos, magicWeaponDuplicateName,
 * myTotalScore and duplicateId before opening, because OnOpenView passes them straight to the
 * window. Clicking a row's head queries that player's info for duplicateId, and a successful reply
 * opens PlayerInfoController. OnCloseView removes the button, module and item handlers added on
 * open.
 */
using System.Collections.Generic;


public class MagicWeaponRankingController : GameUIController
{	
	public UIVoidDelegate onCloseHandler;
	private List<MagicWeaponDuplicateRank> mRankingInfos;
    
	/// <summary>
	/// Write-only and read only in OnOpenView, so setting it after the view is open does not
	/// refresh the list.
	/// </summary>
	public List<MagicWeaponDuplicateRank> RankingInfos
	{
		set
		{
			mRankingInfos = value;
		}
	}
	
    public string magicWeaponDuplicateName;
    public int duplicateId;
    public string myTotalScore;
    private MagicWeaponRankingWindow pUI;
    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);
        IMagicWeaponDuplicate gm = this.GetGameModule<IMagicWeaponDuplicate>();
        gm.mOnQueryQueryRankPlayerInfoCB = OnQueryQueryRankPlayerInfo;
        pUI = this.GameView<MagicWeaponRankingWindow>();
        EventDelegate.Add(pUI.leftPageBt.onClick, LeftScroll);
        EventDelegate.Add(pUI.rightPageBt.onClick, RightScroll);
        EventDelegate.Add(pUI.closeBt.onClick, CloseThis);
        pUI.SetData(mRankingInfos, GetGameModule<IUser>().mUserInfo.mId, magicWeaponDuplicateName, myTotalScore, OnClickItemHeadHandler);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        IMagicWeaponDuplicate gm = this.GetGameModule<IMagicWeaponDuplicate>();
        gm.mOnQueryQueryRankPlayerInfoCB -= OnQueryQueryRankPlayerInfo;
        pUI = this.GameView<MagicWeaponRankingWindow>();
        EventDelegate.Remove(pUI.leftPageBt.onClick, LeftScroll);
        EventDelegate.Remove(pUI.rightPageBt.onClick, RightScroll);
        EventDelegate.Remove(pUI.closeBt.onClick, CloseThis);
        pUI.Dispose(OnClickItemHeadHandler);
        base.OnCloseView();
    }

    void OnClickItemHeadHandler(MagicWeaponDuplicateRank card)
    {
        this.GetGameModule<IMagicWeaponDuplicate>().SendQueryRankPlayerInfoRequest(card.mUserId, duplicateId);
    }

    /// <summary>
    /// On success hands the returned info to PlayerInfoController and opens it; otherwise reports
    /// the code through ProcessErrorCode.
    /// </summary>
    void OnQueryQueryRankPlayerInfo(int error_code, PvpTargetUserInfo info)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            PlayerInfoController ctrl = this.GetController<PlayerInfoController>(GameViewTag.playerInfo);
            ctrl.pvpTargetUserInfo = info;
            ctrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }
    void LeftScroll()
    {
        pUI.swipeComp.PageUp();
    }

    void RightScroll()
    {
        pUI.swipeComp.PageDown();
    }

	/// <summary>
	/// Unlike the list controller, onCloseHandler is kept after the call, so it runs again on every
	/// close through this button.
	/// </summary>
	void  CloseThis()
	{
		SetViewActive(false);
		if(onCloseHandler != null)
			onCloseHandler();
	}
	
}
