/*
 * One selectable reward entry in the gift box list: it wraps a lazily spawned head item and turns
 * clicks on its border into selection of this entry.
 */
using UnityEngine;
using ArtSharedDll;

public class PropGiftBoxItem : UISelectItem
{
	public UIPrefabPool gameSmallItemPool;
	GameSmallHeadItem mBaseItem;
	public UISprite selectSignSpr;
	public UISprite selectBorderSpr;
	bool mSelected;

    SelectRewardBoxRewardInfo mDataInfo;

	public void SetData(SelectRewardBoxRewardInfo dataInfo, GameSmallHeadItemVO vo, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{
		// Clears the selection flag and sign on every refill, so a reused entry starts unselected.
		OnSelecedHandler(false);
		if (mBaseItem == null)
        {
			mBaseItem = gameSmallItemPool.SetSpawnCount<GameSmallHeadItem>();
			mBaseItem.gameObject.AddMissingComponent<UIDragScrollView>();
		}

        mDataInfo = dataInfo;
		mBaseItem.SetData(vo, onSmallHeadItemClickHandler);
		selectBorderSpr.gameObject.AddMissingComponent<UIDragScrollView>();
		// Clicks on an already selected entry are ignored; only an unselected entry calls OnClick.
		UIEventListener.Get(selectBorderSpr.gameObject).onClick = (go) =>
		{
			if(!mSelected)
			OnClick();
		};
	}

	public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{
		UIEventListener.Get(selectBorderSpr.gameObject).onClick = null;
		mBaseItem.Dispose(onSmallHeadItemClickHandler);
	}

	protected override void OnSelecedHandler(bool select)
	{
		mSelected = select;
		base.OnSelecedHandler(select);
		NGUITools.SetActive(selectSignSpr.gameObject,select);
	}
}
