/*
 * Draws one reward slot in a carnival row. A slot shows either a fixed special icon that sends its
 * list of generals to a handler when tapped, or a pooled small item icon. Calling SetData again
 * switches a recycled slot between the two forms by toggling the icon, the item and the collider.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarnivalItemHead : MonoBehaviour
{
	/// <summary>
	/// Filled by the pool on the first normal SetData and kept so that special mode can hide it
	/// later.
	/// </summary>
	private GameSmallHeadItem item;
	public GameObject headIcon;
	public UIPrefabPool smallItemPool;
    public BoxCollider mBoxCollider;
    

    public SendSpecialRewardHandler onSendSpecialRewardHandler;

    public void SetData(bool isSp, GameSmallHeadItemVO vo, GameSmallHeadItem.OnGameSmallHeadItemClick OnGameSmallHeadItemClick, SendSpecialRewardHandler onSendSpecialRewardHandler = null, OpenServerSpecialReward specialReward = null, UIScrollView horiScrollView = null, UIScrollView verScrollView = null)
	{
		// Special mode: the collider is enabled so the slot itself is tappable.
		if(isSp)
		{
			mBoxCollider.enabled = true;
			NGUITools.SetActive(headIcon, true);
			if(item != null)
			{
				NGUITools.SetActive(item.gameObject, false);
			}
			// The closure uses the onSendSpecialRewardHandler parameter, not the field of the same
			// name, and sends specialReward.mGenerals when tapped.
			UIEventListener.Get(gameObject).onClick = delegate(GameObject go){
				if(onSendSpecialRewardHandler != null)//直接发送物品给你
				{
					onSendSpecialRewardHandler(specialReward.mGenerals);
				}
			};
		}
		else
		{
			// Normal mode: the collider is turned off so taps reach the small item icon instead of
			// this slot.
			mBoxCollider.enabled = false;
			NGUITools.SetActive(headIcon, false);
			item = smallItemPool.SetSpawnCount<GameSmallHeadItem>();
			NGUITools.SetActive(item.gameObject, true);
			if(vo != null && OnGameSmallHeadItemClick != null)
			{
				// Lets a drag that starts on the icon scroll both the horizontal reward strip and
				// the vertical list. AddMissingComponent reuses the component on recycled icons.
				UIBidirectionalDragScrollView scorllView = NGUITools.AddMissingComponent<UIBidirectionalDragScrollView>(item.gameObject);
				scorllView.horizontalScrollView = horiScrollView;
				scorllView.verticalScrollView = verScrollView;
				item.SetData(vo, OnGameSmallHeadItemClick,false);
			}
			else
			{
				LogWrapper.LogInfo("vo is null");
			}

		}
	}

	public delegate void SendSpecialRewardHandler(List<GeneralsTemplate> mGenerals);

}
