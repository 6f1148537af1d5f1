/*
 * Presents one famous general's operation page: a swipeable strip of general cards, a gift area,
 * red-dot hints, an achievement popup and a level-up text animation. SetData must run first. It
 * stores the controller's callbacks, wires the buttons to private forwarders that call those
 * callbacks only when they are set, and scrolls the card strip to the selected general. Every
 * UpdateGiftContainer calls the stored gift-list delegate again and shows one of three things: a
 * max-level panel, an empty-gift panel or the sorted gift grid. GiftComparer fixes the gift order
 * for both the grid and the controller's bulk give.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FamousGeneralOperateWindow : UIBasePane
{
	public UIButton ruleBtn;

	public DynamicOperateInfoItemContainer container;
	public UISwipeComp swipCom;
	public UIButton leftBtn;
	public UIButton rightBtn;

	public UIButton achieveBtn;
	public UIButton dictionaryBtn;
	public UIButton oneBtn;
	
	public GameObject haveContainer;
	public GameObject noHaveContainer;
	public GameObject limitContainer;
	public UIButton goStoreBtn;
	public UIButton goBattleBtn;

	public DynamicGiftItemContainer giftContainer;
	
	// delegate
	private OnClickBtnHandler mOnAchieveBtnHandler;
	private OnClickBtnHandler mOnDictionaryBtnHandler;
	private OnClickBtnHandler mOnOneBtnHandler;
	private OnClickBtnHandler mOnGoStoreBtnHandler;
	private OnClickBtnHandler mOnGoBattleBtnHandler;
	private OnGetGiftListHandler mGetGiftListHandler;
	private FamousGiftItem.OnClickHandler mOnClickGiftItemHandler;


	public GameAnimationShowAttr animationShowAttr;
	public UIRichText levelUpLabel;

    public UISprite newPointAchive;
    public UISprite newPointDict;

	public UIPanel achievePanel;
	public UILabel achieveNameLabel;
	/// <summary>
	/// Seconds the achievement popup takes to fade out after it has fully appeared.
	/// </summary>
	public float unShowTime = 2f;
	public float alphaShowTime = 1f;
	private float lastSecondCounter = 0f;

    public GameObject heartEffect;
	// show heart effect
	public void ShowHeartEffect()
	{
		// Turning the effect off and on again restarts it, so each call replays it even while it
		// is still active.
		NGUITools.SetActive(heartEffect.gameObject,false);
		NGUITools.SetActive(heartEffect.gameObject,true);
	}

    // show new point achive tip
    public void ShowNewPointAchive(bool show)
    {
        NGUITools.SetActive(newPointAchive.gameObject, show);
    }

    // check is show new point achive
    public bool isShowNewPointAchive()
    {
        // Reports whether the red dot is active, so the caller can avoid hiding a dot that is
        // already shown.
        return NGUITools.GetActive(newPointAchive.gameObject);
    }

    // show new point dictionary tip
    public void ShowNewPointDict(bool show)
    {
        NGUITools.SetActive(newPointDict.gameObject, show);
    }
	
	// show achieve panel
	public void ShowAchievePanel(string achieveName)
	{
		// set achieve name
		achieveNameLabel.text = achieveName;

		NGUITools.SetActive(achievePanel.gameObject,true);

		// Tweens the popup's alpha to 1 over one second; when that finishes it fades to 0 over
		// alphaShowTime. The panel object stays active after fading.
		TweenAlpha tween = TweenAlpha.Begin(achievePanel.gameObject,1f,1f);
		EventDelegate.Set(tween.onFinished,delegate() {
			// 设置渐隐
			TweenAlpha.Begin(achievePanel.gameObject,alphaShowTime,0f);
		});

		lastSecondCounter = 0;
	}

	public delegate void OnClickBtnHandler();
	public delegate List<Item> OnGetGiftListHandler();
	public delegate void OnChangePageDataHandler(FamousGeneral general);
	public void SetData(ArrayList dataSource,FamousGeneral famousGeneral,bool newPointAchive,OnClickBtnHandler achieveHandler,OnClickBtnHandler dictionaryHandler,OnClickBtnHandler oneHandler,OnClickBtnHandler goStoreHandler,OnClickBtnHandler goBattleHandler,OnGetGiftListHandler onGetListHandler,FamousGiftItem.OnClickHandler onClickGiftItemHandler,OnChangePageDataHandler onChangePageDataHandler)
	{
		// The popup and the heart effect start hidden each time data is set.
		NGUITools.SetActive(achievePanel.gameObject,false);
		NGUITools.SetActive(heartEffect.gameObject,false);

		// Position of the selected general in the list, used to scroll the strip to it; IndexOf
		// returns -1 if the general is not in the list.
		int endIndex = dataSource.IndexOf(famousGeneral);
		// Stored before the UpdateGiftContainer call at the end of this method, which depends on
		// it.
		mGetGiftListHandler = onGetListHandler;
		mOnClickGiftItemHandler = onClickGiftItemHandler;
		
		container.SetGameItemData(dataSource);
		container.SetDragAmount(endIndex,false);

		swipCom.Init();
		// EventDelegate.Set replaces any earlier handler, so calling SetData again does not stack
		// click handlers.
		EventDelegate.Set(leftBtn.onClick, delegate() {
			swipCom.PageUp();
		});
		EventDelegate.Set(rightBtn.onClick, delegate() {
			swipCom.PageDown();
		});

		// The arrow buttons follow the page control's paging state, both now and after each page
		// change.
		rightBtn.isEnabled = swipCom.pcc.pageDownEnable;
		leftBtn.isEnabled = swipCom.pcc.pageUpEnable;

		// After a swipe, the first data item of the new page is passed out as the current general.
		swipCom.pcc.pageChangeHandler = delegate(int curPageIndex, UIPageControlComp.PageChangeTo state) {
			// call back when general change
			if(onChangePageDataHandler != null)
			{
				// change 
				onChangePageDataHandler(swipCom.pcc.GetPageData(curPageIndex)[0] as FamousGeneral);
			}
			rightBtn.isEnabled = swipCom.pcc.pageDownEnable;
			leftBtn.isEnabled = swipCom.pcc.pageUpEnable;
		};

		// 按钮绑定事件
		EventDelegate.Set(achieveBtn.onClick,OnClickAchieveBtn);
		EventDelegate.Set(dictionaryBtn.onClick,OnClickDictionaryBtn);
		EventDelegate.Set(oneBtn.onClick,OnClickOneBtn);
		EventDelegate.Set(goStoreBtn.onClick,OnClickGoStoreBtn);
		EventDelegate.Set(goBattleBtn.onClick,OnClickGoBattleBtn);
		mOnAchieveBtnHandler = achieveHandler;
		mOnDictionaryBtnHandler = dictionaryHandler;
		mOnOneBtnHandler = oneHandler;
		mOnGoStoreBtnHandler = goStoreHandler;
		mOnGoBattleBtnHandler = goBattleHandler;

		UpdateGiftContainer(famousGeneral);

        ShowNewPointAchive(newPointAchive);
        // The dictionary dot shows when CardUtil finds a new general in the list.
        ShowNewPointDict(CardUtil.GetHasNewFamousGeneral(dataSource));
	}

	// show animation avatar
	public void ShowAnimationAvatar(FamousGeneral famousGeneral)
	{
		// Plays the avatar animation on the first card holding this very general object, then
		// stops.
		int itemLth = container.dynamicItems.Length;
		for(int i = 0;i< itemLth;i++)
		{
			DynamicOperateInfoItem item = container.dynamicItems[i] as DynamicOperateInfoItem;
			if(item.famousGeneral != null && item.famousGeneral == famousGeneral)
			{
				item.PlayAvatarAnimation();
				break;
			}
		}
	}

	public void Dispose()
	{
	}

	private void OnClickAchieveBtn()
	{
		if(mOnAchieveBtnHandler != null)
		{
			mOnAchieveBtnHandler();
		}
	}
	
	private void OnClickDictionaryBtn()
	{
		if(mOnDictionaryBtnHandler != null)
		{
			mOnDictionaryBtnHandler();
		}
	}
	
	private void OnClickOneBtn()
	{
		if(mOnOneBtnHandler != null)
		{
			mOnOneBtnHandler();
		}
	}
	
	private void OnClickGoStoreBtn()
	{
		if(mOnGoStoreBtnHandler != null)
		{
			mOnGoStoreBtnHandler();
		}
	}
	
	private void OnClickGoBattleBtn()
	{
		if(mOnGoBattleBtnHandler != null)
		{
			mOnGoBattleBtnHandler();
		}
	}

	/// <summary>
	/// Level 80 shows only the limit panel. Below it, an empty gift list shows the no-gift panel.
	/// Otherwise the list is fetched again, sorted with GiftComparer and bound to the grid together
	/// with the click handler from SetData.
	/// </summary>
	public void UpdateGiftContainer(FamousGeneral general)
	{
		//  equals max
		if(general.mLevel == 80)
		{
			NGUITools.SetActive(haveContainer,false);
			NGUITools.SetActive(noHaveContainer,false);
			NGUITools.SetActive(limitContainer,true);
		}
		else
		{
			NGUITools.SetActive(limitContainer,false);
			if(mGetGiftListHandler().Count == 0)
			{
				NGUITools.SetActive(noHaveContainer,true);
				NGUITools.SetActive(haveContainer,false);
			}
			else
			{
				NGUITools.SetActive(noHaveContainer,false);
				NGUITools.SetActive(haveContainer,true);
				ArrayList giftList = new ArrayList(mGetGiftListHandler());
				giftList.Sort(new GiftComparer());
				giftContainer.onClickGiftItemHandler = mOnClickGiftItemHandler;
				giftContainer.SetGameItemData(giftList);
			}
		}
	}

	// update item container
	public void UpdateDynamicItems()
	{
		container.ChangeItemData();
	}
	// show animation for att
	public void ShowAnimationAtt(int resType,int upLevel,string attriDesc,int upExp)
	{
		// Each part is wrapped in the gradient or font tags that UIRichText renders.
		string showDesc = string.Empty;
		// color desc ok
		string contentDesc = string.Format("<gradient topColor='#eafe51' bottomColor='#7fc629'>{0}</gradient>",LanguageMgr.languageData.famoueGeneral_charUp);
		// level desc
		string levelDesc =string.Format("<font name='Arial'>{0}</font>",upLevel);
		// exp desc
		string expDwsc = string.Format("<font name='Arial'>{0}</font>",upExp);
		// leveLingQU string 
		string lingquDesc = string.Format("<gradient topColor='#eafe51' bottomColor='#7fc629'>{0}</gradient>",LanguageMgr.languageData.famoueGeneral_charLevel);
		// attribute desc
		string attributeDesc = string.Format("<gradient topColor='#eafe51' bottomColor='#7fc629'>{0}</gradient>",attriDesc);

		// The result type picks the language template: 0 is experience only, 1 a level-up with
		// attribute gain, 2 max level, and 3 experience followed by a level-up, with the header
		// passed twice. Any other value leaves the text empty.
		if(resType == 0)
		{
			showDesc = string.Format(LanguageMgr.languageData.famoueGeneral_upAnimationDesc_1,contentDesc,expDwsc);
		}
		else if(resType == 1)
		{
			showDesc = string.Format(LanguageMgr.languageData.famoueGeneral_upAnimationDesc_2,contentDesc,levelDesc,lingquDesc,attributeDesc);
		}
		else if(resType == 2)
		{
			showDesc = string.Format(LanguageMgr.languageData.famoueGeneral_upAnimationDesc_3,contentDesc,levelDesc,lingquDesc,attributeDesc);
		}
		else if(resType == 3)
		{
			showDesc = string.Format(LanguageMgr.languageData.famoueGeneral_upAnimationDesc_4,contentDesc,expDwsc,contentDesc,levelDesc,lingquDesc,attributeDesc);
		}
		ShowAnimationAtt(showDesc);
	}

	public void ShowAnimationAtt(string desc)
	{
		// Reset clears the previous show before the label is added at the front of the animation
		// list.
		animationShowAttr.Reset();

		levelUpLabel.text = desc;
		animationShowAttr.AddOtherShow(levelUpLabel.transform,GameAnimationShowAttr.ShowInListPosition.front,true);
	}

}


// refer to Item
class GiftComparer : IComparer  
{
	// x need more higher priority than y
	public int Compare(System.Object x, System.Object y)  
	{
		// Orders gifts by ascending mParam1, then by larger mCount first, then by ascending mId.
		// Example: (mParam1 2, count 5, id 9), (2, 8, 3) and (1, 1, 7) sort as (1,1,7), (2,8,3),
		// (2,5,9). If either argument is null the result is 1.
		NormalItem itemX = x as NormalItem;
		NormalItem itemY = y as NormalItem;
		
		if(x == null || y == null)
		{
			return 1;
		}
		
		// less mParam1 has more priority
		if(itemX.mParam1 == itemY.mParam1)
		{
			// pre count has  more priority
			if(itemX.mCount == itemY.mCount)
			{
				// less Id has more priority
				return itemX.mId.CompareTo(itemY.mId);
			}
			else
			{
				return itemY.mCount.CompareTo(itemX.mCount);
			}
		}
		else
		{
			return itemX.mParam1.CompareTo(itemY.mParam1);
		}
	}
}
