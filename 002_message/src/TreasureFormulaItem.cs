/*
 * Shows one compose formula as a selectable list row. The row shows the composed treasure's name
 * in its quality colour, the owned chip count against the required count, and a head icon. Clicks
 * are reported through onClickItemHandler.
 */
using UnityEngine;
using Logic;

public class TreasureFormulaItem : UISelectItem
{
    public delegate void OnClickItemHandler(TreasureFormula dataItem);

    public UILabel nameLabel;
    public UILabel countLabel;
    public UISprite mSelectSignSpr;
    public GameObject headItem_Prefab;
    public GameObject headItemContainer;
    private GeneralCardHeadItem mTreasureCardHeadItem;

    public OnClickItemHandler onClickItemHandler;

    private TreasureFormula mFormula;
    public TreasureFormula Formula
    {
        get { return mFormula; }
    }

    public void SetData(TreasureFormula formula)
    {
        mFormula = formula;
        nameLabel.text = mFormula.mComposeTreasure.mName;
        nameLabel.color = CardUtil.GetICardTextColor(formula.mComposeTreasure.mQua, CardType.CT_Treasure);
        int haveCount = mFormula.GetHaveChipCount();
        int composeCount = mFormula.GetChipCount();
        // The owned count is green when it meets the requirement and red otherwise. For example, 3
        // owned of 5 renders [ff0000]3[-][00ff00]/5[-] after the label text.
        countLabel.text = string.Format(LanguageMgr.languageData.equip_chipNumStr + "：[{0}]{1}[-][00ff00]/{2}[-]",
            haveCount >= composeCount ? "00ff00" : "ff0000", haveCount, composeCount);
        // The head item is created on the first SetData only and reused when the row is filled
        // again.
        if (null == mTreasureCardHeadItem)
        {
            GameObject obj = NGUITools.AddChild(headItemContainer, headItem_Prefab);
            mTreasureCardHeadItem = obj.GetComponent<GeneralCardHeadItem>();
        }
        mTreasureCardHeadItem.SetData(formula.mComposeTreasure.mStar, 0,
            formula.mComposeTreasure.mQua, formula.mComposeTreasure.mHead,
            CardHeadUtil.ConvertTypeToPath(ResourceType.RT_TREASURE_PIECES), QualityType.equip, false, true);
    }

    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);
        // The selection sign is shown or hidden to match the selected state.
        NGUITools.SetActive(mSelectSignSpr.gameObject, select);
    }

    void OnClick()
    {
        if (onClickItemHandler != null)
            onClickItemHandler(mFormula);
    }
}
