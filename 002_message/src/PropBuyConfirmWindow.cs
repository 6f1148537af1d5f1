/// <summary>
/// Purchase confirmation pane for one shop item. SetData sizes the quantity control, fills the item
/// info and price, and picks the title, button text and layout by shop type. FreshPirce later
/// updates the displayed price and enables buy only when the balance covers it. GetCostPirce reads
/// that displayed price back for the controller's balance check. The private itemState setter moves
/// the price block and shows or hides the quantity control.
/// </summary>
public class PropBuyConfirmWindow : UIBasePane
{
    public AddAndSubItem addAndSubItem;
    public PropItemInfoItem propItemInfoItem;
    public GameResourceItem priceResItem;
    public UIRichText maxDesLabel;
    public UILabel titleLabel;
    public UIButton cancleBt;
    public UIButton closedBt;
    public UIButton buyBt;
    /// <summary>
    /// This is looked up from the buy button's children on the first SetData and cached after that.
    /// </summary>
    private UILabel buyBtLabel;
    public enum state
    {
        addSub,
        onlyPrice,
    }
    private state mItemState;
    public UnityEngine.GameObject addSubGo;
    public UnityEngine.GameObject priceGo;
    public UnityEngine.Vector3 addSubPriceVec;
    public UnityEngine.Vector3 onlyPriceVec;

    private PropShopItemVO mVo;

    /// <summary>
    /// This is setter-only, and each assignment repositions the price block and toggles the
    /// quantity control through SetState.
    /// </summary>
    private state itemState
    {
        set
        {
            mItemState = value;
            SetState();
        }
    }

    public void SetData(PropShopItemVO vo , int realResValue)
    {
        if (buyBtLabel == null)
            buyBtLabel = buyBt.GetComponentInChildren<UILabel>();
        mVo = vo;
        // Integer division floors the result, so a balance of 250 at 100 per unit allows a
        // quantity of 2.
        int maxBuyNum = realResValue / vo.mOnePrice;
        // When mCanBuyCount is -1, mOverCount serves as the shop cap instead, and the limit label
        // is hidden below.
        int shopCount = vo.mCanBuyCount == -1 ? vo.mOverCount : vo.mCanBuyCount;
        // The maximum is the smallest of the affordable count, the shop cap and 50; for example,
        // affordable 2 with a cap of 10 gives 2.
        addAndSubItem.SetData(UnityEngine.Mathf.Min(new int[] { maxBuyNum ,shopCount ,50 }),1,1);
        propItemInfoItem.SetData(vo);
        // The pane starts with the price of one unit, and the controller refreshes it when the
        // quantity changes.
        FreshPirce(vo.mOnePrice, realResValue);
        NGUITools.SetActive(maxDesLabel.gameObject, vo.mCanBuyCount != -1);
        switch (vo.mShopType)
        {
            case ShopType.ST_Item:
                // Item shops choose between two limit texts according to mIncreasePrice.
                if (vo.mIncreasePrice)
                    maxDesLabel.text = string.Format(LanguageMgr.languageData.text_propBuy_1_1, NumHtml(vo.mCanBuyCount));
                else
                    maxDesLabel.text = string.Format(LanguageMgr.languageData.text_propBuy_1_2, NumHtml(vo.mCanBuyCount));
                titleLabel.text = LanguageMgr.languageData.text_propBuy_2;
                buyBtLabel.text = LanguageMgr.languageData.text_propBuy_3;
                itemState = state.addSub;
                break;
            case ShopType.ST_Arena:
                maxDesLabel.text = string.Format(LanguageMgr.languageData.text_propBuy_4, NumHtml(vo.mCanBuyCount));
                titleLabel.text = LanguageMgr.languageData.text_propBuy_5;
                buyBtLabel.text = LanguageMgr.languageData.text_propBuy_6;
                itemState = state.addSub;
                break;
            // Mystic and every other shop type share the price-only layout, and soul jade and god
            // soul purchases reuse the arena title and button texts.
            case ShopType.ST_Mystic:
            default:
                itemState = state.onlyPrice;
                titleLabel.text = LanguageMgr.languageData.text_propBuy_2;
                buyBtLabel.text = LanguageMgr.languageData.text_propBuy_3;
                if(vo.payType== CurrencyType.CT_SoulRade || vo.payType == CurrencyType.CT_GodSoul)
                {
                    titleLabel.text = LanguageMgr.languageData.text_propBuy_5;
                    buyBtLabel.text = LanguageMgr.languageData.text_propBuy_6;
                }
                break;
        }
    }

    string NumHtml(int v)
    {
        // Wraps the number in the rich-text font markup that maxDesLabel renders.
        return string.Format("<font name='Arial' color='#00ff00'>{0}</font>" , v);
    }

    public void FreshPirce(int price ,int realResValue)
    {
        priceResItem.SetData(price, mVo.payType, realResValue);
        // Buy is disabled only when the balance is below the price, so a price equal to the
        // balance is allowed.
        buyBt.isEnabled = realResValue >= price;
    }

    public int GetCostPirce()
    {
        // The controller compares this value with the user's balance before sending a purchase.
        return priceResItem.value;
    }

    void SetState()
    {
        switch (mItemState)
        {
            case state.addSub:
                priceGo.transform.localPosition = addSubPriceVec;
                NGUITools.SetActive(addSubGo, true);
                break;
            case state.onlyPrice:
                priceGo.transform.localPosition = onlyPriceVec;
                NGUITools.SetActive(addSubGo, false);
                
                break;
        }
    }
}
