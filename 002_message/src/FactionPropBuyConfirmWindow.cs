/*
 * Shows the confirmation panel for a shop item: item info, a price line, a warning tip and whether
 * the buy button is enabled. onGetUserLevelHandler must be assigned before SetData, because
 * SetData calls it to compare the shop level with the item's required level. SetData checks its
 * conditions in order, and later ones overwrite the tip text, so the level-limit warning replaces
 * any sold-out message.
 */
using UnityEngine;

public class FactionPropBuyConfirmWindow : UIBasePane
{
    public PropItemInfoItem propItemInfoItem;
    public UILabel titleLabel;

    public UIButton cancleBt;
    public UIButton closedBt;
    public UIButton buyBt;
    public UILabel priceLabel;
    public UILabel warnTipsLabel;

    private PropShopItemVO mVo;

    /// <summary>
    /// Supplies the current shop level; it is invoked without a null check in SetData.
    /// </summary>
    public OnGetUserLevelHandler onGetUserLevelHandler;


    public void SetData(PropShopItemVO vo,int realResValue)
    {
        mVo = vo;
        propItemInfoItem.SetData(vo);

        // NGUI colour tags turn the price red when the balance is short, e.g. price 50 against
        // balance 30 gives "[ff0000]50[-]".
        priceLabel.text = string.Format(LanguageMgr.languageData.faction_contributeConsume, vo.mOnePrice <= realResValue ? vo.mOnePrice.ToString() :"[ff0000]"+vo.mOnePrice+"[-]");


        ///按钮是否可点
        buyBt.isEnabled = true;
        NGUITools.SetActive(warnTipsLabel.gameObject, false);
        // A normal item counts as sold out when no purchases remain.
        if (vo.mIsHotSale == false && vo.mCanBuyCount == 0)
        {
            NGUITools.SetActive(warnTipsLabel.gameObject, true);
            warnTipsLabel.text = LanguageMgr.languageData.factionShop_sellOut;
            buyBt.isEnabled = false;
        }
        if (vo.mIsHotSale)
        {
            // For a hot-sale item, any positive mTotalCount or zero remaining disables buying. The
            // sold-out text replaces the bought-today text when nothing remains.
            if (vo.mTotalCount > 0|| vo.mCanBuyCount == 0)
            {
                NGUITools.SetActive(warnTipsLabel.gameObject, true);
                warnTipsLabel.text = LanguageMgr.languageData.factionShop_todayBuyed;
                if(vo.mCanBuyCount == 0)
                {
                    warnTipsLabel.text = LanguageMgr.languageData.factionShop_sellOut;
                }
                buyBt.isEnabled = false;
            }
        }
        if (vo.maxOpenLevel > onGetUserLevelHandler())
        {
            NGUITools.SetActive(warnTipsLabel.gameObject, true);
            warnTipsLabel.text = string.Format(LanguageMgr.languageData.factionShop_buyLimited, vo.maxOpenLevel);
            buyBt.isEnabled = false;
        }
        ///资源不够
        if (vo.mOnePrice > realResValue)
        {
            // There is no tip for too little currency; the red price is the only hint.
            buyBt.isEnabled = false;
        }
    }
    string NumHtml(int v)
    {
        return string.Format("<font name='Arial' color='#00ff00'>{0}</font>", v);
    }

    /// <summary>
    /// Sets the button only from price versus balance, overriding any earlier disabling by stock or
    /// level.
    /// </summary>
    public void FreshPirce(int price, int realResValue)
    {
        buyBt.isEnabled = (realResValue >= price);
    }

    public delegate int OnGetUserLevelHandler();
}
