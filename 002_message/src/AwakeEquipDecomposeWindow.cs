/*
 * Builds the decompose window. SetData shows the equipment's head, its effect text and its name
 * with the owned count, which turns red when it is zero or less. It then bounds the quantity
 * selector by the owned count and shows the reward for the starting quantity. FreshRes is the
 * single path for updating the reward display; SetData calls it here, and the controller calls it
 * whenever the quantity changes.
 */
using UnityEngine;

public class AwakeEquipDecomposeWindow : UIBasePane
{
    public ControllerVoidDelegate onCloseHandler;
    public UIPrefabPool headPrefabPool;
    private GeneralCardHeadItem headItem;
    public UIRichText itemNameLabel;
    public UIRichText effectRichText;
    public UIButton closedBt;
    public UIButton decomposeBt;
    public AddAndSubItem addAndSubItem;//数量切换按钮
    public GameResourceItem priceResItem; //价格
    private AwakeEquip mEquip;
    public void SetData(AwakeEquip vo)
    {
        mEquip = vo;
        headItem = headPrefabPool.SetSpawnCount<GeneralCardHeadItem>();
        headItem.SetData(mEquip.mStar, -1, AwakeEquipUtil.GetStarToQua(mEquip.mStar), mEquip.mHead, "UI/EquipmentIcon/", QualityType.equip, false, true, 0);
        effectRichText.text =
            string.Format("{0} <font name='Arial'>{1}</font>", ModuleUtility.GetGeneralEffectNameShowStr(vo.mEffectType),
                ModuleUtility.GetGeneralEffectValueShowStr(vo.mEffectType, vo.mParam));
        // The name color is taken as for an IT_EquipChip item of this star and of the quality
        // derived from that star.
        itemNameLabel.fontColor = CardUtil.GetCardNameTextColor(ItemType.IT_EquipChip, mEquip.mStar,
            AwakeEquipUtil.GetStarToQua(mEquip.mStar));
        itemNameLabel.text =
            string.Format("<font name='UI/Font/FZDHTJW' size='25'>{0}</font><font size='20' color='#C3A591'>（{2}</font><font name='Arial' size='20' color='{3}'>{1}</font><font size='20' color='#C3A591'>）</font>",
                mEquip.mName,
                mEquip.mCount,
                LanguageMgr.languageData.propItemInfo_NumTextDesc,
                mEquip.mCount <=0 ? "#FF0000":"#C3A591");
        // The owned count is passed first, followed by two 1s read by AddAndSubItem; the reward
        // preview below uses the selector's resulting value.
        addAndSubItem.SetData(mEquip.mCount, 1, 1);
        FreshRes(mEquip.GetOneDecomposeGetGodSoul() * addAndSubItem.value);
    }

    string NumHtml(int v)
    {
        return string.Format("<font name='Arial' color='#00ff00'>{0}</font>", v);
    }

    public void FreshRes(int resValue)
    {
        priceResItem.SetData(resValue, -1);
    }
}
