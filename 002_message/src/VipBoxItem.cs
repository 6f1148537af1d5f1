/*
 * Shows one VIP box reward: a border and background chosen by quality, the reward's name, and its
 * gold cost compared with the player's cash. Its style state is the reward's status, and all
 * widgets are grayed once the reward has been received. A click passes the stored reward to the
 * assigned handler.
 */
using System;
using UnityEngine;

public class VipBoxItem : UIStyleStateItem
{
	public UISprite headBorderSprite;
	public UISprite headBottomBgSprite;
	public UILabel nameLabel;
	public GameResourceItem resourceItem;
	public UIPaintAllWidgets paint;
	public delegate void OnClickItemHandler( VipBoxReward mBox );
	public OnClickItemHandler onClickItemHandler;
	
	private VipBoxReward box;
	private VipBoxRewardStatus mState;

	protected override Type stateType
	{
		get { return typeof(VipBoxRewardStatus); }
	}

	/// <summary>
	/// Reads box, so it is only valid after SetData. The styleState string is the status name,
	/// which matches the enum declared by stateType.
	/// </summary>
	protected void SetState ()
	{
		if( box.mStatus == VipBoxRewardStatus.VBRS_Recived )
		{
			paint.GrayAllWidgets();
		}
		else
		{
			paint.ResetAllWidget();
		}
		styleState = mState.ToString();
	}
	
	public void SetData( VipBoxReward mBox, int realCash )
	{
		box = mBox;
		headBorderSprite.spriteName = GetBorderSprite( box.mShowQua );
		headBottomBgSprite.spriteName = GetBottomBgSprite( box.mShowQua );
		nameLabel.text = box.mName;
		nameLabel.color = new Color( 162.0f / 255.0f, 103.0f / 255.0f, 250.0f / 255.0f );
		resourceItem.SetData( mBox.mNeedGold, realCash );
		mState = box.mStatus;
		SetState();
	}
	
	/// <summary>
	/// Maps quality 1 to 5 to a border sprite name; any other value gives an empty name.
	/// </summary>
	private string GetBorderSprite( int showQua )
	{
		string border = string.Empty;
		switch (showQua)
		{
		case 1: border = "border-gen-white"; break;
		case 2: border = "border-gen-green-high"; break;
		case 3: border = "border-gen-blue-high"; break;
		case 4: border = "border-gen-magenta-high"; break;
		case 5: border = "border-gen-orange-high"; break;
		}
		return border;
	}
	
	/// <summary>
	/// Uses the same 1 to 5 quality scale as GetBorderSprite; out-of-range values also give an
	/// empty name.
	/// </summary>
	private string GetBottomBgSprite( int showQua )
	{
		string border = string.Empty;
		switch (showQua)
		{
		case 1: border = "block_cardBg_bai"; break;
		case 2: border = "block_cardBg_lv"; break;
		case 3: border = "block_cardBg_lan"; break;
		case 4: border = "block_cardBg_zi"; break;
		case 5: border = "block_cardBg_cheng"; break;
		}
		return border;
	}

	/// <summary>
	/// Does nothing when no handler is assigned; box stays null until SetData has run.
	/// </summary>
	private void OnClick()
	{
		if( onClickItemHandler != null )
		{
			onClickItemHandler(box);
		}
	}

	public void Dispose()
	{

	}
}
