/*
 * A single list entry that shows a player's head, name and power, plus the friend, recommended or
 * blacklist controls chosen by the SetData overload that filled it. Each overload records the type
 * and data, then the shared SetData draws the common parts and SetState sets the style state and
 * that type's buttons. Button clicks become calls to the public handler fields, passing the
 * player's user id, or the Friend for the menu button.
 */
using UnityEngine;
using Spark;
using System;

public class FriendItem : UIStyleStateItem
{
    public enum FriendItemType
    {
        //好友
        Friend,
        //推荐
        Recommend,
        //黑名单
        Black,
    }

    public UIPrefabPool headPool;
    GeneralCardHeadItem mHeadItem;
    public UILabel nameLabel;
    public UILabel powerLabel;
    public UIButton receiveBtn;
    public UIButton gaveBtn;
    public GameObject gaveBtnLabelObj;
    public GameObject givenLabelObj;
    public UIButton menuBtn;
    public UIButton inviteBtn;
    public GameObject inbiteBtnLabelObj;
    public GameObject invitedLabelObj;
    public UIButton removeBtn;

    public OnClickUserHandler onClickItemHeadHandler;
    public OnClickUserHandler clickReceiveBtnHandler;
    public OnClickUserHandler clickGaveBtnHandler;
    public OnClickUserHandler clickInviteBtnHandler;
    public OnClickUserHandler clickRemoveBtnHandler;
    public OnClickMenuHandler clickMenuBtnHandler;

    private FriendItemType mItemType;
    private Friend mFriend;
    private RecommendUser mRecoUser;
    /// <summary>
    /// The player shown by the head, name and power; every SetData overload sets it, and the click
    /// handlers read it, so clicks report the latest data's user id.
    /// </summary>
    private BasePlayerInfo mPalyer;

    /// <summary>
    /// Whether the head click listener and button bindings exist; Dispose clears it so the next
    /// SetData binds them again.
    /// </summary>
    private bool init;

    protected override Type stateType { get { return typeof(FriendItemType); } }

    public FriendItemType ItemType { get { return mItemType; } }

    protected void SetState()
    {
        // The style state is the enum member's name, for example "Recommend", matching the
        // FriendItemType returned as stateType.
        styleState = mItemType.ToString();
        switch (mItemType)
        {
            case FriendItemType.Friend:
                // Receive shows only when mCanRecive is set. When mCanSend is false, the give
                // button is disabled and givenLabelObj replaces gaveBtnLabelObj.
                NGUITools.SetActive(receiveBtn.gameObject, mFriend.mCanRecive);
                gaveBtn.isEnabled = mFriend.mCanSend;
                NGUITools.SetActive(gaveBtnLabelObj, mFriend.mCanSend);
                NGUITools.SetActive(givenLabelObj, !mFriend.mCanSend);
                break;
            case FriendItemType.Recommend:
                // An already invited user gets a disabled invite button and the invited label
                // instead of the invite label.
                inviteBtn.isEnabled = !mRecoUser.mHasInvited;
                NGUITools.SetActive(inbiteBtnLabelObj, !mRecoUser.mHasInvited);
                NGUITools.SetActive(invitedLabelObj, mRecoUser.mHasInvited);
                break;
            case FriendItemType.Black:
                break;
        }
    }

    /// <summary>
    /// 设置显示数据
    /// </summary>
    /// <param name="friend">好友数据</param>
    public void SetData(Friend friend)
    {
        mItemType = FriendItemType.Friend;
        mFriend = friend;
        mPalyer = friend.mBaseInfo;
        // SetState must come after these assignments because it reads mFriend or mRecoUser.
        SetData();
        SetState();
    }

    public void SetData(RecommendUser recoUser)
    {
        mItemType = FriendItemType.Recommend;
        mRecoUser = recoUser;
        mPalyer = recoUser.mBaseInfo;
        SetData();
        SetState();
    }

    public void SetData(BasePlayerInfo player)
    {
        mItemType = FriendItemType.Black;
        mPalyer = player;
        SetData();
        SetState();
    }

