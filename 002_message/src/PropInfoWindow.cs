/*
 * Prop detail pane holding the confirm, close and go-give buttons; both SetData overloads forward
 * to the info item.
 */
using UnityEngine;

public class PropInfoWindow : UIBasePane
{
	public PropItemInfoItem propItemInfoItem;
    public UIButton confirmBt;
    public UIButton closedBt;
	public UIButton goGiveBt;
    
    public void SetData(PropItemVO vo) 
    {
		propItemInfoItem.SetData(vo, true);
	}

	public void SetData(PropShopItemVO vo)
	{ 
		propItemInfoItem.SetData(vo);	
	}
}
