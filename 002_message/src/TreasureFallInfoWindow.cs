/*
 * Holds the widgets of the treasure source view and fills them. SetData spawns one
 * CardPveFallTranItem for the row list and one TreasureInfoItem for the template. It copies the
 * click and refine-attribute handlers into those items at that moment, so both handlers must be
 * assigned before SetData runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureFallInfoWindow : UIBasePane
{
    public UIPrefabPool fallTranPool;
    public UIButton closeBt;
    public UIPrefabPool treasureInfoItem;
    public UIButton infoBt;


    public PveFallTranItem.OnClickTranItemHandler onClickHandler;
    public TreasureInfoItem.OnGetRefineShowAttrTemplateHandler onGetRefineShowAttrHandler;
    public void SetData(TreasureTemplate tt, List<FallTranVO> fallTranVoList)
    {
        CardPveFallTranItem fallTranItem = fallTranPool.SetSpawnCount<CardPveFallTranItem>();
        fallTranItem.onClickTranItemHandler = onClickHandler;
        fallTranItem.SetData(fallTranVoList);

        TreasureInfoItem infoItem = treasureInfoItem.SetSpawnCount<TreasureInfoItem>();
        infoItem.onGetRefineShowAttrTemplateHandler = onGetRefineShowAttrHandler;
        infoItem.SetData(tt);
    }


}
