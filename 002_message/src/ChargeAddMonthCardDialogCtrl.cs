/// <summary>
/// Shown after a charge that added a month card: the card's rewards and the days now left.
/// </summary>
public class ChargeAddMonthCardDialogCtrl : GameUIController
{
    protected override void OnOpenView()
    {
        CoverMask(true);
        ChargeMonthCardDialogWnd wnd = GameView<ChargeMonthCardDialogWnd>();
        // All three buttons only close this dialog.
        EventDelegate.Set(wnd.confirmBt.onClick, CloseThisView);
        EventDelegate.Set(wnd.renewBt.onClick, CloseThisView);
        EventDelegate.Set(wnd.cancleBt.onClick, CloseThisView);

        MonthCard monthCard = GetGameModule<ICharge>().mMonthCard;
        int nowTime = TimeUtil.GetNowUnixTicks();
        // Whole days left, counting the current partial day: 90000 seconds left gives 90000/86400
        // + 1 = 2; exactly 86400 also gives 2. An end time not after now gives -1.
        int remainDay = monthCard.mEndTime > nowTime ? (monthCard.mEndTime - nowTime) / 24 / 3600 + 1 : -1;
        wnd.SetData(monthCard.mNeedRmb, monthCard.mGold, monthCard.mRewardGold, 30, remainDay);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        ChargeMonthCardDialogWnd wnd = GameView<ChargeMonthCardDialogWnd>();
        // Removes the same handlers that OnOpenView set, so a later opening does not find them
        // twice.
        EventDelegate.Remove(wnd.confirmBt.onClick, CloseThisView);
        EventDelegate.Remove(wnd.renewBt.onClick, CloseThisView);
        EventDelegate.Remove(wnd.cancleBt.onClick, CloseThisView);
    }

    private void CloseThisView()
    {
        SetViewActive(false);
    }
}
