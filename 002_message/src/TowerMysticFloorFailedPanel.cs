/*
 * Holds the widgets of the mystic floor failure screen and fills them from a TowerMysticFloor and
 * two level-gate flags supplied by its controller.
 */
using UnityEngine;
using Spark;
using ArtSharedDll;

public class TowerMysticFloorFailedPanel : UIBasePane
{
    /// <summary>
    /// 层数名字
    /// </summary>
    public UIRichText floorName;
    public UISprite floorTypeSpri;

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
    /// Sets the floor-type sprite and a title formatted from the type name and the floor number
    /// markup. It then sets the grid cell width to 350 and requests a reposition so the buttons
    /// re-lay out with that spacing, and shows the top container.
    /// </summary>
    public void SetData(TowerMysticFloor mysticFloor)
    {
        floorTypeSpri.spriteName = TowerUtil.GetFloorTypeSpriteName(mysticFloor.mType);
        floorName.text = string.Format(LanguageMgr.languageData.tower_mysticFloorDesc, TowerUtil.GetFloorTypeName(mysticFloor.mType), FloorNumHtml(mysticFloor.mFloorId));
        gridPlus.cellWidth = 350;
        gridPlus.repositionNow = true;
        NGUITools.SetActive(topContainer , true);
    }

    /// <summary>
    /// Wraps the number in rich-text font, outline and gradient tags; floor 12 yields the markup
    /// with 12 as its only text.
    /// </summary>
    string FloorNumHtml(int floorNum)
    {
        return "<font name='Arial' size='25' color='#ffffff'><effect style='outline' color='#4b300a' x='1' y='1'><gradient topColor='#fffbc9' bottomColor='#f2bf76'>" + floorNum + "</gradient></effect></font>";
    }

    /// <summary>
    /// When show is true, the famous button is disabled and its open-level label revealed. When
    /// false, the button is enabled and the label hidden.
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
        // Hides the not-open label every time. When show is true, the soul button is disabled and
        // its level label shown.
        NGUITools.SetActive(unOpenLabel, false);
        NGUITools.SetActive(soulOpenLvLableGo.gameObject, show);
        soulBtn.isEnabled = !show;
    }
}
