/*
 * Controls a reward popup. Opening it shows a cover mask and fills DisasterOtherRewardWindow from
 * the reward info and the user's main general card. Closing it hides the view and fires
 * onCloseHandler once before clearing it. otherReward must be set before the view opens.
 */
using UnityEngine;

public class DisasterOtherRewardController : GameUIController {
    public ControllerVoidDelegate onCloseHandler;
    CatastropheSpecialRewardInfo mOtherReward;
    public CatastropheSpecialRewardInfo otherReward
    {
        set { this.mOtherReward = value; }
    }
    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false, CloseThisView);
       
    }
    protected override void OnOpenView()
	{
        CoverMask(true, CloseThisView);
        base.OnOpenView();
		DisasterOtherRewardWindow view=this.GameView<DisasterOtherRewardWindow>();
        // mNewCard picks the window's new-card branch; otherwise the window reads mFatter as the
        // bond list.
        view.SetData(mOtherReward.mNewCard, this.GetGameModule<IUser>().mUserInfo.mMainGeneralsCard, CloseThisView, mOtherReward.mFatter);
	}
    void CloseThisView()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }
    public override void IndirectCloseView()
    {
        CloseThisView();
    }
}
