/*
 * Shows general entries in a paged dynamic scroll and sets paging and swiping by state. SetData
 * first stores the state name for style switching. Outside inceptGeneral, it then pushes the state
 * and callbacks into every pooled item, binds the data, scrolls to the selected index and wires
 * the page buttons to the swipe component. The inceptGeneral state skips that setup and only fills
 * the model loader with the first card.
 */
using System.Collections;
using UnityEngine;

public class GeneralNormalInfoWindow : UIBasePane
{
    public UIDynamicScorllComp dynamicScrollComp;

    public UISwipeComp swipComp;

    public UIButton leftPageBt;

    public UIButton rightPageBt;
	
    public GeneralNormalInfoItem.OnCloseHandler onCloseHandler;

    public GeneralSkillInfosItem.OnGetBuffInfoHandler onGetBuffInfoHandler;
	
	public GeneralCardModelLoaderItem generalModelInfoItem;
	
	public GameObject maskContainer;

	public GameObject effectGo;
	
	public UIButton fallBt;	

    /// <summary>
    /// Style switcher; it receives the state's name so visuals follow the current state.
    /// </summary>
    public GeneralNormalInfoWindowState gnState;

    public void SetData(ArrayList arr, int curSelectIndex, GeneralNormalInfoState itemState)
    {
        this.gnState.styleState = itemState.ToString();
        if (itemState != GeneralNormalInfoState.inceptGeneral)
        {
            // Items need their state and callbacks before SetGameItemData, because they read
            // mItemState while binding.
            SetDynamicItemsParam(itemState);
            dynamicScrollComp.SetGameItemData(arr);
            dynamicScrollComp.SetDragAmount(curSelectIndex);
            swipComp.Init(true);
            EventDelegate.Set(leftPageBt.onClick, () => 
            {
                swipComp.PageUp();
            });
            EventDelegate.Set(rightPageBt.onClick, () => 
            {
                swipComp.PageDown();
            });
            // Button enabling follows the swipe component's page limits, both now and after each
            // page change.
            rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
            leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;                                               
            swipComp.pcc.pageChangeHandler = (curPageIndex, state) => 
            {			
                // Resets each item's skill scroll position when the page changes.
                ResetDynamicItems();
                rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
                leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;                   
            };
        }
        switch(itemState)
        {
            case GeneralNormalInfoState.unHaveGeneral:
            case GeneralNormalInfoState.unHaveChips:
            case GeneralNormalInfoState.cardMapInfo:              
            // These single-entry states lock both scrolling and swiping; the general and chips
            // states allow both.
            dynamicScrollComp.scrollView.enabled = false;         
            swipComp.disableSwipe = UISwipeComp.SwipeDirection.all;
            break;
        case GeneralNormalInfoState.general:
        case GeneralNormalInfoState.chips:
            dynamicScrollComp.scrollView.enabled = true;          
            swipComp.disableSwipe = UISwipeComp.SwipeDirection.none;
            break;
        case GeneralNormalInfoState.inceptGeneral:
            // Expects the first element to be a GeneralsCard, as the controller's card overload
            // supplies.
            GeneralsCard card = arr[0] as GeneralsCard;
            generalModelInfoItem.SetData(card,true);
            break;
        }
    }

	private void SetDynamicItemsParam(GeneralNormalInfoState state)
	{
		int dyItemLength = dynamicScrollComp.dynamicItems.Length;		
		for(int i = 0; i < dyItemLength; ++i)
		{
			// Each pooled item is expected to be a GeneralNormalInfoItem; any other type becomes
			// null through the as cast.
			GeneralNormalInfoItem item = dynamicScrollComp.dynamicItems[i] as GeneralNormalInfoItem;
			item.itemState = state;
			item.onGetBuffInfoHandler = onGetBuffInfoHandler;
			item.onCloseHandler = onCloseHandler;
		}
	}
	
	private void ResetDynamicItems()
	{
		int dyItemLength = dynamicScrollComp.dynamicItems.Length;		
		for(int i = 0; i < dyItemLength; ++i)
		{
			GeneralNormalInfoItem item = dynamicScrollComp.dynamicItems[i] as GeneralNormalInfoItem;
			item.generalSkillInfosItem.ResetSkillScrollView();
		}		
	}
}
