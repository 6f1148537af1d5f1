/*
 * Fills the buy dialog: the goal text, one pooled item per reward, the price, and the buy button's
 * state.
 */
using System.Collections.Generic;
using UnityEngine;
using Spark;
using ArtSharedDll;

public class VipBoxBuyWindow : UIBasePane
{
    public UIRichText goalRichText;
    public UIScrollView scrollView;
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;
    public UILabel priceLabel;//钻石总价显示

    public UIButton cancelBtn;//取消按钮
    public UIButton buyBtn;//购买按钮

    List<GameSmallHeadItem> itemLists = new List<GameSmallHeadItem>();

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(int vipLevel,int curVipLevel, List<GameSmallHeadItemVO> voList, GameSmallHeadItem.OnGameSmallHeadItemClick onGameSmallHeadItemClickHandler, int allPrice,int realCash)
    {
        
        // Format arguments 0 to 3 are the opening font tag, the level, the closing tag and the
        // level again.
        goalRichText.text = string.Format(LanguageMgr.languageData.VipBoxBuy_goalRichText, "<font name='UI/Font/FZY3JW' size='20' color='#a267fa'>", vipLevel, "</font> ", vipLevel);

        // The pool leaves exactly voList.Count items in itemLists, so the indices below line up.
        prefabPool.SetSpawnCount<GameSmallHeadItem>(voList.Count, ref itemLists);
        for (int i = 0; i < voList.Count; i++)
        {
            itemLists[i].SetData(voList[i], onGameSmallHeadItemClickHandler, true);
            // Lets a drag that starts on an item scroll the list.
            NGUITools.AddMissingComponent<UIDragScrollView>(itemLists[i].gameObject);
        }

        grid.Reposition();
        scrollView.ResetPosition();
        priceLabel.text = allPrice.ToString();
        // Example: price 100 with 80 diamonds shows red; at 100 or more diamonds it shows the warm
        // tint.
        priceLabel.color = allPrice <= realCash ? new Color(255 / 255f, 228 / 255f, 180 / 255f) : Color.red;
        // Enabled only when the player's VIP level reaches the box level and the diamonds cover
        // the price.
        buyBtn.isEnabled = curVipLevel >= vipLevel && realCash >= allPrice;

    }

}
