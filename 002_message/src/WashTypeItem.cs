/*
 * Builds one selectable wash option. It shows the wash stone cost for every type, and a silver or
 * diamond cost for those two types. Selection swaps the background sprite, the font size and the
 * colour.
 */
using UnityEngine;

public class WashTypeItem: UISelectItem
{
    public UILabel nameLabel;
    public UISprite backSpr;
    public GameResourceItem washStoneRes;
    public GameResourceItem otherCostRes;

    public Color normalColor = new Color(0.6313726f, 0.3882353f, 0.20784314f);
    public Color selectColor = new Color(1f, 0.8627451f, 0.7607843f);

    private EquipWashType mType;

    /// <summary>
    /// For silver and diamond washes onGetResHandler is called, so it must be set before SetData.
    /// Item washes leave otherCostRes unchanged.
    /// </summary>
    public void SetData(EquipWashType type, EQuipWashCond info, int washStoneCount)
    {
        mType = type;

        switch (type)
        {
            case EquipWashType.EWT_Item:
                nameLabel.text = LanguageMgr.languageData.equip_ItemWash;
                washStoneRes.SetData(info.mNeedWashCount, washStoneCount);
                break;
            case EquipWashType.EWT_Sliver:
                nameLabel.text = LanguageMgr.languageData.equip_MoneyWash;
                washStoneRes.SetData(info.mNeedWashCount, washStoneCount);
                otherCostRes.SetData(info.mNeedMoney, onGetResHandler((CurrencyType.CT_Money)));
                if (otherCostRes.resValueLabel.color == otherCostRes.poolColor)
                {
                    otherCostRes.resValueLabel.text = otherCostRes.resValueLabel.text;
                }
                break;
            case EquipWashType.EWT_Diamond:
                nameLabel.text = LanguageMgr.languageData.equip_DiamondWash;
                washStoneRes.SetData(info.mNeedWashCount, washStoneCount);
                otherCostRes.SetData(info.mNeedDiamond, onGetResHandler(CurrencyType.CT_Diamond));
                if (otherCostRes.resValueLabel.color == otherCostRes.poolColor)
                {
                    otherCostRes.resValueLabel.text = otherCostRes.resValueLabel.text;
                }
                break;
        }
    }

    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);

        // Selected options use the highlighted sprite, size 22 and selectColor; unselected ones
        // use size 20 and normalColor.
        backSpr.spriteName = select ? "zhuangbei_dibeijing_2_xuanzhong" : "zhuangbei_dibeijing_1_zhengchang";
        nameLabel.fontSize = select ? 22 : 20;
        nameLabel.color = select ? selectColor : normalColor;
    }

    /// <summary>
    /// Returns how much of the given currency the player owns, for the cost display.
    /// </summary>
    public delegate int OnGetResResHandler(CurrencyType type);
    //获取拥有的资源数
    public OnGetResResHandler onGetResHandler;
}
