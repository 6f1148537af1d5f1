/*
 * Fills the normal-use confirm window with the item details, its transDesc text and the action
 * label for its item type.
 */
using UnityEngine;
using UnityEngine.UI;
using ArtSharedDll;

public class PropNormalUseConfirmWindow : UIBasePane
{
	public PropItemInfoItem propItemInfoItem;
	public UIButton cancleBt;
	public UIButton useBt;
	public UILabel transLabel;
	public UILabel btnNameLable;

	public void SetData(PropItemVO vo)
	{
		propItemInfoItem.SetData(vo);
		transLabel.text = vo.transDesc;
		btnNameLable.text = PropItemCommon.GetBtnName(vo);
	}
}
