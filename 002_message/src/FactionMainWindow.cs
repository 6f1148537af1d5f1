/*
 * Renders the faction main screen: labels for name, level, members, build value and announcement,
 * plus a spawned 3D scene whose buildings carry overlay items. The first SetData instantiates the
 * asset spawner and scene, sizes a scroll view to the scene's on-screen width, and creates one
 * item per FactioMainData found; later calls only reactivate the scene and refresh the item
 * states. Scrolling updates xPos, which Update passes to the view depth emulator, while LateUpdate
 * keeps each item over its building. Dispose and OnDestroy hide or destroy the spawned scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class FactionMainWindow : UIBasePane
{
    public string sceneURL = "Scene/zongmen";
    /// <summary>
    /// Supplied by the controller; returns the hall level a building needs, which is compared with
    /// mHall.mLevel to decide isOpen.
    /// </summary>
    public delegate int GetOpenNeedHallLevel(ArtSharedDll.FactioMainData.Building buildingType);

    const float leftMaxPos = 0.9f;
    const float rightMaxPos = 1.07f;

    public UILabel factionName;
    public UIButton btnFactionNameEditor;
    public UILabel factionLevel;
    public UILabel factionMemberInfo;
    public UILabel factionConstructValue;

    public UIButton btnFactionRank;
    public UIButton btnFactionEventLog;
    public UIButton btnFactionNote;
    public UIRichText factionEnounceContent;
    public BoxCollider enounceCollider;

    public UIButton chatBtn;

    /// <summary>
    /// Scroll position as a fraction of the scrollable width, starting at 0.5;
    /// OnScrollViewMoveHandler writes it and Update reads it.
    /// </summary>
    private float xPos = 0.5f;
    public GetOpenNeedHallLevel getOpenNeedHallLevel;

    public UIWidget w;
    public UIScrollView sv;
    /// <summary>
    /// Scroll view local position right after ResetPosition; xPos is measured from this origin.
    /// </summary>
    private Vector3 oldPos;

    public List<FactionBuildingItem> factionBuildingItems = new List<FactionBuildingItem>();

    ViewDepthEmulator mVdEmu;

    /// <summary>
    /// 场景预设，将加载scene/zongmen和背影喜欢的预设space到AssetSpawner/BGSceneParent下
    /// </summary>
    public GameObject assetSpawnerPrefab;
    private AssetSpawner mAsp;
    private ArtSharedDll.MatchSceneData matchSceneData;
    private ArtSharedDll.FactioMainData[] factionDatas;
    private BuildingOutLinePostEffect mBuildOutLinePostEffect;
    public Transform leftAnchor;
    public Transform rightAnchor;

    public UIPrefabPool buildingPrefabPool;

    /// <summary>
    /// Scene width in UI units, computed once in SetData and used both as the content width of w
    /// and in the xPos divisor.
    /// </summary>
    private float spaceWidth;

    public List<Vector3> buildingPostions;

    public LobbyBuildingConfigInfo configAsset;
    public FactionBuildingItem.OnFactionBuildingItemClick onFactionBuildingItemClick;

    bool init = false;
    MyFactionInfo mMyFactionInfo;
    int buildCount;
    int mPvEUpgradeNeedBuild;
    bool mFactionPveOpen;

    public void SetData(MyFactionInfo myFactionInfo, int pvEUpgradeNeedBuild, bool factionPveOpen)
    {
        mPvEUpgradeNeedBuild = pvEUpgradeNeedBuild;
        mFactionPveOpen = factionPveOpen;

        // The name editing button and the announcement collider are enabled only for FP_Leader.
        NGUITools.SetActive(btnFactionNameEditor.gameObject, myFactionInfo.mPosition == FactionPosition.FP_Leader);
        enounceCollider.enabled = myFactionInfo.mPosition == FactionPosition.FP_Leader;
        mMyFactionInfo = myFactionInfo;
        factionName.text = mMyFactionInfo.mBaseInfo.mFactionName;
        factionLevel.text = "Lv." + mMyFactionInfo.mBaseInfo.mFactionLevel;
        factionMemberInfo.text = myFactionInfo.mBaseInfo.mCurMemberCount + "/" + myFactionInfo.mBaseInfo.mMaxMemberCount;
        factionConstructValue.text = myFactionInfo.mFactionbuilding.ToString();
        factionEnounceContent.text = DesplayEnounceString(myFactionInfo.mBaseInfo.mPublishInfo);

        //init scene and data
        if (null == mAsp)
        {
            // Only the first call builds the scene; mAsp being set marks that the scene exists.
            mAsp = (Object.Instantiate(assetSpawnerPrefab) as GameObject).GetComponent<AssetSpawner>();
            matchSceneData = NGUITools.AddChild(mAsp._BGSceneParent.gameObject, ResourceManager.LoadResource(sceneURL) as GameObject).GetComponent<ArtSharedDll.MatchSceneData>();
            mVdEmu = mAsp._BGSceneParent.gameObject.GetComponent<ViewDepthEmulator>();


            var cam = mAsp._mainCamera;
            SetViewPortToCamera(cam);
            mBuildOutLinePostEffect = cam.GetComponent<BuildingOutLinePostEffect>();

            // Two fixed world x positions are projected to screen, and the end one grows with the
            // camera's orthographicSize. Their pixel distance, scaled by pixelSizeAdjustment,
            // gives the scene width in UI units.
            var screenWorldSpaceStart = cam.WorldToScreenPoint(new Vector3(18.567f, 0));
            var screenWorldSpaceEnd = cam.WorldToScreenPoint(new Vector3(22.0741f + 3.5555556f * cam.orthographicSize, 0));
            spaceWidth = Vector3.Distance(screenWorldSpaceStart, screenWorldSpaceEnd) * NGUITools.FindInParents<UIRoot>(transform).pixelSizeAdjustment;
            w.width = (int)spaceWidth;

            // The panel is anchored and reset before oldPos is taken, so xPos is zero at that
            // reset position.
            sv.panel.SetAnchor(Camera.main.gameObject, 0, 0, 0, 0);
            sv.ResetPosition();
            oldPos = sv.transform.localPosition;

            mVdEmu.FindBGSceneNode();
            // Applies the starting xPos of 0.5, then calls Update at once so the emulator receives
            // that position immediately.
            sv.SetDragAmount(xPos, 0, false);
            Update();

            sv.panel.onClipMove = OnScrollViewMoveHandler;

            InitBuildingItem();
            // Called directly so the new items are placed over their buildings right after they
            // are created.
            LateUpdate();
        }
        else
        {
            NGUITools.SetActive(mAsp.gameObject, true);
            // Later calls reuse the existing scene and items and only recompute the levels and
            // flags.
            UpdataBuildingState();
        }
    }
    /// <summary>
    /// Converts the scroll offset into a fraction of the distance the content can move, which is
    /// spaceWidth minus the clip width. Example: with spaceWidth 2000, a clip width of 1000 and the
    /// view moved 500 to the left, xPos is 0.5. When the two widths are equal that range is zero,
    /// so the clip width is used as the divisor instead.
    /// </summary>
    private void OnScrollViewMoveHandler(UIPanel p)
    {
        if (spaceWidth != sv.panel.baseClipRegion.z)
        {
            xPos = -(sv.transform.localPosition.x - oldPos.x) / Mathf.Abs(spaceWidth - sv.panel.baseClipRegion.z);
        }
        else
        {
            xPos = -(sv.transform.localPosition.x - oldPos.x) / Mathf.Abs(sv.panel.baseClipRegion.z);
        }
    }

    /// <summary>
    /// Maps xPos to v = 0.9 + 0.17 * xPos and passes v * 20.63 to the emulator. It returns early
    /// when v is at or below 0.8 or at or above 1.17, which is xPos at or below about -0.59 or at
    /// or above about 1.59. Example: xPos 0.5 gives v 0.985 and an emulated value of about 20.32.
    /// </summary>
    private void Update()
    {
        if (leftMaxPos + 0.17f * xPos <= leftMaxPos - 0.1f)
            return;
        if (leftMaxPos + 0.17f * xPos >= rightMaxPos + 0.1f)
            return;
        if (null != mVdEmu)
        {
            mVdEmu.Emulate((leftMaxPos + 0.17f * xPos) * 20.63f);
        }
    }

    private void LateUpdate()
    {
        UpdateBuildingItemPos();
    }

    void SetViewPortToCamera(Camera ca)
    {
        UISceneViewport port = NGUITools.AddMissingComponent<UISceneViewport>(ca.gameObject);
        port.topLeft = leftAnchor;
        port.bottomRight = rightAnchor;
    }

    void InitBuildingItem()
    {
        // Items are paired with scene buildings by index, so the pool is sized to the number of
        // FactioMainData components found.
        factionDatas = mAsp._BGSceneParent.GetComponentsInChildren<ArtSharedDll.FactioMainData>();
        buildCount = factionDatas.Length;
        LogWrapper.LogInfo("buildCount" + buildCount);
        buildingPrefabPool.SetSpawnCount<FactionBuildingItem>(buildCount, ref factionBuildingItems);

        for (int i = 0; i < buildCount; i++)
        {
            var buildingItem = factionBuildingItems[i];
            var buildingData = factionDatas[i];
            // getOpenNeedHallLevel must already be set at this point; a result of int.MaxValue
            // keeps the building closed at any hall level.
            bool isOpen = mMyFactionInfo.mHall.mLevel >= getOpenNeedHallLevel(buildingData.buildingTag);//id  广场所建筑

            int buildingLevel = 1;
            bool upgrade = BuildCanUpgrade(buildingData.buildingTag, ref buildingLevel);

            buildingItem.SetData(buildingData, mAsp._mainCamera, buildingLevel, configAsset.buildingsList, isOpen, upgrade);
            buildingItem.onFactionBuildingItemClick = onFactionBuildingItemClick;
            buildingItem.GetComponent<UIDragScrollView>().scrollView = sv;
            // buildingItem and buildingData are declared inside the loop, so each press handler
            // keeps its own building. A press turns on the outline effect and moves that
            // building's objects tagged Outline to the OutLine layer; a release turns the effect
            // off and moves them to Default.
            UIEventListener.Get(buildingItem.gameObject).onPress = (go, isPress) =>
            {
                LogWrapper.LogInfo(buildingItem.gameObject.name + "press me" + isPress);
                if (isPress)
                {
                    mBuildOutLinePostEffect.enabled = true;
                    SetLayer(buildingData.gameObject, LayerMask.NameToLayer("OutLine"), "Outline".ToString());
                }else 
                {
                    mBuildOutLinePostEffect.enabled = false;
                    SetLayer(buildingData.gameObject, LayerMask.NameToLayer("Default"), "Outline".ToString());
                
                }
            };
        }
    }

    /// <summary>
    /// Sets buildingLevel from the faction info and returns true when the building's upgrade cost
    /// is at most mFactionbuilding and its level is below 20. zongmenMiJing uses the cost passed to
    /// SetData and is never upgradable while the PvE flag is off; zongmenYaoWu keeps the caller's
    /// level of 1 and returns false. Example: a hall cost of 500, a build value of 600 and level 5
    /// give true.
    /// </summary>
    bool BuildCanUpgrade(ArtSharedDll.FactioMainData.Building building, ref int buildingLevel)
    {
        bool upgrade = false;

        switch (building)
        {
            case ArtSharedDll.FactioMainData.Building.zongmenDaDian:
                buildingLevel = mMyFactionInfo.mHall.mLevel;
                upgrade = mMyFactionInfo.mHall.mUpgradeNeedBuild <= mMyFactionInfo.mFactionbuilding && buildingLevel < 20;
                break;
            case ArtSharedDll.FactioMainData.Building.zongmenMiJing:
                buildingLevel = mMyFactionInfo.mVirtualLevel;
                if (mFactionPveOpen)
                {
                    upgrade = mPvEUpgradeNeedBuild <= mMyFactionInfo.mFactionbuilding && buildingLevel < 20;
                }
                else
                {
                    upgrade = false;
                }

                break;
            case ArtSharedDll.FactioMainData.Building.zongmenCangBaoGe:
                buildingLevel = mMyFactionInfo.mShopLevel;
                upgrade = mMyFactionInfo.mShop.mUpgradeNeedBuild <= mMyFactionInfo.mFactionbuilding && buildingLevel < 20;
                break;
            case ArtSharedDll.FactioMainData.Building.zongmenYaoWu:

                break;
            case ArtSharedDll.FactioMainData.Building.zongmenShengDi:
                buildingLevel = mMyFactionInfo.mRespectLevel;
                upgrade = mMyFactionInfo.mRespect.mUpgradeNeedBuild <= mMyFactionInfo.mFactionbuilding && buildingLevel < 20;
                break;
        }
        return upgrade;
    }

    /// <summary>
    /// Recomputes the same per-building state as InitBuildingItem, without rebinding the click,
    /// drag or press handlers.
    /// </summary>
    void UpdataBuildingState()
    {
        for (int i = 0; i < buildCount; i++)
        {
            var buildingItem = factionBuildingItems[i];
            var buildingData = factionDatas[i];

            int buildingLevel = 1;
            bool isOpen = mMyFactionInfo.mHall.mLevel >= getOpenNeedHallLevel(buildingData.buildingTag);//id  广场所建筑
            bool upgrade = BuildCanUpgrade(buildingData.buildingTag, ref buildingLevel);
            buildingItem.SetData(buildingData, mAsp._mainCamera, buildingLevel, configAsset.buildingsList, isOpen, upgrade);
        }
    }
    /// <summary>
    /// Fields reused by UpdateBuildingItemPos on every call in place of loop locals.
    /// </summary>
    FactionBuildingItem buildingItem;
    ArtSharedDll.FactioMainData buildingData;
    Vector3 buildScreenPos;
    /// <summary>
    /// Projects each building's uiTarget through the scene camera into screen space and back
    /// through the UI camera with depth 0, placing the item over it. Buildings with no uiTarget
    /// keep their item where it is.
    /// </summary>
    void UpdateBuildingItemPos()
    {
       
        for (int i = 0; i < buildCount; i++)
        {
            buildingItem = factionBuildingItems[i];
            buildingData = factionDatas[i];
            if (buildingData.uiTarget == null)
                continue;
            buildScreenPos = mAsp._mainCamera.WorldToScreenPoint(buildingData.uiTarget.transform.position);
            buildingItem.transform.position = UICamera.mainCamera.ScreenToWorldPoint(new Vector3(buildScreenPos.x, buildScreenPos.y));
        }
    }

    /// <summary>
    /// Walks the whole hierarchy recursively, but only objects whose tag equals effectTag get the
    /// new layer.
    /// </summary>
    void SetLayer(GameObject go, int layer, string effectTag)
    {
        if (go.CompareTag(effectTag))
        {
            go.layer = layer;
        }

        Transform t = go.transform;

        for (int i = 0, imax = t.childCount; i < imax; ++i)
        {
            Transform child = t.GetChild(i);
            SetLayer(child.gameObject, layer, effectTag);
        }
    }
    string DesplayEnounceString(string str)
    {
        // A null or empty announcement falls back to the default announcement text.
        return !string.IsNullOrEmpty(str) ? str : LanguageMgr.languageData.faction_defaultEnounce;
    }
    #region top left

    #endregion

    #region right panel
    public void Dispose()
    {
        // With cacheUI set, the scene is only hidden so the next SetData can reactivate it;
        // otherwise it is destroyed.
        if(cacheUI)
        {
            NGUITools.SetActive(mAsp.gameObject, false);
            return;
        }
        NGUITools.Destroy(mAsp.gameObject);
    }
    #endregion

    void OnDestroy()
    {
        // Destroys the scene if it is still present and detaches the clip handler set in SetData.
        if (mAsp != null)
        {
            NGUITools.Destroy(mAsp.gameObject);
        }
        sv.panel.onClipMove -= OnScrollViewMoveHandler;
        mAsp = null;
    }
}
