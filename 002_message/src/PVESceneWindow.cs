/*
 * Shows a scrollable world map built from 3D scene pages, with UI station items that follow the
 * buildings in those pages. SetData works out the furthest unlocked page and the page to focus on,
 * then calls Init. Init creates the scene and its camera, sizes the scroll widget and links scroll
 * movement to the camera position. It then loads the pages one per frame and spawns one station
 * item per building. After setup, Update moves the camera from the scroll fraction, and LateUpdate
 * projects each building's position onto its UI item.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using ArtSharedDll;
using Spark;

public class PVESceneWindow : UIBasePane {

	#region Common

	/// <summary>
	/// Called with every item, the sections and the index of the building just set up, so effects
	/// can be chosen per station.
	/// </summary>
	public delegate void SetEffectDelegate(List<PVEStationItem> buildingItems, List<PveSection> preSections, int buildingId);

	public UIScrollView scrollView;

	public PVEStationItem.OnPVEStationItemClick OnPVEStationItemClickHandler;

	public PVEStationItem.GetUserInfo GetUserInfo;

	private List<PVEStationItem> mStationItems = new List<PVEStationItem>();

	public LobbyBuildingConfigInfo config;

	public List<PVEStationItem> stationItems {
		get { return mStationItems; }
	}

	public UIPrefabPool stationItemPrefabPool;
	#endregion

	#region Scene Data

	public UIWidget w;
	public UIScrollView sv;

	private Vector3 oldPos;

	/// <summary>
	/// Scroll fraction, clamped to 0..1 wherever this class assigns it. It maps the camera from x =
	/// 0 to x = rightMaxPos - leftMaxPos.
	/// </summary>
	public float scrollPos {
		get { return xPos; }
		set { xPos = value; }
	}

	private float leftMaxPos = -1f;
	/// <summary>
	/// Overwritten in UpdatePos by the camPosX of the furthest unlocked page.
	/// </summary>
	private float rightMaxPos = 2.97f;

	private PVESceneData[] buildingDatas;
	public UIPrefabPool buildingItemPrefab;
		
	private int buildCount;

	public List<PVEStationItem> stationBuildingItems = new List<PVEStationItem>();

	public bool FinishInit {
		get;
		set;
	}

	public Transform leftAnchor;
	public Transform rightAnchor;


	private GameObject modelGo;
	private Camera modelCamera;

	/// <summary>
	/// Set by the next Init; Dispose keeps it for reuse or destroys it.
	/// </summary>
	private bool mCheckVirsion;
	private string sceneUrl = "Scene/shijieditu-Scene";

	private float xPos;

	public int maxSectionId {
		get { return mMaxSectionId; }
	}

	public PVEScenePageConfig pageConfig;

	/// <summary>
	/// Runs on each SetData. A first run builds everything. A later run on a cached scene only
	/// reactivates it and resets the scroll. It rebuilds the items only if the earlier build never
	/// finished.
	/// </summary>
	private void Init() {
		bool useAsync = true;

		FinishInit = false;
		if (null == modelGo) {
			LogWrapper.LogInfo("inistant scene");
			modelGo = ResourceManager.InstantiateGameObject("Scene/shijieditu");
			modelCamera = modelGo.GetComponentInChildren<Camera>();
			SetViewPortToCamera(modelCamera);
			UpdatePos();
			// The points 8 units beyond each end give the map some margin before they are
			// converted to screen space.
			Vector3 leftPos = modelCamera.WorldToScreenPoint(new Vector3(leftMaxPos - 8f, 0f));
			Vector3 rightPos = modelCamera.WorldToScreenPoint(new Vector3(rightMaxPos + 8f, 0f));

			UIRoot mRoot = NGUITools.FindInParents<UIRoot>(transform);
			float dis = Vector3.Distance(leftPos, rightPos) * mRoot.pixelSizeAdjustment;
			// Example: if the projected span is 3000 px at an adjustment of 1, the widget is 3000
			// wide, unless the screen is wider.
			w.width = (int)Mathf.Max(Screen.width * mRoot.pixelSizeAdjustment, dis);
			sv.panel.SetAnchor(Camera.main.gameObject, 0, 0, 0, 0);
			sv.ResetPosition();

			// Stored before drags so onClipMove can measure the offset from here.
			oldPos = sv.transform.localPosition;
			sv.SetDragAmount(xPos , 0, false);
			Update();
			// Turns the panel offset back into a fraction of the scrollable length (widget width
			// minus clip width). If these are equal, the divisor would be zero, so the clip width
			// is used.
			sv.panel.onClipMove = (p) => {
				if (dis != sv.panel.baseClipRegion.z) {
					xPos = -(sv.transform.localPosition.x - oldPos.x) / Mathf.Abs(dis - sv.panel.baseClipRegion.z);
				} else {
					xPos = -(sv.transform.localPosition.x - oldPos.x) / Mathf.Abs(sv.panel.baseClipRegion.z);
				}
			};
			
			// The callback runs once the last extra page is created. Only then do the buildings
			// for all unlocked pages exist to be collected.
			StartCoroutine(CreatScenePart(() => {
				sceneInit = true;
				Update();
				if (useAsync) {
					InitBuildingItemAsync();
				}
				else {
					InitBuildingItem();
					LateUpdate();
					FinishInit = true;
				}
			}));
		} else {
			NGUITools.SetActive(modelGo, true);
			UpdatePos();
			sv.SetDragAmount(xPos, 0, false);
			
			if (!FinishInit) {
				if (useAsync) {
					InitBuildingItemAsync();
				}
				else {
					InitBuildingItem();
					LateUpdate();
					FinishInit = true;
				}
			}
		}
	}

	/// <summary>
	/// Example: leftMaxPos -1, max page camPosX 4, current page camPosX 2 gives 2 / 5 = 0.4.
	/// </summary>
	private void UpdatePos() {
		rightMaxPos = pageConfig.elements[mMaxScenePageIndex].camPosX;
		scrollPos = pageConfig.elements[mScenePageIndex].camPosX / (rightMaxPos - leftMaxPos);
		if (scrollPos < 0) {
			scrollPos = 0;
		}
		if (scrollPos > 1) {
			scrollPos = 1;
		}
		UpdateModelCamPos();
	}

	private void Update() {
		if (sceneInit) {
			UpdateModelCamPos();
		}
	}

	private void UpdateModelCamPos() {
		// Values slightly outside 0..1 (down to -0.1, up to 1.1) still move the camera, which
		// allows for drag overshoot. Values further out leave it in place.
		if (xPos <= 1.1f && xPos >= -0.1f) {
			float leftPos = (rightMaxPos - leftMaxPos) * xPos;
			Vector3 pos = new Vector3(leftPos, modelCamera.transform.localPosition.y, modelCamera.transform.localPosition.z);
			modelCamera.transform.localPosition = pos;
		} else {
			return;
		}
	}

	
	private bool sceneInit = false;
	void LateUpdate() {
		if (sceneInit) {
			UpdateBuildingItemPos();
		}
	}


	/// <summary>
	/// Creates the focused page at once and every other unlocked page one per frame. It fires cb
	/// only once, after the last of them. With a single page (index 0), cb fires at once.
	/// </summary>
	private IEnumerator CreatScenePart(UIVoidDelegate cb) {

		InstScenePart(mScenePageIndex);
		if (mMaxScenePageIndex == 0) {
			if (cb != null) {
				cb();
			}
		}
		for (int i = 0; i <= this.mMaxScenePageIndex; i++) {
			if (i != this.mScenePageIndex) {
				InstScenePart(i);
				// When the focused page is the last one, the loop's final create is at max - 1, so
				// cb fires there.
				if (this.mScenePageIndex == this.mMaxScenePageIndex) {
					if (i == this.mMaxScenePageIndex - 1) {
						if (cb != null) {
							cb();
						}
					}
				} else if (i == this.mMaxScenePageIndex) {
					if (cb != null) {
						cb();
					}
				}
				yield return 1;
			}
		}
	}

	/// <summary>
	/// Page i is loaded from sceneUrl plus "0" plus i+1, then attached under modelGo.
	/// </summary>
	private void InstScenePart(int i) {

		UnityEngine.Object instBuilding = ResourceManager.LoadResource(this.sceneUrl + "0" + (i+1));
		GameObject building = Instantiate(instBuilding) as GameObject;
		GameHelper.AttachObjectAtOrigin(modelGo.transform, building.transform, false, false);
	}
			   
	/// <summary>
	/// Moves the camera to an absolute x and syncs the scroll bar. Example: camPosX 2 over a span
	/// of 4 gives 0.5.
	/// </summary>
	public void SetStageMoveValue(float camPosX) {
		modelCamera.transform.localPosition = new Vector3(camPosX, modelCamera.transform.localPosition.y, modelCamera.transform.localPosition.z);
		float v = camPosX / (rightMaxPos - leftMaxPos);
		if (v < 0) {
			v = 0;
		}

		if (v > 1) {
			v = 1;
		}

		sv.SetDragAmount(v, 0, false);
		xPos = v;
	}
	

	/// <summary>
	/// Called by the pool for each spawned item. buildingId indexes the sorted buildingDatas and
	/// the sections alike. Items beyond the section count stay hidden. The first position is set
	/// here so the item does not appear at the origin for a frame.
	/// </summary>
	private void BuildingCallback(int buildingId, bool finishAll) {

		int c = mPveSections.Count;
		PVEStationItem buildingItem = stationBuildingItems[buildingId];
		PVESceneData buildTarget = buildingDatas[buildingId];
		buildingItem.buildingType = buildTarget.buildingTag;
		buildingItem.getUserInfo = GetUserInfo;
		if (buildingId < c) {
			buildingItem.SetData(mPveSections[buildingId], buildTarget);
		}

		NGUITools.SetActive(buildingItem.gameObject, buildingId < c);

		buildingItem.onPVEStationItemClickHandler = OnPVEStationItemClickHandler;

		buildingItem.GetComponent<UIDragScrollView>().scrollView = sv;

		AddColliderByConfig(buildingItem);

		buildScreenPos = modelCamera.WorldToScreenPoint(buildTarget.uiTarget.transform.position);
		
		buildingItem.transform.position = UICamera.mainCamera.ScreenToWorldPoint(new Vector3(buildScreenPos.x, buildScreenPos.y));

		if (SetEffectDelegateHandler != null) {
			SetEffectDelegateHandler(stationBuildingItems, mPveSections, buildingId);
		}
		if (finishAll) {
			FinishInit = true;
		}
	}

	private void InitBuildingItemAsync() {
		buildingDatas = modelGo.GetComponentsInChildren<PVESceneData>();
		// Sorting by buildingTag gives a fixed order, so index i always pairs building i with
		// section i.
		Array.Sort(buildingDatas, new StationTypeComparable());

		buildCount = buildingDatas.Length;
		// Spawns buildCount items over time and calls BuildingCallback for each one. FinishInit is
		// set when the pool reports the final one.
		StartCoroutine((IEnumerator)buildingItemPrefab.SetSpawnCountAsync<PVEStationItem>(buildCount, stationBuildingItems, 3f, BuildingCallback));
	}

	/// <summary>
	/// Same pairing as BuildingCallback, done in one pass. The positions are left to the next
	/// LateUpdate.
	/// </summary>
	private void InitBuildingItem() {
		buildingDatas = modelGo.GetComponentsInChildren<PVESceneData>();
		Array.Sort(buildingDatas, new StationTypeComparable());

		buildCount = buildingDatas.Length;
		buildingItemPrefab.SetSpawnCount(buildCount, ref stationBuildingItems);
		int mPveSectionCount = mPveSections.Count;
		for (int i = 0; i < buildCount; i++) {
			PVEStationItem buildingItem = stationBuildingItems[i];
			PVESceneData buildTarget = buildingDatas[i];
			buildingItem.buildingType = buildTarget.buildingTag;
			buildingItem.getUserInfo = GetUserInfo;

			if (i < mPveSectionCount) {
				buildingItem.SetData(mPveSections[i], buildTarget);
			}

			NGUITools.SetActive(buildingItem.gameObject, i < mPveSectionCount);

			buildingItem.onPVEStationItemClickHandler = OnPVEStationItemClickHandler;

			buildingItem.GetComponent<UIDragScrollView>().scrollView = sv;

			AddColliderByConfig(buildingItem);

			if (SetEffectDelegateHandler != null) {
				SetEffectDelegateHandler(stationBuildingItems, mPveSections, i);
			}
		}

	}

	private Vector3 buildScreenPos;
	private PVEStationItem buildingItem;
	private PVESceneData buildingData;
	private void UpdateBuildingItemPos() {
		// Items can lag behind buildingDatas while spawning asynchronously, so only the pairs that
		// exist are moved.
		int c = Mathf.Min(stationBuildingItems.Count, buildingDatas.Length);
		for (int i = 0; i < c; i++) {
			buildingItem = stationBuildingItems[i];
			buildingData = buildingDatas[i];
			// Projects the building through the scene camera to the screen, then back into UI
			// world space. The depth is dropped.
			buildScreenPos = modelCamera.WorldToScreenPoint(buildingData.uiTarget.transform.position);
			buildingItem.transform.position = UICamera.mainCamera.ScreenToWorldPoint(new Vector3(buildScreenPos.x, buildScreenPos.y));
		}
	}

	private int mMaxSectionId = 0;
	/// <summary>
	/// Adds BoxColliders until the item has as many as its config entry lists, so a reused item
	/// gains no duplicates. It also records the number of configured building types as
	/// maxSectionId.
	/// </summary>
	private void AddColliderByConfig(PVEStationItem buildingItem) {
		mMaxSectionId = config.buildingsList.Count;
		BuildingColliderConfig colliderConfig = config.buildingsList.Find(p => p.type == buildingItem.buildingType.ToString());
		if (colliderConfig != null) {
			int cpCount = colliderConfig.centerPosList.Count;
			{
				int childCount = buildingItem.GetComponents<BoxCollider>().Length;
				for (int i = 0; i < cpCount - childCount; i++) {
					BoxCollider boxCollider = buildingItem.gameObject.AddComponent<BoxCollider>();
					boxCollider.center = colliderConfig.centerPosList[i];
					boxCollider.size = colliderConfig.sizeList[i];
				}
			}

		}
	}

	private void SetViewPortToCamera(Camera ca) {
		var sceneViewport = NGUITools.AddMissingComponent<UISceneViewport>(ca.gameObject);
		sceneViewport.topLeft = leftAnchor;
		sceneViewport.bottomRight = rightAnchor;
	}

	#endregion

	#region Data Set

	private List<PveSection> mPveSections;
	private int mMaxScenePageIndex;		//构建页面最大数量 从0开始
	public SetEffectDelegate SetEffectDelegateHandler;
	/// <summary>
	/// Example with page counts [5,5,5] and 5 sections passed: the sum reaches 5 at page 0. Since 5
	/// != total and passed == 5, the max page becomes 1 and the next page opens. If no page covers
	/// the passed count, the max page keeps its old value.
	/// </summary>
	public void SetData(List<PveSection> pveSections, PveSection targetSection) {
		mPveSections = pveSections;
		PVEScenePageConfigElement[] PageConfigs = pageConfig.elements;
		int pageCount = PageConfigs.Length;

		int currentTargetSececiont = mPveSections.FindAll(p => p.HasPassed()).Count;
		LogWrapper.LogCritical(mPveSections.Count + "currentTargetSececiont" + currentTargetSececiont);
		int stationCount = 0;
		for (int i = 0; i < pageCount; i++) {
			stationCount += PageConfigs[i].pageStationCount;
			if (currentTargetSececiont <= stationCount) {
				mMaxScenePageIndex = i;
				break;
			}
		}
		LogWrapper.LogCritical(currentTargetSececiont + "sCount" + stationCount);
		if (stationCount != mPveSections.Count) {
			if (currentTargetSececiont == stationCount) {
				mMaxScenePageIndex++;
			}
		}
		if (targetSection == null) {
			mScenePageIndex = mMaxScenePageIndex;
		} else {
			// A section missing from the list gives -1, so 0 <= stationCount picks page 0.
			int secIndex = mPveSections.IndexOf(targetSection);
			stationCount = 0;
			for (int i = 0; i < pageCount; i++) {
				stationCount += PageConfigs[i].pageStationCount;
				if (secIndex + 1 <= stationCount) {
					mScenePageIndex = i;
					break;
				}
			}
		}
		Init();
	}

	private int mScenePageIndex;			//定位页面
	#endregion

	/// <summary>
	/// A cached scene is only hidden, and sceneInit stays true. Otherwise the scene is destroyed,
	/// and the next Init rebuilds it.
	/// </summary>
	public void Dispose() {
		LogWrapper.LogInfo("cacheSceneUI" + cacheUI);
		if (cacheUI) {
			modelGo.gameObject.SetActive(false);
		}
		else {
			NGUITools.Destroy(modelGo);
			modelGo = null;
			sceneInit = false;
		}
	}

	/// <summary>
	/// Destroys the scene if this pane goes away without Dispose.
	/// </summary>
	void OnDestroy() {
		if (null != modelGo) {
			NGUITools.Destroy(modelGo);
			modelGo = null;
		}
	}
}
