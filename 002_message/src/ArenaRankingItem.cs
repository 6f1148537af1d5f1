/*
 * Fills one arena ranking row from an ArenaRankPreShowInfo. It shows the name coloured by the main
 * card's quality, the level, honor, silver and rank, and a highlight effect on the current user's
 * own row. The head icon is spawned once and reused by later SetData calls. It is made clickable
 * only if onClickItemHeadHandler is set before the first SetData.
 */
using UnityEngine;

public class ArenaRankingItem : MonoBehaviour
{
	public UISprite bgSprite;
	public GameObject effect;
    public UILabel nameLabel;
    public UILabel lvLabel;
	public UILabel honorLabel;
	public UILabel scoreLabel;
	public UISprite rankNumBgSprite;
	public UILabel rankingLabel;
    public UIPrefabPool headItemContainer;
	
	private GeneralCardHeadItem headItem = null;	
	private ArenaRankPreShowInfo curInfo = null;
	public OnClickItemHeadHandler onClickItemHeadHandler = null;
	public delegate void OnClickItemHeadHandler(ArenaRankPreShowInfo card);			
	
	public void SetData(ArenaRankPreShowInfo info,long curUserId,UIGestureDirection.ShowDirection onShowDirectionHandler)
	{
		// The effect shows only on the row whose user id matches curUserId.
		NGUITools.SetActive(effect, curUserId == info.mUserId);
		curInfo = info;
		GeneralsTemplate main=info.mMainCard;
		nameLabel.text = info.mName;
		nameLabel.color = CardUtil.GetGeneralCardTextColor(main.mQua);
		
		lvLabel.text = "Lv."+info.mLevel;
		
		honorLabel.text = info.mRankHonor.ToString();
		scoreLabel.text = info.mRankSilver.ToString();
		
		rankingLabel.text = UIUtil.GetBitmapNumberWithPrefix(info.mRank,"x");
		// Ranks 1 to 3 get their own background and rank-number sprites and a 22-point rank label;
		// other ranks keep the sprites and font size they already had.
		if(info.mRank <= 3)
		{
			bgSprite.spriteName = CardUtil.GetItemBgSpriteName(info.mRank);
			rankNumBgSprite.spriteName = CardUtil.GetItemRankNumBgSpriteName(info.mRank);
			rankingLabel.fontSize = 22;
		}
		
		// The head item is spawned once per row. Its click lambda reads the info from the latest
		// SetData call.
		if(headItem == null)
		{
			headItem = headItemContainer.SetSpawnCount<GeneralCardHeadItem>();
			
			GameObject go = headItem.gameObject;
			
			if(onClickItemHeadHandler != null)
			{
				NGUITools.AddWidgetCollider(go);
				go.AddComponent<UIDragScrollView>();
				// The gesture component passes swipe directions to the supplied handler, so a drag
				// that starts on a head can still turn the page.
				go.AddComponent<UIGestureDirection>().showDirectionHandler = onShowDirectionHandler;
				UIEventListener.Get(go).onClick = (GameObject rego) => { onClickItemHeadHandler(curInfo);};
			}

		}
		headItem.SetData(main.mStar, 0, main.mQua,main.mHead, "UI/HeadIcon/",QualityType.general,false,false,info.mVipLevel);
	}
}
