/// <summary>
/// The player a name search found, with an invite button. Set Player before opening.
/// </summary>
public class FriendSearchPlayerController : GameUIController
{
    public BasePlayerInfo Player;

    /// <summary>
    /// Wires the confirm box's three buttons and fills it with the found player's name and level.
    /// Player must be set before this runs, or reading Player.mName throws a
    /// NullReferenceException.
    /// </summary>
    protected override void OnOpenView()
    {
        // Raises the cover that OnCloseView lowers with CoverMask(false).
        CoverMask(true);
        ContainerConfirmBoxWindow view = GameView<ContainerConfirmBoxWindow>();
        EventDelegate.Set(view.confirmBt.onClick, OnClickInvite);
        EventDelegate.Set(view.cancleBt.onClick, CloseThisView);
        EventDelegate.Set(view.forceCloseBt.onClick, CloseThisView);
        view.SetData(Player.mName, "Lv." + Player.mLevel, true, LanguageMgr.languageData.friend_InviteLabel, LanguageMgr.languageData.global_prompt_NO, true, true);
    }

    /// <summary>
    /// Removes exactly the handlers OnOpenView set, so that a view closed and reopened does not
    /// keep handlers from an earlier opening.
    /// </summary>
    protected override void OnCloseView()
    {
        CoverMask(false);
        ContainerConfirmBoxWindow view = GameView<ContainerConfirmBoxWindow>();
        EventDelegate.Remove(view.confirmBt.onClick, OnClickInvite);
        EventDelegate.Remove(view.cancleBt.onClick, CloseThisView);
        EventDelegate.Remove(view.forceCloseBt.onClick, CloseThisView);
    }

    private void OnClickInvite()
    {
        // The invite is sent and the box closed only when FriendController's check for this user
        // id returns true. Otherwise the box stays open and nothing is sent.
        if (GetController<FriendController>(GameViewTag.friend).InviteBtnClickProcess(Player.mUserId))
        {
            GetGameModule<IFriend>().SendInviteUserToFriendRequest(Player.mUserId);
            SetViewActive(false);
        }
    }

    private void CloseThisView()
    {
        SetViewActive(false);
    }
}
