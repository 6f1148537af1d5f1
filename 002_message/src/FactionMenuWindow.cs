/*
 * Lays out the faction member menu according to the viewer's rank compared with the target's rank.
 * SetData maps the two positions to a State. The State setter passes the state's name to the
 * style-state component, resizes the background, moves the close button and the left grid, and
 * then repositions both grids. After that, SetData sets the vice-leader button and friend button
 * labels for the target.
 */
using UnityEngine;

/// <summary>
/// 军团大厅详细菜单界面
/// </summary>
public class FactionMenuWindow : UIBasePane {
    /// <summary>
    /// The names of these values are sent as strings to FactionMenuWindowState, so renaming a value
    /// changes the style state it selects.
    /// </summary>
    public enum State {
        masterRole, 		//团长角色
        secondMasterToNormalRole,	//副团长到团员角色
        secondMasterToMasterRole,	//副团长到团长角色
        normalRole			//团员角色
    }

    public const int FIGHT_ALL_COUNT = 20;
    public const int FIGHT_ONE_COUNT = 5;

    public UIButton closeBtn;
    public UISprite bgSprite;
    public UIButton targetInfoBtn;
    public UIButton friendBtn;
    public UIButton noteBtn;
    public UIButton addBlackBtn;
    public UIButton selectSecondMasterBtn;
    public UIButton transfMasterBtn;
    public UIButton quitFactionBtn;
    public UIButton impeachBtn;
    public FactionMenuWindowState windowState;
    public UIGridPlusComp leftGrid;
    public UIGridPlusComp rightGrid;
    private State mState;
    public State state
    {
        get { return mState; }
        // Assigning the state always re-runs SetState, even when the value is unchanged.
        private set
        {
            mState = value;
            SetState();
        }

    }

    private void SetState()
    {
        // The style state is picked by enum name, for example "normalRole".
        windowState.styleState = mState.ToString();
        switch (mState)
        {
            case State.masterRole:
			case State.secondMasterToNormalRole:
			case State.secondMasterToMasterRole:
				// The three management states share a double-width panel: 410 wide, with the close
				// button at x 204 and the left grid shifted to x −99. normalRole halves this to
				// 205, with the close button at x 101.5 and the grid centred at 0.
				bgSprite.width = 410;
                closeBtn.transform.localPosition = new Vector3(204.0f, 165.6f, 0);
                leftGrid.transform.localPosition = new Vector3(-99f, 108.57f, 0);
                break;
            case State.normalRole:
                bgSprite.width = 205;
                closeBtn.transform.localPosition = new Vector3(101.5f, 165.6f, 0);
                leftGrid.transform.localPosition = new Vector3(0, 108.57f, 0);
                break;
        }
        // Both grids are repositioned after the style and size change, so their children are
        // re-laid out for the current layout.
        leftGrid.Reposition();
        rightGrid.Reposition();
    }

    public void SetData(FactionPosition myPosition, FactionMemberInfo factionMemberInfo)
    {
        // A leader always gets masterRole. A vice leader gets secondMasterToMasterRole on the
        // leader, normalRole on another vice leader, and secondMasterToNormalRole on anyone else.
        // A normal member gets normalRole. For any other position, state is not assigned and the
        // previous layout stays.
        switch (myPosition)
        {
            case FactionPosition.FP_Leader:
				state = State.masterRole;
				break;
            case FactionPosition.FP_ViceLeader:
				if (factionMemberInfo.mPosition == FactionPosition.FP_Leader)
					state = State.secondMasterToMasterRole;
				else if (factionMemberInfo.mPosition == FactionPosition.FP_ViceLeader)
					state = State.normalRole;
				else
					state = State.secondMasterToNormalRole;
                break;
            case FactionPosition.FP_Normal:
				state = State.normalRole;
				break;
        }
        //设置按钮文本
        //任命副团长
        var labelSeclectBtnTextContainer = selectSecondMasterBtn.GetComponentInChildren<UILabel>();
        if (labelSeclectBtnTextContainer != null)
        {
            // Shows the set label for an FP_Normal target and the unset label for any other rank.
            // The controller applies the same rule when the button is clicked.
            if (factionMemberInfo.mPosition == FactionPosition.FP_Normal)
            {
                labelSeclectBtnTextContainer.text = LanguageMgr.languageData.faction_setLeader;
            }
            else
            {
                labelSeclectBtnTextContainer.text = LanguageMgr.languageData.faction_unsetLeader;
            }
        }
        // The button is re-enabled and its label reset on every call. This keeps a disabled state
        // from a previous target from carrying over, and only an existing friend disables it
        // again.
        friendBtn.isEnabled = true;
        var labelBntTextContainer = friendBtn.GetComponentInChildren<UILabel>();
        labelBntTextContainer.text = LanguageMgr.languageData.faction_addFriendLabel;
        if (factionMemberInfo.mIsFriend)
        {
            friendBtn.isEnabled = false;
            labelBntTextContainer.text = LanguageMgr.languageData.faction_isFriendLabel;
        }
    }
}
