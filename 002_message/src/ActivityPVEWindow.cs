/*
 * Fills pooled activity items from a list of activity entries, gives each one the render texture
 * at the same index and the controller's click delegates, then spreads their model loaders
 * sideways. Each loader's first position is remembered, so repeated calls place it at that base
 * plus 100 units per index. The grid is finally flagged to lay the items out again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityPVEWindow : UIBasePane
{
	[SerializeField]
	public UIPrefabPool itemPool;

	[SerializeField]
	public UIGridPlusComp container;

	[SerializeField]
	public UIButton ruleButton;

	/// <summary>
	/// Render textures are handed out by item index, so entry i uses avatarRT[i].
	/// </summary>
	[SerializeField]
	public RenderTexture[] avatarRT = new RenderTexture[3];

	//Controller event
	[HideInInspector]
	public ActivityPVEItem.OnClickInfoHandler onClickInfoHandler;

	[HideInInspector]
	public ActivityPVEItem.OnClickActivityItem onClickActItemHandler;

	[HideInInspector]
	public ActivityPVEItem.OnClickAddHandler onClickAddHandler;

	// Position each model loader had before it was first spread out, so repeated calls start from it.
	private Dictionary<Transform, Vector3> modelBasePositions = new Dictionary<Transform, Vector3>();

	public void SetData(List<ActivityDuplicate> activityList)
	{
		List<ActivityPVEItem> activityItemList = new List<ActivityPVEItem>();
		// The pool fills activityItemList through ref, so it can be indexed in step with
		// activityList.
		itemPool.SetSpawnCount<ActivityPVEItem>(activityList.Count, ref activityItemList);

		for(int i = 0; i < activityList.Count; i++)
		{
			activityItemList[i].SetData(activityList[i], avatarRT[i]);
			// Delegates are copied at this point, so the controller must assign its handlers
			// before calling SetData; a later assignment does not reach existing items.
			activityItemList[i].onClickInfoBtnHandler = onClickInfoHandler;
			activityItemList[i].onClickActivityItem = onClickActItemHandler;
			activityItemList[i].onClickAddBtnHandler = onClickAddHandler;

			Transform loaderTrans = activityItemList[i].modelLoader.transform;
			Vector3 oldPos;
			// The base is stored only the first time a loader is seen, so offsets never pile up: a
			// loader with base x 0 at index 2 lands at x 200 on every call.
			if (!modelBasePositions.TryGetValue(loaderTrans, out oldPos))
			{
				oldPos = loaderTrans.position;
				modelBasePositions[loaderTrans] = oldPos;
			}
			loaderTrans.position = new Vector3(oldPos.x + 100 * i, oldPos.y, oldPos.z);
		}	

		// Flags the grid to reposition its children once all items are filled.
		container.repositionNow = true;
	}

	public void UpdateCountItem()
	{

	}
}
