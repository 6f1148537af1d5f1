/*
 * Lays out the faction editor window for one of three modes, switching title, description, confirm
 * label and style state, and prefilling the matching input. SetData stores the starting text
 * before setting the mode, because the state setter applies the mode at once and reads that text.
 */
using UnityEngine;


public class FactionInfoEditorWindow : UIBasePane
{
    public enum State
    {
        createFaction,
        modifyFactionName,
        editorFactionEnounce,
    }

    /// <summary>
    /// Style component whose styleState receives the mode name; the subclass below maps those names
    /// to State.
    /// </summary>
    public FactionInfoEditorWindowState windowState;

    State mState;
    public State state
    {
        get { return mState; }
        // Every assignment reapplies the layout through SetState, even when the value is
        // unchanged.
        private set
        {
            mState = value;
            SetState();
        }
    }

    public UIGridPlusComp btnsGrid;
    public UILabel title;
    public UIRichText titleDesc;

    public UIInput nameInput;
    public UILabel nameInputWarn;
    public UILabel nameWordNumLabel;

    public UIInput enounceInput;
    public UILabel enounceInputWarn;
    public UILabel wordNumLabel;

    public UIButton btnConfirm;
    public UIRichText btnConfirmLabelName;
    public UIButton btnClosed;
    public UIButton btnCancel;
    public GameResourceItem resourceItem;

    string mCurShowStr;

    private void SetState()
    {
        windowState.styleState = mState.ToString();
        switch (mState)
        {
            case State.createFaction:
                title.text = LanguageMgr.languageData.faction_create;
                titleDesc.text = LanguageMgr.languageData.faction_createName;
                btnConfirmLabelName.text = LanguageMgr.languageData.faction_coinCreate;
                // Only non-empty starting text is copied in; empty text leaves the input as it
                // was.
                if (!string.IsNullOrEmpty(mCurShowStr))
                {
                    nameInput.value = mCurShowStr;
                }
                break;
            case State.modifyFactionName:
                title.text = LanguageMgr.languageData.faction_modify;
                titleDesc.text = LanguageMgr.languageData.faction_modifyName;
                btnConfirmLabelName.text = LanguageMgr.languageData.global_prompt_OK;
                if (!string.IsNullOrEmpty(mCurShowStr))
                {
                    nameInput.value = mCurShowStr;
                }
                break;
            case State.editorFactionEnounce:
                title.text = LanguageMgr.languageData.faction_enounce;
                titleDesc.text = LanguageMgr.languageData.faction_editEnounce;
                btnConfirmLabelName.text = LanguageMgr.languageData.global_prompt_OK;
                if (!string.IsNullOrEmpty(mCurShowStr))
                {
                    enounceInput.value = mCurShowStr;
                }
                break;
        }
        btnsGrid.Reposition();
    }

    public void SetData(string curShowStr, int needCoin, int userCoin, State windowState)
    {
        mCurShowStr = curShowStr;
        state = windowState;
        resourceItem.SetData(needCoin, userCoin);
        // The cost item is hidden when nothing is charged, as for enounce edits where the
        // controller passes 0.
        NGUITools.SetActive(resourceItem.gameObject, needCoin > 0);
        // Both warnings start hidden; the controller's change handlers decide when they appear.
        NGUITools.SetActive(enounceInputWarn.gameObject, false);
        NGUITools.SetActive(nameInputWarn.gameObject, false);
    }
}

public class FactionInfoEditorWindowState : UIStyleStateItem
{
    /// <summary>
    /// Tells the style base which enum the state names belong to.
    /// </summary>
    protected override System.Type stateType
    {
        get
        {
            return typeof(FactionInfoEditorWindow.State);
        }
    }
}
