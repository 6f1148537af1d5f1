/*
 * One row of the arena selection list. The first SetData creates a card head child, which later
 * calls reuse; each call fills name (colored by main card quality), faction, silver and honor
 * rewards and bitmap rank and power text. The background switches between a larger look for the
 * current user and defaults saved from the prefab. Selection toggles the effect object.
 */
using UnityEngine;

public class ArenaItem : UISelectItem
{
	public UISprite bgSprite;

	public GameObject generalCardHeadItemContainer;
	
	public GameObject generalCardHeadItem_Prefab;

	private GeneralCardHeadItem cardHeadItem;
	
	//general card head item end
	public UILabel nameLabel;

	public UILabel FactionNameLabel;
	
	public GameResourceItem moneyResItem;
	
	public GameResourceItem honerResItem;
	
	public UILabel rankLabel;

	public GameObject effect;

	public UILabel powerLabel;

	private bool bgDefaultsSaved;
	private string defaultBgSpriteName;
	private int defaultBgWidth;
	private int defaultBgHeight;
	private Vector3 defaultBgPosition;

	public void SetData(ArenaUserPreShowInfo info, long curUserId)
	{
		if (null == cardHeadItem)
		{
			GameObject cardHeadItemObj = NGUITools.AddChild(generalCardHeadItemContainer, generalCardHeadItem_Prefab);
			cardHeadItem = cardHeadItemObj.GetComponent<GeneralCardHeadItem>();
		}
		cardHeadItem.SetData(info.mMainCard.mStar,info.mLevel,info.mMainCard.mQua,info.mMainCard.mHead,"UI/HeadIcon/",QualityType.general, true, false, info.mVipLevel );
		
		//general card head item end
		nameLabel.text = info.mName;
		nameLabel.color = CardUtil.GetGeneralCardTextColor(info.mMainCard.mQua);
		FactionNameLabel.text = info.mFactionName;
		
		moneyResItem.SetData(info.mRankSilver,-1);
		honerResItem.SetData(info.mRankHonor,-1);
		
		rankLabel.text = UIUtil.GetBitmapNumberWithPrefix(info.mRank,"a");

		powerLabel.text = UIUtil.GetBitmapNumberWithPrefix(info.mPower, "y");

		// The player's own row gets a different, larger background; other users get the original
		// background back, so a reused item does not keep it.
		if (!bgDefaultsSaved)
		{
			// Captured before any change, so the saved values are the sprite's starting look; this
			// has to run before the self branch below edits the sprite.
			defaultBgSpriteName = bgSprite.spriteName;
			defaultBgWidth = bgSprite.width;
			defaultBgHeight = bgSprite.height;
			defaultBgPosition = bgSprite.transform.localPosition;
			bgDefaultsSaved = true;
		}
		if (info.mUserId == curUserId)
		{
			bgSprite.spriteName = "jiemiantiao";
			bgSprite.width = 393;
			bgSprite.height = 147;
			bgSprite.transform.localPosition = new Vector3(2.27f,-3.00f);
		}
		else
		{
			bgSprite.spriteName = defaultBgSpriteName;
			bgSprite.width = defaultBgWidth;
			bgSprite.height = defaultBgHeight;
			bgSprite.transform.localPosition = defaultBgPosition;
		}

	}
	#region override method	
	/// <summary>
	/// The selection effect is shown only while the row is selected.
	/// </summary>
	protected override void OnSelecedHandler(bool select)
	{
		NGUITools.SetActive(effect, select);
	}
	#endregion
}
