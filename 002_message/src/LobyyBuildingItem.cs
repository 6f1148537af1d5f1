/*
 * Shows one lobby building as a clickable item whose look is picked by a style state. SetData
 * records the building tag and sets draw depth and name sprite. It also adds any box colliders
 * that the matching collider config asks for, then applies the open or locked state. A click
 * reports the building tag through the handler delegate.
 */
using System;
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;

public class LobyyBuildingItem : UIStyleStateItem
{
	public LobbyMainData.Building buildingType;
	public UISprite buildingNameSpr;
	public UIWidget depthWidget;
	public OnClickBuildingItemHandler onClickBuildingItemHandler;
	public UIPaintAllWidgets paintAllWidgets;
	/// <summary>
	/// Only SetData sets this, so a later UpdataBuildingState call reuses the last value.
	/// </summary>
	private bool mhaveNewMessage;

	public delegate void OnClickBuildingItemHandler(LobbyMainData.Building type);

	public enum State
	{
		normal,
		locked,
		message,//有新消息
	}
	private State mState;


	public void SetData(LobbyMainData buildingData, List<BuildingColliderConfig> configs, bool isOpen, bool haveNewMessage)
	{
		this.buildingType = buildingData.buildingTag;
		// The depth is the local z position cast to int, so z 12.7 gives depth 12.
		this.depthWidget.depth = (int)buildingData.transform.localPosition.z;
		this.buildingNameSpr.spriteName = GetBuildingName(buildingData.buildingTag);
		this.buildingNameSpr.MakePixelPerfect();

		mhaveNewMessage = haveNewMessage;

		// The config is matched by comparing its type string with the enum name of the building
		// tag.
		BuildingColliderConfig config = configs.Find(delegate (BuildingColliderConfig p)
		{
			return p.type == buildingData.buildingTag.ToString();
		});
		if (config != null)
		{
			int boxColliderCount = config.centerPosList.Count;
			int existCount = gameObject.GetComponents<BoxCollider>().Length;

			// Only the missing colliders are added, so repeated SetData calls do not pile them up.
			// With 3 configured and 2 present, 1 is added using the entries at index 0 of the
			// center and size lists.
			for (int i = 0; i < boxColliderCount - existCount; i++)
			{
				BoxCollider collider = gameObject.AddComponent<BoxCollider>();
				collider.center = config.centerPosList[i];
				collider.size = config.sizeList[i];
			}
		}

		UpdataBuildingState(isOpen);
	}

	//更新建筑状态
	public void UpdataBuildingState(bool isOpen)
	{
		// An open building shows normal, or message when new content was flagged, with its widgets
		// restored. A closed one is locked and grayed.
		if (isOpen)
		{
			mState = State.normal;
			if (mhaveNewMessage)
			{
				mState = State.message;
			}
			paintAllWidgets.ResetAllWidget();
		}
		else
		{
			mState = State.locked;
			paintAllWidgets.GrayAllWidgets();
		}
		// The style state is the enum name, which matches the State type returned by stateType.
		styleState = mState.ToString();
	}

	/// <summary>
	/// Maps a building tag to its name sprite. Tags not listed give an empty sprite name.
	/// </summary>
	string GetBuildingName(LobbyMainData.Building buildType)
	{
		switch (buildType)
		{
		case LobbyMainData.Building.dujie: return "dujie";
		case LobbyMainData.Building.huanjin: return "huanjing";
		case LobbyMainData.Building.huodongfuben: return "lilianzhidi";
		case LobbyMainData.Building.juxiantai: return "yulingge";
		case LobbyMainData.Building.lianhualu: return "lianhualu";
		case LobbyMainData.Building.lingtaiyanwu: return "lingtaiyanwu";
		case LobbyMainData.Building.lingxiu: return "lingxiu";
		case LobbyMainData.Building.shenmishangdian: return "shenmishagndian";
		case LobbyMainData.Building.shijieboss: return "shagngushenshou";
		case LobbyMainData.Building.shilianta: return "shilianta";
		case LobbyMainData.Building.tianmoge: return "tianmoge";
		case LobbyMainData.Building.zhanxin: return "zhanxingtai";
		case LobbyMainData.Building.zongmen: return "zongmen";
		case LobbyMainData.Building.yuanhu: return "xianlv";
		default: return string.Empty;
		}
	}

	/// <summary>
	/// Called by NGUI's click message on this object's colliders.
	/// </summary>
	void OnClick()
	{
		if (onClickBuildingItemHandler != null)
		{
			onClickBuildingItemHandler(buildingType);
		}
	}

	protected override Type stateType
	{
		get
		{
			return typeof(State);
		}
	}
}
