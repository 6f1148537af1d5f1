/*
 * Drives the chapter map screen: it opens the window with the IPve section list and a target
 * section, then reacts to station clicks. A click on an unopened station explains why it is
 * locked, and a click on any other station stores the section and queries the challenge count.
 * When that query succeeds, this screen closes and either plays a chapter intro spine animation,
 * if SpineSettings has an entry for the section id, or opens the station view directly. Handlers
 * given to the window and the IPve module on open are removed on close. Two small data types at
 * the end hold per-page station counts and positions.
 */
using System.Collections.Generic;

public class PVESceneController : GameUIController
{
    private PveSection mPveSection;

    /// <summary>
    /// Copied from the window on every open, so it reflects the most recent SetData.
    /// </summary>
    public static int MaxSectionId;

    /// <summary>
    /// Static and shared by all instances; entries are matched by chapterID against the clicked
    /// section id, and the first match wins.
    /// </summary>
    public static List<PVESpineSetting> SpineSettings = new List<PVESpineSetting>();
    public class PVESpineSetting
    {
        public int chapterID;
        public float duration;
        public string spineName;
        public PVESpineSetting(int c, float d,string s)
        {
            chapterID = c;
            duration = d;
            spineName = s;
        }
    }
    private List<PveSection> mPveSections = null;
    private PveSection mCurTargetPveSection;

    /// <summary>
    /// Write-only; it is handed to the window's SetData on the next open as the section to target.
    /// </summary>
    public PveSection curTargetPveSection
    {
        set
        {
            mCurTargetPveSection = value;
        }
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, true, true, OnCloseHandler);

        IPve pve = GetGameModule<IPve>();
        PVESceneWindow window = GameView<PVESceneWindow>();

        window.OnPVEStationItemClickHandler = OnClickStationItem;
        window.GetUserInfo = GetUserInfo;

        mPveSections = pve.mPveSections;

        window.SetEffectDelegateHandler = SetBuildingEffect;

        // Plain assignment replaces any callback already on the module, while OnCloseView removes
        // this one with -=.
        pve.mOnQueryPveChallengeCountCB = OnQueryPveChallengeCountHandler;
        LogWrapper.LogInfo("mCurTargetPveSection" + mCurTargetPveSection);
        window.SetData(pve.mPveSections, mCurTargetPveSection);

