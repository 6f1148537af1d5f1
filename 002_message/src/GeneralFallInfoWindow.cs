/*
 * Fills the fall-info window with the pooled jump rows, the card model, the collected-count label
 * and the style state for the current mode.
 */
using UnityEngine;
using System.Collections.Generic;
public class GeneralFallInfoWindow : UIBasePane
{
    public enum WindowState
    {
        pveNormal,
        cardMap
    }

    public UIPrefabPool fallTranPool;
    public GeneralCardModelLoaderItem modelItem;
    public UIButton closeBt;
    public UILabel numLabel;
    public UIRichText numDesLabel;
    public UIButton infoBt;
    public GeneralFallInfoWindowState fwState;

    public void SetData(GeneralsCardVO vo, List<FallTranVO> fallTranVOList, bool isNormalPve, PveFallTranItem.OnClickTranItemHandler onClickHandler)
    {
        // A single CardPveFallTranItem holds all the rows; it gets the controller's click handler
        // first, then the list.
        var tranItemList = fallTranPool.SetSpawnCount<CardPveFallTranItem>();
        tranItemList.onClickTranItemHandler = onClickHandler;
        tranItemList.SetData(fallTranVOList);
        modelItem.SetData(vo, true, isNormalPve);
        // The count is green when enough pieces are held to compose and red otherwise; for 12 of
        // 30 the text becomes [FF0000]12[-] / 30.
        numLabel.text = (vo.mTotalCount >= vo.mComposeCount ? "[00FF00]" : "[FF0000]") + vo.mTotalCount + "[-] / " + vo.mComposeCount;
        numDesLabel.text = string.Format(LanguageMgr.languageData.generalNormalInfo_composeInfo, vo.mComposeCount);
        // The enum name becomes the style state, so it is either pveNormal or cardMap.
        fwState.styleState = (isNormalPve ? WindowState.pveNormal : WindowState.cardMap).ToString();
        NGUITools.SetActive(infoBt.gameObject, !isNormalPve);
    }
}


/// <summary>
/// Tells the style-state base that the valid state names are those of
/// GeneralFallInfoWindow.WindowState.
/// </summary>
public class GeneralFallInfoWindowState : UIStyleStateItem
{
    protected override System.Type stateType
    {
        get
        {
            return typeof(GeneralFallInfoWindow.WindowState);
        }
    }
}
