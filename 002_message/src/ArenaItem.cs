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

	public void SetData(ArenaUserPreShowInfo info, long curUserId)
	{
		// The head item is created once per arena item and reused on every later SetData.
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
		
		// -1 is passed as the second value for both reward items.
		moneyResItem.SetData(info.mRankSilver,-1);
		honerResItem.SetData(info.mRankHonor,-1);
		
		rankLabel.text = UIUtil.GetBitmapNumberWithPrefix(info.mRank,"a");

		powerLabel.text = UIUtil.GetBitmapNumberWithPrefix(info.mPower, "y");

		// The player's own row gets a different, larger background; nothing sets it back for other
		// users, so a reused item keeps it.
		if (info.mUserId == curUserId)
		{
			bgSprite.spriteName = "jiemiantiao";
			bgSprite.width = 393;
			bgSprite.height = 147;
			bgSprite.transform.localPosition = new Vector3(2.27f,-3.00f);
		}

	}
	#region override method	
	protected override void OnSelecedHandler(bool select)
	{
		NGUITools.SetActive(effect, select);
	}
	#endregion
}
