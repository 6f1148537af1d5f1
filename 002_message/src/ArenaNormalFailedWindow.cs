/*
 * Drives the defeat screen's widgets for the controllers that call it. The arena SetData overload
 * shows or hides the target-info and send buttons by target type and lays out btnGrid. It also
 * animates money and honor from 0, and fills the experience bar and the player-versus-opponent
 * panel. The second SetData overload hides honor and leaves button layout to BattleArray, which
 * works on the separate grid bttonGrid. The remaining setters lock or unlock individual buttons
 * after a share or by open level.
 */
using UnityEngine;

/// <summary>
/// Arena normal failed window.
/// </summary>
public class ArenaNormalFailedWindow : UIBasePane
{

    public PlayerVsInfosItem playerVsInfosItem;
    public GameResourceItem moneyRes;
    public GameResourceItem honorRes;
    public UIGridPlusComp bttonGrid;
    public ExpGrowAniProgressBar mCardExpPreviewItem;
    /// <summary>
    /// Set by the controller before SetData, which passes it on to mCardExpPreviewItem to look up
    /// experience per level.
    /// </summary>
    public ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler onGetCurrentLevelUpExpHandler;
    public UIButton generalBtn;
    public UIButton equipBtn;
    public UIButton weaponBtn;
    public UIButton soulBtn;
    public UIButton famousBtn;
    public UIButton formationBtn;
    public UIButton targetInfoBt;
    public UIButton sendInfoBt;
    public UIButton damageInfoBtn;
    public UIButton backBt;
    public UIGridPlusComp btnGrid;
    public UILabel sendinfoLable;
    public UILabel soulOpenLvLable;
    public GameObject unOpenLabel;
    public UILabel famousOpenLvLabel;
    UITweenValue moneyResItemTweenValue;
	UITweenValue soulResItemTweenValue;

    public void SetData(int addExp, int money, int honor, string name, int power, string targetName, int targetPower, int curExp, int preLv, int selfStar, int targetStar,ArenaTargetType targetT)
    {
        // Robot opponents lose the target-info and send buttons, so the grid cell widens from 208
        // to 420 for the buttons that remain.
        if (targetT == ArenaTargetType.ATT_Robot) {
            NGUITools.SetActive(sendInfoBt.gameObject,false);
            NGUITools.SetActive(targetInfoBt.gameObject,false);
            btnGrid.cellWidth = 420;
        } else {
            NGUITools.SetActive(sendInfoBt.gameObject,true);
            NGUITools.SetActive(targetInfoBt.gameObject,true);
            btnGrid.cellWidth = 208;
        }
        // Asks the grid to lay its children out again after the visibility and width changes.
        btnGrid.repositionNow = true;
        NGUITools.SetActive(honorRes.gameObject, true);
        // Tweens from 0 to money with a duration argument of 2. The callback ignores the
        // interpolated value and writes the final amount each time it fires.
        moneyResItemTweenValue = UITweenValue.Begin(moneyRes.gameObject, 2, 0, money, delegate(float value) {
            moneyRes.SetData(money, -1);
        });
		soulResItemTweenValue = UITweenValue.Begin(honorRes.gameObject, 2, 0, honor, delegate(float value) {
			honorRes.SetData(honor, -1);
		});
        mCardExpPreviewItem.onGetCurLevUpExpHandler = onGetCurrentLevelUpExpHandler;
        // preLv and curExp are the starting point and addExp the gain the bar animates over.
        mCardExpPreviewItem.SetData(preLv, curExp, addExp);
        playerVsInfosItem.SetData(name, power, targetName, targetPower, selfStar, targetStar, true);


    }

    /// <summary>
    /// Overload with no honor or target type: honor is hidden and isNpc is passed straight to
    /// BattleArray, which shows the target-info and send buttons when it is true.
    /// </summary>
    public void SetData(int addExp, int money, string name, int power, string targetName, int targetPower, bool isNpc, int curExp, int preLv, int selfStar, int targetStar)
    {
        NGUITools.SetActive(honorRes.gameObject, false);
        moneyResItemTweenValue = UITweenValue.Begin(moneyRes.gameObject, 2, 0, money, delegate(float value) {
            moneyRes.SetData(money, -1);
        });
        mCardExpPreviewItem.onGetCurLevUpExpHandler = onGetCurrentLevelUpExpHandler;
        mCardExpPreviewItem.SetData(preLv, curExp, addExp);
        playerVsInfosItem.SetData(name, power, targetName, targetPower, selfStar, targetStar, true);
        BattleArray(isNpc);
    }
    public void SetSendInfoButtonState()
    {
        // After a successful share, the button is disabled and relabelled, so it cannot be pressed
        // again while this view is open.
        sendInfoBt.isEnabled = false;
        sendinfoLable.text = LanguageMgr.languageData.arena_SendInfoLable;
    }

    public void BattleArray(bool show)
    {
        NGUITools.SetActive(honorRes.gameObject, false);
        NGUITools.SetActive(targetInfoBt.gameObject, show);
        NGUITools.SetActive(sendInfoBt.gameObject, show);
        // Only a false show widens cells to 420; a true show keeps the grid's current width.
        if (!show) {
            bttonGrid.cellWidth = 420;
        }
        bttonGrid.repositionNow = true;
    }
    /// <summary>
    /// show means "still locked": the button is disabled and a label such as "Lv30" for openLevel
    /// 30 is shown.
    /// </summary>
    public void SetFamousBtnState(bool show,int openLevel){
        famousBtn.isEnabled = !show;
        famousOpenLvLabel.text = "Lv"+openLevel;
        NGUITools.SetActive(famousOpenLvLabel.gameObject,show);
    }
    public void SetSoulBtnSate(bool show, int openLevel)
    {
        NGUITools.SetActive(soulOpenLvLable.gameObject, show);
        soulBtn.isEnabled = !show;
        // Same lock logic as SetFamousBtnState but formatted as "Lv.30". unOpenLabel is hidden on
        // every call.
        soulOpenLvLable.text = "Lv."+openLevel;
        NGUITools.SetActive(unOpenLabel, false);
    }
}
