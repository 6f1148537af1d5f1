/*
 * Runs the lobby main screen. It picks a day or night 3D scene by the local hour and instantiates
 * it through an asset spawner. It ties a horizontal scroll view to that scene, so each drag
 * updates a normalized position, xPos, which drives a view-depth emulator and a show/hide cycle
 * for the partner model. SetData must run first: it stores the flags and callbacks and then calls
 * Init, which either builds the scene and the UI building items or, if the scene is cached, only
 * refreshes building states. Each LateUpdate moves every building item onto its 3D building on
 * screen, and Dispose either hides the scene for reuse or destroys it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using ArtSharedDll;
using Logic;

/// <summary>
/// 大厅主界面
/// </summary>
public class LobbyMainWindow : UIBasePane
{
    /// <summary>
    /// 左右滚动左边界位置
    /// </summary>
    private const float leftMaxPos = 0.4f;
    /// <summary>
    /// 左右滚动右边界位置
    /// </summary>
    private const float rightMaxPos = 1.6f;

    #region UI

    /// <summary>
    /// pve按钮
    /// </summary>
    public UIButton pveBt;
    /// <summary>
    /// Hidden by SetData when mCheckVirsion is true.
    /// </summary>
    public UIButton activityBtn; //活动按钮
    /// <summary>
    /// Shown or hidden only through FreshActivityRedPoint.
    /// </summary>
    public GameObject activityRedPoint; //活动红点
    /// <summary>
    /// 头像BoxCollider
    /// </summary>
	public BoxCollider headCollider;

    /// <summary>
    /// 用于vip好礼
    /// </summary>
    public UIButton vipHeadBtn;
    /// <summary>
    /// vip红点提示
    /// </summary>
    public GameObject redPointVipObj;
    /// <summary>
    /// 点击头像事件
    /// </summary>
    public UIVoidDelegate onHeadClick;
    /// <summary>
    /// 等级label
    /// </summary>
	public UILabel levelLabel;
    /// <summary>
    /// vipLevelLabel
    /// </summary>
    public UILabel vipLevelLabel;
    /// <summary>
    /// 战力label
    /// </summary>
	public UILabel powerLabel;
    /// <summary>
    /// 右边按钮团
    /// </summary>
    public MenuBarItem rightMenuBarItem;
	#endregion

	/// <summary>
	/// Copied onto every building item in InitBuildingItem, so it must be assigned before SetData
	/// triggers the first Init.
	/// </summary>
	public LobyyBuildingItem.OnClickBuildingItemHandler onClickBuildingItemHandler;
	/// <summary>
	/// Called once per building, with its tag, to get the open flag passed to the item's SetData.
	/// It must be assigned before SetData, because InitBuildingItem and UpdataBuildingState call it
	/// without a null check.
	/// </summary>
	public OnGetBuildingOpenFlagHandler onGetBuildingOpenFlagHandler;

	/// <summary>
	/// Its width is set in Init to the computed scene width, so the scroll view's draggable content
	/// matches the background's length.
	/// </summary>
	public UIWidget w;
	/// <summary>
	/// Scroll view whose drag position is converted into xPos by OnScrollViewMoveHandler.
	/// </summary>
	public UIScrollView sv;
	/// <summary>
	/// Local position of the scroll view right after ResetPosition in Init. Every later xPos is
	/// measured as an offset from this point.
	/// </summary>
	private Vector3 oldPos;
    /// <summary>
    /// Taken from the background scene parent. Emulate is fed (xPos + 0.5) * 20.63.
    /// </summary>
    private ViewDepthEmulator mVdEmu;
	public GameObject assetSpawnerPrefab;
    /// <summary>
    /// Root of the instantiated 3D scene. OnDestroy sets it to null, which makes Init rebuild
    /// everything on its next call.
    /// </summary>
    private AssetSpawner mAsp;

	private MatchSceneData matchSceneData;

    /// <summary>
    /// Loaded by Init when mState is day; nightSceneURL is loaded when it is night.
    /// </summary>
    public string daySceneURL = "Scene/zhujiemian";
    public string nightSceneURL = "Scene/zhujiemian_night";

	/// <summary>
	/// 建筑的Item节点
	/// </summary>
	public List<LobyyBuildingItem> lobbyBuildingItems = new List<LobyyBuildingItem>();
	/// <summary>
	/// Scratch field reused by UpdateBuildingItemPos on every frame. InitBuildingItem declares
	/// locals with the same name, so it does not touch this field.
	/// </summary>
	private LobyyBuildingItem buildingItem;

	/// <summary>
	/// Filled from the scene by InitBuildingItem. Entry i is paired with lobbyBuildingItems[i]
	/// everywhere, so the two must stay the same length and order.
	/// </summary>
	private LobbyMainData[] buildingDatas;
	private LobbyMainData buildingData;

	public UIPrefabPool buildingItemPrefab;
	/// <summary>
	/// Number of buildings found in the scene. It bounds every loop over lobbyBuildingItems and
	/// buildingDatas.
	/// </summary>
	private int buildCount;

	public LobbyBuildingConfigInfo configAsset;

    /// <summary>
    /// Enabled only while a building is pressed; see the onPress handler in InitBuildingItem.
    /// </summary>
    private BuildingOutLinePostEffect mBuildOutLinePostEffect;

    /// <summary>
    /// Starts as day, the enum's default value. Init compares it with the hour-based choice to
    /// decide whether the current scene must be torn down.
    /// </summary>
    private State mState;

	public Vector3 scrollBeginVec = new Vector3(290, 0); //场景滚动字体动画相对位置初始化
	/// <summary>
	/// Normalized horizontal scene position. OnScrollViewMoveHandler writes it on every drag.
	/// Update, CheckCoupleAni, AddCoupleModule and Dispose read it.
	/// </summary>
	private float xPos;

    /// <summary>
    /// 场景滚动位置
    /// </summary>
    public float scrollPos
    {
        // Reads and writes xPos directly. Unlike SetStageMoveValue, it does not clamp, move the
        // scroll view or update the emulator.
        get
        {
            return xPos;
        }
        // A value set here takes effect only on the next drag or Init, where it is passed to
        // SetDragAmount.
        set
        {
            xPos = value;
        }
    }
    /// <summary>
    /// 天上节点左边
    /// </summary>
    public Transform leftAnchor;
    /// <summary>
    /// 天上节点右边
    /// </summary>
    public Transform rightAnchor;

	/// <summary>
	/// 显示和消失的位置
	/// </summary>
	[HideInInspector]
	public float disapPos = 0.3975f;
	/// <summary>
	/// Because showPos (0.2118) is below disapPos (0.3975), the partner model hides only once xPos
	/// passes 0.3975 and reappears only below 0.2118. Positions in between leave its state
	/// unchanged.
	/// </summary>
	[HideInInspector]
	public float showPos = 0.2118f;

    /// <summary>
    /// 玩家头像
    /// </summary>
    public CardHeadTexture headCardTexture;
    /// <summary>
    /// 物品整理按钮
    /// </summary>
    public UIButton itemRegisterBtn;
    /// <summary>
    /// 物品按钮
    /// </summary>
    public UIButton itemFriendBtn;
    /// <summary>
    /// 邮箱
    /// </summary>
    public UIButton itemMailBtn;
    /// <summary>
    /// 大厅公告
    /// </summary>
    public UIButton awardCenterBtn;
    /// <summary>
    /// 每日任务
    /// </summary>
    public UIButton dailyQuestBtn;
    /// <summary>
    /// 聊天
    /// </summary>
    public UIButton chatBtn;
    /// <summary>
    /// 活动 底部按钮
    /// </summary>
    public UIButton cardMapBt;

    #region 场景滚动字体动画

    /// <summary>
    /// 滚动元素Label
    /// </summary>
    public UIRichText scrollText;
    /// <summary>
    /// 滚动元素面板
    /// </summary>
    public UIPanel scrollPanel; 

    #endregion

    /// <summary>
    /// When true, InitBuildingItem and UpdataBuildingState hide nine building types, SetData hides
    /// the activity button, and head clicks are ignored.
    /// </summary>
    private bool mCheckVirsion;
    #region boss暂时只制作一个(有兴趣同学可去掉)
    /// <summary>
    /// Created at most once, in InitBuildingItem, and repositioned every LateUpdate through
    /// UpdateBuildingItemPos.
    /// </summary>
    private UIBossLobbyEntry bossLobbyEntry;
    //boss BuildingItem
    private LobyyBuildingItem bossBuildingItem;
    //MapData
    private LobbyMainData bossBuildingData;
    #endregion

    #region 情侣显示
    /// <summary>
    /// Instantiated by AddCoupleModule as a child of the partner building's scene object.
    /// </summary>
    public GameObject coupleAvatarModel_Prefab;
    /// <summary>
    /// 情侣模型容器
    /// </summary>
    private CardModelContainer mCoupleModelContainer;
    /// <summary>
    /// 情侣模型容器标签
    /// </summary>
    private GameObject mCoupleTitleGo;
    /// <summary>
    /// 情侣模型对应的卡牌数据
    /// </summary>
    private GeneralsTemplate mCoupleCard;
    /// <summary>
    /// 当前场景宽度
    /// </summary>
    private float spaceWidth;
    /// <summary>
    /// When true, Init uses the night scene whatever the hour.
    /// </summary>
    public bool forceUseNight = false;
    private bool useNight;
    /// <summary>
    /// Whether the partner model is currently meant to be visible. AddCoupleModule, PlayAniToShow
    /// and CheckCoupleAni set it; CheckCoupleAni and the model-load callback read it.
    /// </summary>
    private bool coupleModelIsShow = false;
    /// <summary>
    /// Set from SetData. When false, AddCoupleModule hides the partner building item.
    /// </summary>
    private bool mCoupleIsOpen; // 情侣对应功能是否开启
    private LobyyBuildingItem mCoupleBuildingItem;
    private LobbyMainData mCoupleBuildingData; 
    #endregion

    /// <summary>
    /// 场景初始化 初始化当前场景
    /// </summary>
    private void Init()
    {
        //根据时间判断是使用日场景还是夜场景
        int curHour = DateTime.Now.Hour;
        // Hours 19 to 23 and 0 to 3 select night; for example, 3 gives night and 4 gives day.
        LogWrapper.LogInfo("current honr" + curHour);
        if (curHour >= 19 || curHour < 4 || forceUseNight)
        {
            useNight = true;
        }
        else
        {
            useNight = false;  
        }
        if (useNight)
        {
            // A change of day/night state calls OnDestroy, which destroys the old scene and sets
            // mAsp to null, so the branch below rebuilds with the other scene. On the very first
            // call mAsp is already null, so OnDestroy only unsubscribes the scroll handler.
            if (mState != LobbyMainWindow.State.night)
            {
                OnDestroy();
                mState = LobbyMainWindow.State.night;
            }
        }
        else
        {
            if (mState != LobbyMainWindow.State.day)
            {
                OnDestroy();
                mState = LobbyMainWindow.State.day;
            }
        }
        if (null == mAsp)
        {
            //此时安装assetSpawnerPrefab
            mAsp = ((GameObject)GameObject.Instantiate(assetSpawnerPrefab)).GetComponent<AssetSpawner>();

            //此时安装当前场景
            matchSceneData = NGUITools.AddChild(mAsp._BGSceneParent.gameObject, ResourceManager.LoadResource(mState == State.night ? nightSceneURL : daySceneURL) as GameObject).GetComponent<MatchSceneData>();

            //获取当前vdEmu
            mVdEmu = mAsp._BGSceneParent.gameObject.GetComponent<ViewDepthEmulator>();

            //获取当前摄影机
            Camera ca = mAsp._mainCamera;
            //设置视角尺寸
            SetViewPortToCamera(ca);

            //获取描边
            mBuildOutLinePostEffect = ca.GetComponent<BuildingOutLinePostEffect>();

            //计算当前背景长度
            Vector3 wStart = ca.WorldToScreenPoint(new Vector3(8.252f, 0));
            // End point of the background span in world space, projected to screen. Its distance
            // from wStart is scaled into UI pixels on the next line.
            Vector3 wEnd = ca.WorldToScreenPoint(new Vector3(8.252f + 24.756f + ca.orthographicSize * 3.5555556f, 0));
            // Multiplying by the UIRoot pixel-size adjustment turns screen pixels into UI units,
            // so the widget width matches the background as NGUI measures it.
            spaceWidth = Vector3.Distance(wStart, wEnd) * NGUITools.FindInParents<UIRoot>(transform).pixelSizeAdjustment;
            w.width = (int)spaceWidth;

            //调整窗口位置
            sv.panel.SetAnchor(Camera.main.gameObject, 0, 0, 0, 0);
            // Resetting before oldPos is recorded makes every later xPos relative to the scroll
            // view's starting position.
            sv.ResetPosition();
            oldPos = sv.transform.localPosition;

            // Run before the first Emulate call below, which goes through Update.
            mVdEmu.FindBGSceneNode();

            //设置当前场景根据xPos属性改变
            sv.SetDragAmount(xPos, 0, false);

            // Update and LateUpdate are called directly so that the view depth and building
            // positions are right on the first frame, before Unity calls them. Note that Update
            // also runs the partner-model check.
            Update();

            // Subscribed only when the scene is built. OnDestroy removes it again.
            sv.panel.onClipMove = OnScrollViewMoveHandler;

            //初始化建筑
            InitBuildingItem();
	    	LateUpdate(); 
	    } else {
            // Cached path: Dispose only deactivated the scene, so it is reactivated, and the
            // existing items get fresh flags without being rebuilt.
            NGUITools.SetActive(mAsp.gameObject, true);
            UpdataBuildingState();
        }
    }   

    /// <summary>
    /// 状态
    /// </summary>
    public enum State
    {
        day,
        night
    }

    /// <summary>
    /// 滚动窗口移动回调
    /// </summary>
    /// <param name="p"></param>
    private void OnScrollViewMoveHandler(UIPanel p)
    {
        //计算当前xpos方位
        if(spaceWidth != sv.panel.baseClipRegion.z)
        {
            // xPos is the drag offset divided by the scrollable extra width. For example,
            // spaceWidth 3000, clip width 1000 and a move of -500 give 500 / 2000 = 0.25.
            xPos = -(sv.transform.localPosition.x - oldPos.x) / Mathf.Abs(spaceWidth - sv.panel.baseClipRegion.z);
        }
        else
        {
            // When the content is exactly as wide as the clip, the difference would be zero, so
            // the clip width is used as the divisor to avoid dividing by zero.
            xPos = -(sv.transform.localPosition.x - oldPos.x) / Mathf.Abs(sv.panel.baseClipRegion.z);
        }
    }

    /// <summary>
    /// 设置舞台滚动位置
    /// </summary>
    /// <param name="xPosValue"></param>
    public void SetStageMoveValue(float xPosValue)
    {
        //做判定
        if (xPosValue < 0)
        {
            // Input is clamped to [0, 1] before it is applied. For example, 1.3 becomes 1, which
            // gives Emulate 1.5 * 20.63 = 30.945.
            xPosValue = 0;
        }
        if (1 < xPosValue)
        {
            xPosValue = 1;
        }
        sv.SetDragAmount(xPosValue, 0, false);
        this.xPos = xPosValue;
        if (null != mVdEmu)
        {
            // Unlike Update, this call has no left/right bound check. The clamp above already
            // keeps the argument between 10.315 and 30.945.
            mVdEmu.Emulate((xPos + 0.5f) * 20.63f);
        }
    }

    /// <summary>
    /// 视角和角色缩放
    /// </summary>
	private void Update()
	{
        CheckCoupleAni();
        // leftMaxPos and rightMaxPos apply to xPos + 0.5, so the emulator is updated only while
        // xPos is strictly between -0.1 and 1.1. At or beyond those values the last depth is kept.
        if (xPos + 0.5f <= leftMaxPos || xPos + 0.5f >= rightMaxPos)
        {
            return;
        }

        //更新视角
        if (null != mVdEmu)
        {
            mVdEmu.Emulate((xPos + 0.5f) * 20.63f);
        }
	}

	private void LateUpdate()
	{
		// Runs after all Update calls in the frame, so the building items follow the scene after
		// any camera or scroll change in that frame.
		UpdateBuildingItemPos();
	}

    /// <summary>
    /// 等待timecell 时间后执行的动画
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    IEnumerator ChangeShowState(float time)
    {
        // Called first with 1.8 seconds by PlayAniToShow and then with 2.4 seconds from the
        // tween's finish callback. Together these form a repeating cycle until CheckCoupleAni or
        // Dispose stops the coroutine.
        yield return new WaitForSeconds(time);
        // The building item stays hidden while the model is shown, and is reactivated after the
        // delay.
        NGUITools.SetActive(mCoupleBuildingItem.gameObject, true);
        StartCoroutTimeToPlayAni();
    }

    /// <summary>
    /// 检测情侣动画是否需要执行
    /// </summary>
    private void CheckCoupleAni()
    {
        // Runs every frame from Update. When the model exists and the feature is on, it applies
        // the two-threshold show/hide rule described at showPos.
        if(null != mCoupleModelContainer && mCoupleIsOpen)
        {
            if(xPos > disapPos && coupleModelIsShow)
            {
                if (coroutineWaitAni != null)
                {
                    // Stops a pending ChangeShowState so it cannot reactivate the building item
                    // after the model has been hidden.
                    StopCoroutine(coroutineWaitAni);
                }
                NGUITools.SetActive(mCoupleModelContainer.gameObject, false);
                NGUITools.SetActive(mCoupleBuildingItem.gameObject, false);
                coupleModelIsShow = false;
            }

            if(xPos < showPos && !coupleModelIsShow)
            {
                PlayAniToShow();
            }
        }
        else if(null != mCoupleBuildingItem && mCoupleBuildingData != null)
        {
            // When the model does not exist yet, or the feature is off, this runs every frame once
            // the partner building is known. It either creates the model when xPos < showPos or
            // keeps the building item hidden.
            AddCoupleModule();
        }
    }

    private Coroutine coroutineWaitAni;
    private UITweenValue tv;
    /// <summary>
    /// 显示后播放动画
    /// </summary>
    private void PlayAniToShow()
    {
        //去掉tween 避免和重置冲突
        if(null != tv)
        {
            // Disables the idle tween so that its finish callback cannot start another cycle on
            // top of the one that begins here.
            tv.enabled = false;
        }
        NGUITools.SetActive(mCoupleModelContainer.gameObject, true);
        mCoupleModelContainer.PlayShowAnimation(AvatarAnim.Into.ToString());
        coupleModelIsShow = true;
        // The handle is kept so that CheckCoupleAni can stop the delayed step if the model hides
        // first.
        coroutineWaitAni = StartCoroutine(ChangeShowState(1.8f));
    }

    private void StartCoroutTimeToPlayAni()
    {
        // The returned tween is stored in tv so PlayAniToShow can disable it. Its onFinished
        // callback plays the next animation and schedules ChangeShowState again.
        tv = UITweenValue.Begin(mCoupleModelContainer.gameObject, 5, 0, 5, null);
        EventDelegate.Set(tv.onFinished, () =>
        {
            mCoupleModelContainer.PlayShowAnimation("Biaoyan");
            coroutineWaitAni = StartCoroutine(ChangeShowState(2.4f));
        });
    }

    #region 建筑初始化
    /// <summary>
    /// 更新当前建筑状态  注意这里优化问题
    /// </summary>
    private void UpdataBuildingState() { 
        // Assumes InitBuildingItem has already paired items and datas by index. It re-queries the
        // open flag for each building, because that flag may have changed since the scene was
        // cached.
        for (int i = 0; i < buildCount; ++i)
        {
            LobyyBuildingItem building = lobbyBuildingItems[i];
            LobbyMainData data = buildingDatas[i];
            building.SetData(data, configAsset.buildingsList , onGetBuildingOpenFlagHandler(data.buildingTag), false);
            if(mCheckVirsion)
            {
                // Same nine-tag hide list as in InitBuildingItem. A change to one list needs the
                // same change in the other.
                if (data.buildingTag == LobbyMainData.Building.zongmen || data.buildingTag == LobbyMainData.Building.tianmoge 
                || data.buildingTag == LobbyMainData.Building.lingtaiyanwu || data.buildingTag == LobbyMainData.Building.lingxiu 
                || data.buildingTag == LobbyMainData.Building.lianhualu || data.buildingTag == LobbyMainData.Building.huanjin
                || data.buildingTag == LobbyMainData.Building.juxiantai || data.buildingTag == LobbyMainData.Building.shenmishangdian
                || data.buildingTag == LobbyMainData.Building.huodongfuben)
                {
                    NGUITools.SetActive(building.gameObject, false);
                }
            }
            // The yuanhu building hosts the partner model. Its item and data are re-bound here so
            // the model follows the refreshed flags.
            if(data.buildingTag == LobbyMainData.Building.yuanhu)
            {
                mCoupleBuildingItem = building;
                mCoupleBuildingData = data;
                AddCoupleModule();
            }
        }
    }

    /// <summary>
    /// 初始化建筑Item
    /// </summary>
    private void InitBuildingItem()
	{
        // The order of these scene components decides which pooled item each one gets. There is
        // one item per component found.
        buildingDatas = mAsp._BGSceneParent.GetComponentsInChildren<LobbyMainData>();
        buildCount = buildingDatas.Length;
		LogWrapper.LogInfo("buildCount" + buildCount);

		// The pool is asked for exactly buildCount items, which then fill lobbyBuildingItems in
		// the order they are indexed below.
		buildingItemPrefab.SetSpawnCount(buildCount, ref lobbyBuildingItems);
        for (int i = 0; i < buildCount; ++i)
		{
			LobyyBuildingItem buildingItem = lobbyBuildingItems[i];
            LobbyMainData buildingData = buildingDatas[i];
            buildingItem.SetData(buildingData, configAsset.buildingsList , onGetBuildingOpenFlagHandler(buildingData.buildingTag), false);
            if (mCheckVirsion)
            {
                if (buildingData.buildingTag == LobbyMainData.Building.zongmen || buildingData.buildingTag == LobbyMainData.Building.tianmoge
                || buildingData.buildingTag == LobbyMainData.Building.lingtaiyanwu || buildingData.buildingTag == LobbyMainData.Building.lingxiu
                || buildingData.buildingTag == LobbyMainData.Building.lianhualu || buildingData.buildingTag == LobbyMainData.Building.huanjin
                || buildingData.buildingTag == LobbyMainData.Building.juxiantai || buildingData.buildingTag == LobbyMainData.Building.shenmishangdian
                || buildingData.buildingTag == LobbyMainData.Building.huodongfuben)
                {
                    NGUITools.SetActive(buildingItem.gameObject, false);
                }
            }
            buildingItem.onClickBuildingItemHandler = onClickBuildingItemHandler;
			// Lets a drag that starts on a building item scroll the scene.
			buildingItem.GetComponent<UIDragScrollView>().scrollView = sv;

            //设置建筑外描边
            UIEventListener.Get(buildingItem.gameObject).onPress = (go, isPress) =>
                {
                    // The handler captures this iteration's own locals, so each building outlines
                    // its own scene object.
                    LogWrapper.LogInfo(buildingItem.gameObject.name + "press me" + isPress);
                    if(isPress)
                    {
                        mBuildOutLinePostEffect.enabled = true;
                        // SetLayer moves only the objects tagged "Outline" under the building onto
                        // the OutLine layer, while the post effect is on. Releasing the press
                        // reverts them to Default and turns the effect off.
                        SetLayer(buildingData.gameObject, LayerMask.NameToLayer("OutLine"), "Outline");
                    }
                    else
                    {
                        mBuildOutLinePostEffect.enabled = false;
                        SetLayer(buildingData.gameObject, LayerMask.NameToLayer("Default"), "Outline");
                    }
                };
            #region boss暂时只制作一个(有兴趣同学可去掉)
            // If several shijieboss buildings exist, the last one wins, and only one boss entry is
            // created.
            if(buildingItem.buildingType == LobbyMainData.Building.shijieboss)
            {
                bossBuildingItem = buildingItem;
                bossBuildingData = buildingData;

            }
            #endregion

            // Uses the item's buildingType, not data.buildingTag as in UpdataBuildingState. It
            // records the partner building and tries to attach the model right away.
            if (buildingItem.buildingType == LobbyMainData.Building.yuanhu)
            {
                mCoupleBuildingItem = buildingItem;
                mCoupleBuildingData = buildingData;
                AddCoupleModule();
            }
        }

        #region boss暂时只制作一个(有兴趣同学可去掉)
        // The null check on bossLobbyEntry means the entry is created only once, even when Init
        // rebuilds the scene after a day/night change.
        if (bossBuildingItem != null && bossLobbyEntry == null)
        {
            // Loaded from Resources by path, and used only if the instantiated object is not null.
            GameObject bossLobbyEntryObj = Instantiate(Resources.Load<GameObject>("UI/Prefab/Boss/BossLobbyEntry")) as GameObject;
            if (bossLobbyEntryObj != null)
            {
                bossLobbyEntry = bossLobbyEntryObj.GetComponent<UIBossLobbyEntry>();
                bossLobbyEntry.SetToBossLabelChild(bossBuildingItem.transform);
                bossLobbyEntry.SetData(bossBuildingItem.gameObject, bossBuildingData.gameObject);
            }
        }
        #endregion
    }

    /// <summary>
    /// 安装情侣模型
    /// </summary>
    private void AddCoupleModule()
    {
        // The model needs both the open flag and a card from SetData. Without either, the partner
        // building item is hidden.
        if(mCoupleIsOpen && mCoupleCard != null)
        {
            if(null == mCoupleModelContainer)
            {
                // The model is created only while in the show range. Outside it the item is
                // hidden, and CheckCoupleAni retries every frame.
                if (xPos < showPos)
                {
                    GameObject go = NGUITools.AddChild(mCoupleBuildingData.gameObject, coupleAvatarModel_Prefab);
                    mCoupleModelContainer = go.GetComponent<CardModelContainer>();
                    // Appearance loading finishes in a callback. The Outline tag is set there so
                    // pressing the building also outlines the model.
                    mCoupleModelContainer.SetData(mCoupleCard.mAppearanceData, false, false, () =>
                    {
                        NGUITools.SetTag(go, "Outline");
                        if (coupleModelIsShow)
                        {
                            LogWrapper.LogInfo("加载完成，检查动画");
                            PlayAniToShow();
                        }
                    });
                    // Set before the load finishes, so the load callback sees true and starts
                    // PlayAniToShow.
                    coupleModelIsShow = true;
                }
                else
                {
                    NGUITools.SetActive(mCoupleBuildingItem.gameObject, false);
                    coupleModelIsShow = false;
                }
            }
            else
            {
                // If the model already exists, only its appearance is reapplied, for example after
                // SetData passes a new card.
                mCoupleModelContainer.SetData(mCoupleCard.mAppearanceData, false, false, null);
            }
        }
        else
        {
            NGUITools.SetActive(mCoupleBuildingItem.gameObject, false);
            coupleModelIsShow = false;
        }
    }

    private Vector3 buildScreenPos;
    /// <summary>
    /// 更新建筑物位置和裁剪
    /// </summary>
    private void UpdateBuildingItemPos()
    {
        // For each building with a uiTarget, the target's world position is projected through the
        // scene camera to the screen, and then back through the UI camera. The UI item thus stays
        // on top of the 3D building. Items without a uiTarget keep their last position.
        for (int i = 0; i < buildCount; ++i)
        {
            buildingItem = lobbyBuildingItems[i];
            buildingData = buildingDatas[i];            
            if(buildingData.uiTarget == null)
            {
                continue;
            }
            buildScreenPos = mAsp._mainCamera.WorldToScreenPoint(buildingData.uiTarget.transform.position);
            // Screen z is dropped, so the UI camera converts at depth 0.
            buildingItem.transform.position = UICamera.mainCamera.ScreenToWorldPoint(new Vector3(buildScreenPos.x, buildScreenPos.y));
        }

        #region boss暂时只制作一个(有兴趣同学可去掉)
        if (bossLobbyEntry != null)
        {
            bossLobbyEntry.UpdatePos();
        } 
        #endregion
    }

    #endregion

    /// <summary>
    /// 设置当前视图到主UI位置
    /// </summary>
    /// <param name="ca"></param>
    private void SetViewPortToCamera(Camera ca)
    {
        // The local sv here is the viewport component, not the scroll view field. It is added only
        // if missing, then anchored to the two sky nodes.
        UISceneViewport sv = NGUITools.AddMissingComponent<UISceneViewport>(ca.gameObject);
        sv.topLeft = leftAnchor;
        sv.bottomRight = rightAnchor;
    }

    /// <summary>
    /// 设置GameObject自身和子结点 layer
    /// </summary>
    /// <param name="go"></param>
    /// <param name="layer"></param>
    private void SetLayer(GameObject go, int layer , string effectTag)
    {
        // Only objects carrying effectTag change layer, but all children are visited whatever
        // their parent's tag.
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

    #region 设置当前界面的一些数据

    /// <summary>
    /// 设置当前界面的一些数据
    /// </summary>
    /// <param name="onHeadClick">点击头像回调</param>
    /// <param name="powerValue">战力</param>
    /// <param name="levelValue">等级</param>
    /// <param name="isShowVipRed">是否显示vip红点提示</param>
    /// <param name="checkVirsion">屏蔽</param>
    public void SetData(UIVoidDelegate onHeadClick, int powerValue, int levelValue,
        int vipLevel, bool isShowVipRed, bool checkVirsion, string preHeadPath, string headPath, GeneralsTemplate coupleCard, bool coupleIsOpen, bool rightMenuIsUnfold)
    {
        // These three values are stored before Init, because Init reads them through
        // InitBuildingItem, UpdataBuildingState and AddCoupleModule.
        mCoupleIsOpen = coupleIsOpen;
        mCheckVirsion = checkVirsion;
        mCoupleCard = coupleCard;

        // Replaces any earlier handler rather than adding to it. Dispose later removes it with -=.
        mOnHeadClickHandler = onHeadClick;
        powerLabel.text = UIUtil.GetBitmapNumberWithPrefix(powerValue, "y");
        levelLabel.text = levelValue.ToString();
        vipLevelLabel.text = vipLevel.ToString();
        NGUITools.SetActive(redPointVipObj, isShowVipRed);
        this.headCardTexture.SetData(headPath, preHeadPath, 3);
        // Assigning onClick again on each call replaces the old listener, so repeated SetData
        // calls never stack click handlers.
        UIEventListener.Get(headCollider.gameObject).onClick = OnClickHeadHandler;
        rightMenuBarItem.SetData(rightMenuIsUnfold ? MenuBarItem.MenuState.unfold : MenuBarItem.MenuState.normal);

        if (mCheckVirsion)
        {
            //活动按钮隐藏
            NGUITools.SetActive(activityBtn.gameObject, false);          
        }
        // Init must come after the fields above are set, and before the boss entry is rebound
        // below.
        Init();
        #region boss暂时只制作一个(有兴趣同学可去掉)
        // After a cached Init only UpdataBuildingState runs, so the existing boss entry is bound
        // to the stored building again here.
        if (bossLobbyEntry != null && bossBuildingItem != null && bossBuildingData != null)
        {
            bossLobbyEntry.SetData(bossBuildingItem.gameObject, bossBuildingData.gameObject);
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// 场景滚动文字结束
    /// </summary>
    public OnOneTextHasShowCompleteHandler mOnOneTextHasShowCompleteHandler;
    /// <summary>
    /// Nothing in this class reads or assigns it.
    /// </summary>
    public UIButton meTuBt;
    /// <summary>
    /// 开始滚动字体
    /// </summary>
    /// <param name="str"></param>
    public void BeginScrollText(string str)
    {
        NGUITools.SetActive(scrollPanel.gameObject, true);
        scrollText.transform.localPosition = scrollBeginVec;
        scrollText.text = str;
        // The end x is the start x minus the clip width and the text width, so the text fully
        // leaves the panel. For example, start 290, clip 600 and text 400 give -710.
        float disAppearPos = scrollBeginVec.x - scrollPanel.baseClipRegion.z - scrollText.GetTextWidth();
        // Duration is 0.03 seconds per unit of end position. For -710 that is about 21.3 seconds,
        // so longer text scrolls for longer at the same speed.
        tp = TweenPosition.Begin(scrollText.gameObject, Mathf.Abs(disAppearPos * 0.03f), new Vector3(disAppearPos, 0));
        EventDelegate.Set(tp.onFinished, OnFinishScrollOneText);
    }

    /// <summary>
    /// 设置最右侧菜单栏状态
    /// </summary>
    /// <param name="isUnfold"></param>
    public void SetMenuBarState(bool active, bool isUnfold, bool tween = true)
    {
        // When active is false, the bar is only hidden and its folded state is left as it was.
        NGUITools.SetActive(rightMenuBarItem.gameObject, active);
        if(active)
        {
            if(isUnfold)
            {
                rightMenuBarItem.ForceOpenMenuBar();
            }
            else
            {
                rightMenuBarItem.CloseMenuBar(tween);
            }
        }
    }
    /// <summary>
    /// 滚动字体动画完成
    /// </summary>
    private void OnFinishScrollOneText()
    {
        // Removes this callback from the tween, so the same tween does not call it again at a
        // later finish.
        tp.RemoveOnFinished(new EventDelegate(OnFinishScrollOneText));
        NGUITools.SetActive(scrollPanel.gameObject, false);
        // Reached both when the tween finishes and when Dispose stops a running scroll early. The
        // handler is told in both cases.
        if (mOnOneTextHasShowCompleteHandler != null)
            mOnOneTextHasShowCompleteHandler();
    }
    private TweenPosition tp;

    /// <summary>
    /// 设置 活动图标item
    /// </summary>
    /// <param name="voList"></param>
	public LobbyActivityIconItem.OnClickActivityIcnItemHandler onClickActivityIcnItemHandler;
    /// <summary>
    /// Backing lists for the three grids. Their sizes follow the SetSpawnCount calls in
    /// SetActivityIonItems.
    /// </summary>
    private List<LobbyActivityIconItem> leftAItems = new List<LobbyActivityIconItem>();
    private List<LobbyActivityIconItem> rightAItems = new List<LobbyActivityIconItem>();
    private List<LobbyActivityIconItem> right2AItems = new List<LobbyActivityIconItem>();
    public UIPrefabPool leftPrefabPool;
    public UIPrefabPool rightPrefabPool;
    public UIPrefabPool right2PrefabPool;
    public UIGridPlusComp leftGridPlus;
    public UIGridPlusComp rightGridPlus;
    public UIGridPlusComp right2GridPlus;
    public void SetActivityIonItems(List<LobbyActivityVO> voList)
    {
        LogWrapper.LogCritical("volist" + voList.Count);
        int total = voList.Count;
        // Items fill the left grid, then right, then right2, up to four each, in list order. For
        // example, 10 entries give 4, 4 and 2; 3 entries give 3, 0 and 0. Entries past the twelfth
        // are not shown.
        int left = Mathf.Min(total, 4);
        leftPrefabPool.SetSpawnCount(left, ref leftAItems);
        LobbyActivityIconItem item;
        for (int i = 0; i < left; i++)
        {
            item = leftAItems[i];
            item.onClickActivityIcnItemHandler = onClickActivityIcnItemHandler;
            item.SetData(voList[i]);
        }
        int right = total > left ? Mathf.Min(total - left, 4) : 0;
        rightPrefabPool.SetSpawnCount(right, ref rightAItems);
        for (int i = 0; i < right; i++)
        {
            item = rightAItems[i];
            item.onClickActivityIcnItemHandler = onClickActivityIcnItemHandler;
            item.SetData(voList[left + i]);
        }
        int right2 = total > left + right ? Mathf.Min(total - left - right, 4) : 0;
        right2PrefabPool.SetSpawnCount(right2, ref right2AItems);
        for (int i = 0; i < right2; i++)
        {
            item = right2AItems[i];
            item.onClickActivityIcnItemHandler = onClickActivityIcnItemHandler;
            item.SetData(voList[left + right + i]);
        }
        // All three grids are told to reposition, because any of their item counts may have
        // changed.
        leftGridPlus.repositionNow = true;
        rightGridPlus.repositionNow = true;
        right2GridPlus.repositionNow = true;

    }
    /// <summary>
    /// 设置活动图标显示状态
    /// </summary>
    /// <param name="hide"></param>
    public void SetActivityIconState(bool hide)
    {
        // hide = true deactivates all three activity grids; false activates them.
        NGUITools.SetActive(leftGridPlus.gameObject, !hide);
        NGUITools.SetActive(rightGridPlus.gameObject, !hide);
        NGUITools.SetActive(right2GridPlus.gameObject, !hide);    
    }
    /// <summary>
    /// 设置活动显示红点提示
    /// </summary>
    /// <param name="isShowActiRed"></param>
    public void FreshActivityRedPoint(bool isShowActiRed)
    {
        NGUITools.SetActive(activityRedPoint, isShowActiRed);
    }

    /// <summary>
    /// 释放界面
    /// </summary>
    /// <param name="onHeadClick"></param>
    public void Dispose(UIVoidDelegate onHeadClick)
    {
        // Removes only the delegate passed in. Any other handler combined into mOnHeadClickHandler
        // stays.
        mOnHeadClickHandler -= onHeadClick;
        // Stops the partner-model delay coroutine along with any others on this component.
        StopAllCoroutines();
        //恢复情侣模型显示
        if (null != mCoupleModelContainer && mCoupleIsOpen && xPos < showPos)
        {
            // While the model is showing, the building item may still be hidden from the Into
            // delay. It is reactivated here so it is visible when the UI is shown again.
            NGUITools.SetActive(mCoupleBuildingItem.gameObject, true);
        }
        // A notice still scrolling is stopped and finished by hand, so its completion handler
        // still runs.
        if (null != tp && NGUITools.GetActive(scrollPanel.gameObject))
        {
            tp.enabled = false;
            OnFinishScrollOneText();
        }

        if (cacheUI)
        {
            // cacheUI keeps the scene alive but inactive. Init's else branch then reactivates it
            // instead of building a new one.
            NGUITools.SetActive(mAsp.gameObject, false);
        }
        else
        {
            NGUITools.Destroy(mAsp.gameObject);
        }        
    }
    private UIVoidDelegate mOnHeadClickHandler;
    private void OnClickHeadHandler(GameObject go)
    {
        // Head clicks are ignored while mCheckVirsion is set.
        if (mCheckVirsion)
            return;
        if (mOnHeadClickHandler != null)
        {
            mOnHeadClickHandler();
        }
    }
    /// <summary>
    /// Also called by Init when the day/night state changes. It destroys the scene, unsubscribes
    /// the scroll handler and clears mAsp so Init rebuilds.
    /// </summary>
    private void OnDestroy()
    {
        if (null != mAsp)
        {
            NGUITools.Destroy(mAsp.gameObject);
        }
        sv.panel.onClipMove -= OnScrollViewMoveHandler;
        mAsp = null;
    }

    /// <summary>
    /// Returns whether a building type is open. The result is passed to each building item's
    /// SetData.
    /// </summary>
    public delegate bool OnGetBuildingOpenFlagHandler(LobbyMainData.Building buildType);
    /// <summary>
    /// Signature of mOnOneTextHasShowCompleteHandler, called from OnFinishScrollOneText.
    /// </summary>
    public delegate void OnOneTextHasShowCompleteHandler();
}
