using UnityEngine;

/// <summary>
/// The single-item purchase box: the item's card, what the player holds, a buy button showing the
/// price and a use button.
/// </summary>
public class BuyItemConfirmBoxWindow : UIBasePane
{
    public UIButton confirmBt;
    public UIButton useBt;
    public UIButton forceCloseBt;
    public UIRichText innerTitleLabel;
    public UIRichText contentLabel;
    public UIRichText confirmLabel;
    public UIRichText useLabel;
    public UIPrefabPool itemPool;

    /// <summary>
    /// useWarnButtonStyle keeps the argument order of the confirm box; this box has one use button
    /// style. A price the player cannot pay is shown in red.
    /// </summary>
    public void SetData(string innerTitle, string contentStr, bool showUse, string confirmString, string useString, bool showForceCloseBt, bool useWarnButtonStyle, PropItemVO propItemVO, bool moneyEnough)
    {
        innerTitleLabel.text = innerTitle;
        contentLabel.text = contentStr;
        confirmLabel.text = moneyEnough ? confirmString : "<font color='#FF0000'>" + confirmString + "</font>";
        useLabel.text = useString;
        NGUITools.SetActive(useBt.gameObject, showUse);
        NGUITools.SetActive(forceCloseBt.gameObject, showForceCloseBt);

        GeneralBaseTallCardItem item = itemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        item.cardState = GeneralBaseTallCardItem.CardState.item;
        item.SetData(propItemVO, propItemVO.mName, propItemVO.mStar, propItemVO.mQuality, propItemVO.mHeadUrl, "UI/ItemIcon/", false, -1, true, true);
    }
}
