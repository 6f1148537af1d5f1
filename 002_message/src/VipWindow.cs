/*
 * Shows VIP progress above a swipeable list of pages, one per level. SetData shows either the
 * in-progress panel (current level, progress slider, gold needed for the next level) or the
 * max-level panel. It then hands the click handlers to the scroll container, fills it, and binds
 * page changes from the swipe control to the page-data handler and to the left and right button
 * states. Dispose undoes these handler bindings.
 */
using UnityEngine;
using System.Collections;

public class VipWindow : UIBasePane
{
	public GameObject curLevelObj;
	public UILabel curLevelLabel;
	public UILabel curStrLabel;	
	public UISlider slider;
	public UISprite foreSprite;
	public UISprite thumbSprite;
	public UIRichText moreMoneyLevelRt;
	public UILabel nextLevelLabel;
	public GameObject highestLevelObj;
	public UILabel highLevelLabel;
	public UILabel highCurStrLabel;
	public UIButton rechargeBtn;
	public UIButton vipBoxBtn;
	public VipWindowInfoItemContainer scrollContainer;
	public UISwipeComp swipCom;
	public UIButton leftButton;
	public UIButton rightButton;	

	public delegate void OnChangePageDataHandler( VipContentVO vipContent );

	public void SetData(int curVipLevel, int highestVipLevel, float sliderValue, int upgradeNeedGold, ArrayList dataSource, OnChangePageDataHandler onChangePageDataHandler, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, UIVoidDelegate onClickTakeBtnHandler)
	{	
		// At or above the maximum level, only the highest-level panel is shown.
		bool isHighLevel = curVipLevel >= highestVipLevel;
		NGUITools.SetActive(curLevelObj, !isHighLevel);
		NGUITools.SetActive(highestLevelObj, isHighLevel);
		if (!isHighLevel)
		{
			curLevelLabel.text = UIUtil.GetBitmapNumberWithPrefix(curVipLevel, "v");
			curLevelLabel.MakePixelPerfect();
			curStrLabel.UpdateAnchors();
			slider.value = sliderValue;
			moreMoneyLevelRt.text = string.Format(LanguageMgr.languageData.Vip_MoreMoneyForLevel, "<img name='cash' basewidth = '0'></img>" + upgradeNeedGold.ToString());
			nextLevelLabel.text = UIUtil.GetBitmapNumberWithPrefix(curVipLevel + 1, "v");
		}
		else
		{			
			highLevelLabel.text = UIUtil.GetBitmapNumberWithPrefix(highestVipLevel, "v");
			highLevelLabel.MakePixelPerfect();
			highCurStrLabel.UpdateAnchors();
		}
		scrollContainer.onSmallHeadItemClickHandler = onSmallHeadItemClickHandler;
		scrollContainer.onClickTakeBtnHandler = onClickTakeBtnHandler;
		scrollContainer.SetGameItemData( dataSource );		

		// Returns -1 when no page has the current level, which happens if that level was skipped
		// for lacking a reward entry.
		int curItemIndex = IndexOfCurrentSelectItem( dataSource, curVipLevel );		
		swipCom.Init (true, 0);
		leftButton.isEnabled = swipCom.pcc.pageUpEnable;
		rightButton.isEnabled = swipCom.pcc.pageDownEnable;
		// Reads element 0 of the new page's data as its VipContentVO, then updates the arrow
		// buttons for the new position.
		swipCom.pcc.pageChangeHandler = delegate ( int curPageIndex, UIPageControlComp.PageChangeTo state )
		{
			if( null != onChangePageDataHandler )
			{
				onChangePageDataHandler( swipCom.pcc.GetPageData(curPageIndex)[0] as VipContentVO );
			}
			leftButton.isEnabled = swipCom.pcc.pageUpEnable;
			rightButton.isEnabled = swipCom.pcc.pageDownEnable;
		};
		// Moves the scroll to the index of the current level's page found above.
		scrollContainer.SetDragAmount ( curItemIndex, false );
	}

	private int IndexOfCurrentSelectItem( ArrayList dataSource, int curVipLevel )
	{
		int count = dataSource.Count;
		for( int i=0; i<count; ++i )
		{
			if( ( dataSource[i] as VipContentVO ).curLevel == curVipLevel )
			{
				return i;
			}
		}
		return -1;
	}

	public void Dispose( GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, UIVoidDelegate onClickTakeBtnHandler )
	{
		// Clears the page handler, which captured the delegate and buttons passed to SetData.
		swipCom.pcc.pageChangeHandler = null;
		scrollContainer.onSmallHeadItemClickHandler -= onSmallHeadItemClickHandler;
		scrollContainer.onClickTakeBtnHandler -= onClickTakeBtnHandler;
		scrollContainer.Dispose( onSmallHeadItemClickHandler, onClickTakeBtnHandler);
	}
}