        MaxSectionId = window.maxSectionId;
    }

    protected override void OnCloseView()
    {
        PVESceneWindow window = GameView<PVESceneWindow>();
        window.OnPVEStationItemClickHandler -= OnClickStationItem;
        window.GetUserInfo -= GetUserInfo;
        window.SetEffectDelegateHandler -= SetBuildingEffect;

        IPve pve = GetGameModule<IPve>();
        pve.mOnQueryPveChallengeCountCB -= OnQueryPveChallengeCountHandler;

        window.Dispose();
    }

    void OnClickStationItem(PveSection pveSection, PVEStationItem.StationState state)
    {
        PVESceneWindow window = GameView<PVESceneWindow>();
        // Clicks are ignored until the window reports FinishInit.
        if(window.FinishInit == false)
        {
            return;
        }

        // An unopened station only explains its lock: the first section returns silently,
        // otherwise the previous section must be passed and then the user level must reach
        // mUnlockLevel. For example, with the previous section passed, mUnlockLevel 15 and level
        // 12, the level message appears; if both checks pass, nothing happens.
        if(state==PVEStationItem.StationState.unOpen)
        {
            IPve pve = GetGameModule<IPve>();
            int curIndex= pve.mPveSections.IndexOf(pveSection);
            if(curIndex==0)
            {
                return;
            }
            else
            {
                PveSection last = pve.mPveSections[curIndex - 1];

                if (last.HasPassed() == false)
                {
                    MessageBox(LanguageMgr.languageData.pveScene_noOpen, LanguageMgr.languageData.pveScene_pass + last.mName + LanguageMgr.languageData.pveScene_willOpen, CloseMessageBox);
                    return;
                }
                else
                {
                    if (pveSection.mUnlockLevel > GetGameModule<IUser>().mUserInfo.mLevel)
                    {
                        MessageBox(LanguageMgr.languageData.pveScene_noOpen, LanguageMgr.languageData.pveScene_reach + pveSection.mUnlockLevel + LanguageMgr.languageData.pveScene_levelWillOpen, CloseMessageBox);
                        return;
                    }
                }
            }

        }
        else
        {
            // Kept for the query callback, which has to know which section was clicked.
            mPveSection = pveSection;
            GetGameModule<IPve>().SendQueryPveChallengeCountRequest();
        }
    }

    private UserInfo GetUserInfo()
    {
        return GetGameModule<IUser>().mUserInfo;
    }

    void OnQueryPveChallengeCountHandler(int error_code)
    {
        switch (error_code)
        {
            case (int)ErrorCode.OperateSucess:

                // Matched on the section id; with no entry, spineSetting is null and the station
                // view opens without an animation.
                PVESpineSetting spineSetting = SpineSettings.Find(delegate(PVESpineSetting info) {

                    return info.chapterID == mPveSection.mSectionId;
                });
                bool playSpineAnimation = true;
                if (spineSetting!=null&&playSpineAnimation)
                {
                    //播放spine动画
                    LobbyMenuController ctrl = GetController<LobbyMenuController>(GameViewTag.lobbyMenu);
                    // The lobby menu is hidden during the animation, and PVESceneSpineController
                    // shows it again when the animation ends or is skipped.
                    if (ctrl != null)
                        ctrl.SetViewActive(false);
                    SetViewActive(false);

                    PVESceneSpineController spineCtrl = GetController<PVESceneSpineController>(GameViewTag.pveSceneSpine);
                    spineCtrl.SetViewActive(true);
                    spineCtrl.SetData(mPveSection, spineSetting.duration, spineSetting.spineName);
                }
                else
                {

                    SetViewActive(false);

                    // Opens the station view for the section with no preselected NPC,
                    // selectLastNpc on and willShowPashView off, the same setup
                    // PVESceneSpineController uses after its animation.
                    PVEStationController ctrl = GetController<PVEStationController>(GameViewTag.pveStation);
                    ctrl.pveSection = mPveSection;
                    ctrl.selectNpc = null;
                    ctrl.selectLastNpc = true;
                    ctrl.willShowPashView = false;
                    ctrl.SetViewActive(true);
                }
                break;
            default:
                ProcessErrorCode(error_code);
                break;
        }
    }

    //-------------------------界面方法

    public void MoveStageToValue(float value)
    {
        PVESceneWindow window = GameView<PVESceneWindow>();
        window.SetStageMoveValue(value);
    }

    /// <summary>
    /// Sets one of three effect states on the building at buildingId, which indexes both lists; an
    /// id past the end of either list is ignored.
    /// </summary>
    void SetBuildingEffect(List<PVEStationItem> buildingItems, List<PveSection> preSection, int buildingId)
    {
        if (buildingId >= buildingItems.Count || buildingId >= preSection.Count)
        {
            return;
        }

        // Passed or locked sections show no effect, an unpassed section at or below
        // GameLocalSetting.biggistPveSectionOpened shows the in-progress effect, and a higher one
        // shows the new-open effect; for example, id 5 unpassed with that setting at 3 shows
        // newOpenEffectObj.
        if(preSection[buildingId].HasPassed() || preSection[buildingId].mLocked)
        {
            NGUITools.SetActive(buildingItems[buildingId].doingEffectObj.gameObject, false);
            NGUITools.SetActive(buildingItems[buildingId].newOpenEffectObj.gameObject, false);
        }
        else if (buildingId <= GameLocalSetting.biggistPveSectionOpened)
        {
            NGUITools.SetActive(buildingItems[buildingId].doingEffectObj.gameObject, true);
            NGUITools.SetActive(buildingItems[buildingId].newOpenEffectObj.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(buildingItems[buildingId].doingEffectObj.gameObject, false);
            NGUITools.SetActive(buildingItems[buildingId].newOpenEffectObj.gameObject, true);
        }
    }

    /// <summary>
    /// A menu close is ignored before FinishInit; otherwise this screen hides and the lobby main
    /// view comes back.
    /// </summary>
    void OnCloseHandler()
    {
        PVESceneWindow window = GameView<PVESceneWindow>();
        if (window.FinishInit == false)
        {
            return;
        }
        SetViewActive(false);
        GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }


}

/// <summary>
/// Per-page layout settings held on a scene object, together with a scroll value.
/// </summary>
public class PVEScenePageConfig : UnityEngine.MonoBehaviour
{
    public PVEScenePageConfigElement[] elements;
    public float currentScrollValue;

}

/// <summary>
/// Serializable so the elements array can be stored and edited on the owning component.
/// </summary>
[System.Serializable]
public class PVEScenePageConfigElement
{
    public int pageStationCount;
    public float camPosX;
    public float pageX;
}
