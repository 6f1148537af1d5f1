/*
 * Holds the widgets of the normal floor failure screen and fills them from a TowerFloor: the floor
 * number title, the boss name, one pass-condition item and the button states.
 */
using UnityEngine;
using Spark;

public class TowerNormalFloorFailedPanel : UIBasePane
{
    /// <summary>
    /// 层数名字
    /// </summary>
    public UIRichText floorNumText;
    public UILabel floorName;
    public PassConditionItem passConditionItem;
    public UIButton backBtn;
    public UIButton damageInfoBtn;

    public UIGridPlusComp gridPlus;

    public UIButton generalBtn;
    public UIButton equipBtn;
    public UIButton weaponBtn;
    public UIButton soulBtn;
    public UIButton famousBtn;
    public GameObject famousOpenLvLabelGo;
    public UIButton formationBtn;

    public GameObject topContainer;
    public GameObject soulOpenLvLableGo;
    public GameObject unOpenLabel;

    /// <summary>
    /// floor and floor.mBossTemplate must be non-null. The pass condition is shown with false,
    /// where the pass panel uses true. The cell width is set to 210 before a reposition is
    /// requested.
    /// </summary>
    public void SetData(TowerFloor floor)
    {
        floorNumText.text = string.Format(LanguageMgr.languageData.tower_floorDesc2, FloorNumHtml(floor.mFloorId));
        floorName.text = floor.mBossTemplate.mName;
        passConditionItem.SetData(TowerUtil.GetPassConditionDesc(floor),false);
        gridPlus.cellWidth = 210;
        gridPlus.repositionNow = true;
        NGUITools.SetActive(topContainer , true);
    }

    string FloorNumHtml(int floorNum)
    {
        return "<font name='Arial' size='25' color='#ffffff'><effect style='outline' color='#4b300a' x='1' y='1'><gradient topColor='#fffbc9' bottomColor='#f2bf76'>" + floorNum + "</gradient></effect></font>";
    }

    /// <summary>
    /// When show is true, the famous button is disabled and its open-level label shown.
    /// </summary>
    public void SetFamousBtnState(bool show)
    {
        famousBtn.isEnabled = !show;
        NGUITools.SetActive(famousOpenLvLabelGo.gameObject, show);
    }
    /// <summary>
    /// 设置兽魂按钮状态
    /// </summary>
    public void SetSoulBtnSate(bool show)
    {
        // Shows the not-open label, disables the soul button and hides its open-level label.
        NGUITools.SetActive(unOpenLabel, true);
        soulBtn.isEnabled = false;
        NGUITools.SetActive(soulOpenLvLableGo.gameObject, false);
    }
}
