/*
 * Fills the equipment drop-source window. It spawns the row list with the click handler, spawns
 * the card panel, and writes the owned count against the count needed to compose.
 */
using Spark;

public class EquipFallInfoWindow : UIBasePane
{
    public UIPrefabPool cardInfoPrefabPool;
    private EquipCardInfoItem equipInfo;

    public UIPrefabPool fallTranPool;
    public UIButton closeBt;
    public UILabel numLabel;
    public UIRichText numDesLabel;

    public EquipFallInfoWindow()
    {
    }

    public void SetData(EquipCardVO equipVO, System.Collections.Generic.List<FallTranVO> fallTranVoList, bool isChip,
        PveFallTranItem.OnClickTranItemHandler onClickHandler)
    {
        CardPveFallTranItem fallItem = fallTranPool.SetSpawnCount<CardPveFallTranItem>();
        fallItem.onClickTranItemHandler = onClickHandler;
        fallItem.SetData(fallTranVoList);

        equipInfo = cardInfoPrefabPool.SetSpawnCount<EquipCardInfoItem>();
        equipInfo.scrollDepth = 31;
        equipInfo.SetData(equipVO, false, false, false, isChip);

        // The owned count takes one color tag when it has reached the compose count and the other
        // otherwise, and "[-]" closes the tag. For example, 3 owned of 5 needed takes the second
        // tag and reads 3/5.
        numLabel.text = (equipVO.totalCount >= equipVO.composeCount ? "[00FF00]" : "[FF0000]") +
            equipVO.totalCount + "[-]/" + equipVO.composeCount;
        numDesLabel.text = string.Format(LanguageMgr.languageData.equip_collect, "<font name = 'Arial'>"+equipVO.composeCount+"</font>");
    }
}
