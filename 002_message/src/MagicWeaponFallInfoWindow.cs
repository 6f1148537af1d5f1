/*
 * Shows the fragment-source popup. A single pooled transfer list gets the sorted entries and the
 * click handler. A single pooled weapon info item gets the template and the two lookup handlers.
 * The labels show the owned count against the count needed to compose.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagicWeaponFallInfoWindow : UIBasePane
{
    public UIPrefabPool fallTranPool;
    public UILabel numLabel;
    public UIRichText numDesLabel;
    public UIButton closeBt;
    public UIPrefabPool magicWeaponInfoItem;

    /// <summary>
    /// 兑换界面监听
    /// </summary>
    public PveFallTranItem.OnClickTranItemHandler onClickHandler;
    public WeaponInfoItem.GetBuffInfoHandler onGetBuffInfoHandler;
    public WeaponInfoItem.GetMagicWeaponSkillInfoHandler getInfoHandler;

    public void SetData(MagicWeaponTemplate tt, List<FallTranVO> fallTranVoList, int haveCount)
    {
        // The handler has to be set before SetData, which builds the entries that use it.
        CardPveFallTranItem item = fallTranPool.SetSpawnCount<CardPveFallTranItem>();
        item.onClickTranItemHandler = onClickHandler;
        item.SetData(fallTranVoList);
        WeaponInfoItem weaponInfo = magicWeaponInfoItem.SetSpawnCount<WeaponInfoItem>();
        
        weaponInfo.SetData(tt,getInfoHandler,onGetBuffInfoHandler,false,false);
        // The count is colored by whether haveCount reaches mComposeCount; for example, 3 owned of
        // 10 shows "3/10" in the not-enough color.
        numLabel.text = (haveCount >= tt.mComposeCount ? "[00FF00]" : "[FF0000]") + haveCount + "[-]/" + tt.mComposeCount;
        numDesLabel.text = string.Format(LanguageMgr.languageData.fallInfo_composeInfo, tt.mComposeCount);

    }
}