    private void SetData()
    {
        // The head item is fetched from the pool again on every fill.
        mHeadItem = headPool.SetSpawnCount<GeneralCardHeadItem>();
        mHeadItem.SetData(mPalyer.mMainCard, mPalyer.mLevel, false, true, mPalyer.mVipLevel);
        if (!init)
        {
            GameObject go = mHeadItem.gameObject;
            NGUITools.AddWidgetCollider(go);
            NGUITools.AddMissingComponent<UIDragScrollView>(go);
            // The lambda reads mPalyer at click time, so a reused item reports its current player.
            UIEventListener.Get(go).onClick = (GameObject rego) =>
            {
                if (onClickItemHeadHandler != null)
                    onClickItemHeadHandler(mPalyer.mUserId);
            };
            EventDelegate.Set(receiveBtn.onClick, ClickReceiveBtnHandler);
            EventDelegate.Set(gaveBtn.onClick, ClickGaveBtnHandler);
            EventDelegate.Set(menuBtn.onClick, ClickMenuBtnHandler);
            EventDelegate.Set(inviteBtn.onClick, ClickInviteBtnHandler);
            EventDelegate.Set(removeBtn.onClick, ClickRemoveBtnHandler);
            init = true;
        }
        nameLabel.text = mPalyer.mName;
        nameLabel.color = CardUtil.GetGeneralCardTextColor(mPalyer.mMainCard.mQua);
        powerLabel.text = UIUtil.GetBitmapNumberWithPrefix(mPalyer.mPower, "y");
    }
    /// <summary>
    /// 设置领取和赠送按钮是否打开
    /// </summary>
    /// <param name="isFriendSendAndGiveOpen">赠送体力是否可用</param>
    public void SetFriendSendAndGive(bool isFriendSendAndGiveOpen)
    {
        // With the switch off, every receive and give control is hidden; with it on, visibility
        // follows the flags. For example, with the switch on, mCanRecive false and mCanSend true,
        // the give button and its label show while receive and the given label are hidden.
        NGUITools.SetActive(receiveBtn.gameObject, mFriend.mCanRecive ? isFriendSendAndGiveOpen : false);
        NGUITools.SetActive(gaveBtn.gameObject, isFriendSendAndGiveOpen);
        NGUITools.SetActive(gaveBtnLabelObj, mFriend.mCanSend ? isFriendSendAndGiveOpen : false);
        NGUITools.SetActive(givenLabelObj, mFriend.mCanSend ? false : isFriendSendAndGiveOpen);
    }

    /// <summary>
    /// 点击领取按钮回调
    /// </summary>
    private void ClickReceiveBtnHandler()
    {
        if (clickReceiveBtnHandler != null)
            clickReceiveBtnHandler(mPalyer.mUserId);
    }
    /// <summary>
    /// 点击赠送按钮回调
    /// </summary>
    private void ClickGaveBtnHandler()
    {
        if (clickGaveBtnHandler != null)
            clickGaveBtnHandler(mPalyer.mUserId);
    }
    /// <summary>
    /// 点击菜单按钮回调
    /// </summary>
    private void ClickMenuBtnHandler()
    {
        // Passes mFriend, which only the Friend overload of SetData assigns.
        if (clickMenuBtnHandler != null)
            clickMenuBtnHandler(mFriend);
    }
    /// <summary>
    /// 点击邀请按钮回调
    /// </summary>
    private void ClickInviteBtnHandler()
    {
        if (clickInviteBtnHandler != null)
            clickInviteBtnHandler(mPalyer.mUserId);
    }
    /// <summary>
    /// 点击移除按钮回调
    /// </summary>
    private void ClickRemoveBtnHandler()
    {
        if (clickRemoveBtnHandler != null)
            clickRemoveBtnHandler(mPalyer.mUserId);
    }
    /// <summary>
    /// 释放
    /// </summary>
    public void Dispose()
    {
        EventDelegate.Remove(receiveBtn.onClick, ClickReceiveBtnHandler);
        EventDelegate.Remove(gaveBtn.onClick, ClickGaveBtnHandler);
        EventDelegate.Remove(menuBtn.onClick, ClickMenuBtnHandler);
        EventDelegate.Remove(inviteBtn.onClick, ClickInviteBtnHandler);
        EventDelegate.Remove(removeBtn.onClick, ClickRemoveBtnHandler);
        // Resetting init lets the next SetData bind the buttons again; the head click listener is
        // not removed here and is replaced at that point.
        init = false;
    }

    /// <summary>
    /// Handler signature for clicks that report a user id; OnClickMenuHandler carries the whole
    /// Friend instead.
    /// </summary>
    public delegate void OnClickUserHandler(long userId);
    public delegate void OnClickMenuHandler(Friend friend);
}
