/*
 * Builds the detail window. SetData fills the item info, the effect text, and the border and
 * background sprites chosen by star. Assigning state switches the layout through windowState,
 * using the state's enum name, and sets the title. Only equipHave uses the awaken-equip title with
 * an empty description, and every other state shares the detail title and description.
 */
using UnityEngine;

public class AwakeEquipDetailWindow : UIBasePane
{ 
    public AwakeEquipDetailWindowState windowState;
    public enum State
    {
        equipHave, //装备总的情况
        equipOrBagNoHave,//装备，包裹没有
        normalDetail,//一般点击
        composeDetail,//合成详情
        bagHaveDetail,//背包详情
    }

    private State mState;
    public PropItemInfoItem propItemInfoItem;
    public UIGridPlusComp grid;
    public UIButton closedBt;
    public UIButton equipBt;
    public UIButton goGiveBt;
    public UIButton knowBt;
    public UIButton composeBt;
    public UIButton breakBt;
    public UILabel titleLabel;
    public UILabel titleDescLabel;
    public UIRichText effectRichText;

    public State state
    {
        get { return mState; }
        // Only an assignment to state redraws the window; setting mState alone would leave the
        // layout unchanged.
        set { mState = value; SetState();}
    }

    public void SetData(PropItemVO propItemVO, GeneralsEffectType effectType, float value)
    {
        propItemInfoItem.SetData(propItemVO);
        effectRichText.text = string.Format("{0} <font name='Arial'>{1}</font>", ModuleUtility.GetGeneralEffectNameShowStr(effectType),
                ModuleUtility.GetGeneralEffectValueShowStr(effectType, value));

        //这里设置复兴的颜色
        propItemInfoItem.propHeadItem.borderSprite.spriteName = CardUtil.GetAwakeEquipBorderName(propItemVO.mStar);
        propItemInfoItem.propHeadItem.bottomBgSpr.spriteName = CardUtil.GetPetCardHeadBgSpr(propItemVO.mStar);
        
    }

    void SetState()
    {
        // The style state is the enum member's name, so renaming a State member breaks its match
        // with the styles keyed on that name.
        windowState.styleState = mState.ToString();
        // The grid is repositioned after the style switch so its layout follows the new state.
        grid.Reposition();
        switch (mState)
        {
            case State.equipHave:
                titleLabel.text = LanguageMgr.languageData.cardAwake_awakeEquip;
                titleDescLabel.text = string.Empty;
                break;
            case State.equipOrBagNoHave:
            case State.normalDetail:
            case State.composeDetail:
            case State.bagHaveDetail:
                titleLabel.text = LanguageMgr.languageData.cardAwake_detail;
                titleDescLabel.text = LanguageMgr.languageData.cardAwake_awakeEquipDetail;
                break;
        }
    }
}
