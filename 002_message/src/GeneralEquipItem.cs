/*
 * Renders one cell in the equipment bag for equipment, treasure, fight spirit or magic weapon.
 * SetData(BaseEquip) resets painting, hides the cell for null and hides optional decorations. It
 * then switches on the equip type, spawns the tall card, shows only that type's extras and sets
 * the matching style state. The template overload draws a magic weapon from raw template data and
 * grays the whole cell. SetSelect forwards selection to whichever card the last SetData spawned.
 */
using System;
using Spark;
using UnityEngine;


public class GeneralEquipItem : UIStyleStateItem
{
    public enum State
    {
        equip = 0,
        magicWeapon,
        treasure,
        fightSpirit,
    }

    public UIPrefabPool baseTallCardItemPool = null;

    private GeneralBaseTallCardItem mBaseItem = null;

    public UISprite newSprite;
    public UISprite refineSpr;
    public UISprite equipTypeSpr;
    public UISprite magicWeaponTypeSpr = null;
    public UISprite magTypeNameSpr = null;
    public GameObject magTypeBg;
    public UISprite suitIcon;
    public EquipTreasure equipTreasure = null;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickBagItemHeadHandler;

    private BaseEquip mBaseEquip = null;
    /// <summary>
    /// Only the magic-weapon branch and the template overload assign this field. Other branches
    /// leave it unchanged.
    /// </summary>
    private object mMagTmp = null;

    public BaseEquip card
    {
        get
        {
            return this.mBaseEquip;
        }
    }

    public object MagTmp
    {
        get
        {
            return this.mMagTmp;
        }
    }

    protected override Type stateType
    {
        get { return typeof(State); }
    }

    public void SetData(BaseEquip baseEquip)
    {

        // ResetAllWidget runs at the start of this overload, which pairs with GrayAllWidgets at
        // the end of the template overload.
        UIPaintAllWidgets paintAll = this.gameObject.GetComponent<UIPaintAllWidgets>();
        paintAll.ResetAllWidget();

        this.mBaseEquip = baseEquip;
        // The cell is deactivated for null and returns early, so card becomes null while mBaseItem
        // keeps its old value.
        NGUITools.SetActive(this.gameObject, !(null == baseEquip));

        if (baseEquip == null)
            return;

        // Decorations start hidden so each branch turns on only the ones its type uses.
        NGUITools.SetActive(this.newSprite.gameObject, false);
        NGUITools.SetActive(this.refineSpr.gameObject, false);
        NGUITools.SetActive(this.equipTypeSpr.gameObject, false);
        NGUITools.SetActive(magTypeBg.gameObject, false);

        NGUITools.SetActive(this.equipTreasure.gameObject, false);
        NGUITools.SetActive(this.suitIcon.gameObject, false);


        BaseEquipType equipType = baseEquip.GetEquipType();
        //判断不同示例类型
        switch (equipType)
        {
            case BaseEquipType.BET_Equip:
                {
                    Equip equipTmp = baseEquip as Equip;

                    NGUITools.SetActive(this.equipTypeSpr.gameObject, true);

                    this.SetBaseItemData(equipTmp);
                    this.equipTypeSpr.spriteName = CardUtil.GetEquipTypeIcon(equipTmp.mEquipType);
                    this.equipTypeSpr.MakePixelPerfect();
                    this.styleState = State.equip.ToString();

                    // The suit icon appears only when the equipment has suit info to show.
                    if (equipTmp.GetShowSuitInfo() != null)
                    {
                        NGUITools.SetActive(this.suitIcon.gameObject, true);
                    }
                }
                break;
            case BaseEquipType.BET_Treasure:
                {
                    Treasure treasure = baseEquip as Treasure;
                    this.SetBaseItemData(treasure);
                    this.equipTreasure.SetRefineLevel(treasure);
                    // After the card is spawned, its level label becomes the pad widget, so
                    // SetBaseItemData must run first.
                    this.mBaseItem.SetPadWidget(this.mBaseItem.levLabel);
                    this.styleState = State.treasure.ToString();
                }
                break;
            case BaseEquipType.BET_FightSpirit:
                {
                    FightSpirit fightSpirit = baseEquip as FightSpirit;
                    this.SetBaseItemData(fightSpirit);
                    this.styleState = State.fightSpirit.ToString();
                }
                break;
            case BaseEquipType.BET_MagiceWeapon:
                {
                    MagicWeapon magTmp = baseEquip as MagicWeapon;
                    this.mMagTmp = magTmp;
                    NGUITools.SetActive(this.equipTypeSpr.gameObject, true);
                    NGUITools.SetActive(magTypeBg.gameObject, true);

                    this.SetBaseItemData(magTmp);

                    this.magicWeaponTypeSpr.spriteName = CardUtil.GetMagicWeaponTypeIcon(magTmp.mMagicWeaponType);
                    this.magTypeNameSpr.spriteName = CardUtil.GetMagicWeaponTypeNameIcon(magTmp.mMagicWeaponType);
                    this.magTypeNameSpr.MakePixelPerfect();


                   
                    // The type icon shows the weapon's effect display type, not mMagicWeaponType,
                    // which drives the other two sprites.
                    this.equipTypeSpr.spriteName = CardUtil.GetEquipTypeIcon(magTmp.mEffectShowType);
                    this.equipTypeSpr.MakePixelPerfect();
                    this.styleState = State.magicWeapon.ToString();
                }
                break;
        }

        // Fight spirit gets its own card state, and every other type resets it to normal. This
        // line runs after the switch, so it uses the card that branch spawned.
        this.mBaseItem.cardState = equipType == BaseEquipType.BET_FightSpirit ? GeneralBaseTallCardItem.CardState.fightSpirit : GeneralBaseTallCardItem.CardState.normal;
    }

    /// <summary>
    /// Spawns the pool's card, attaches the click handler and binds through the ICard interface.
    /// isShowBorder defaults to true.
    /// </summary>
    private void SetBaseItemData(BaseEquip card, bool isShowBorder = true)
    {
        this.mBaseItem = this.baseTallCardItemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        this.mBaseItem.onClickItemHandler = this.onClickBagItemHeadHandler;
        ICard icard = card as ICard;
        this.mBaseItem.SetData(icard, true, isShowBorder);

    }

    public void SetData(MagicWeaponTemplate data, string name, int star, int qua, string headStr, string preHeadStr, bool isNew = false, int level = -1, bool isShowNew = true, bool showBorder = true, CardType cardType = CardType.CT_None)
    {
        UIPaintAllWidgets item = this.gameObject.GetComponent<UIPaintAllWidgets>();
        item.ResetAllWidget();

        this.mMagTmp = data;

        NGUITools.SetActive(this.suitIcon.gameObject, false);
        NGUITools.SetActive(this.equipTypeSpr.gameObject, true);
        NGUITools.SetActive(magTypeBg.gameObject, true);
        NGUITools.SetActive(this.equipTreasure.gameObject, false);

        this.magicWeaponTypeSpr.spriteName = CardUtil.GetMagicWeaponTypeIcon(data.mMagicWeaponType);
        this.magTypeNameSpr.spriteName = CardUtil.GetMagicWeaponTypeNameIcon(data.mMagicWeaponType);
        this.magTypeNameSpr.MakePixelPerfect();

        this.equipTypeSpr.spriteName = CardUtil.GetEquipTypeIcon(data.mEffectShowType);
        this.equipTypeSpr.MakePixelPerfect();

        this.mBaseItem = this.baseTallCardItemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        this.mBaseItem.onClickItemHandler = this.onClickBagItemHeadHandler;

        this.styleState = State.magicWeapon.ToString();
        this.mBaseItem.SetData(data, name, star, qua, headStr, preHeadStr, false, level, isShowNew, showBorder, cardType);

        // Grays everything after the card is filled, so the graying also covers the freshly bound
        // card.
        item.GrayAllWidgets();  

        // Resets the selection sprite's color after graying, so the selection highlight keeps its
        // normal color; reversing the order would gray it.
        this.mBaseItem.selectSpr.GetComponent<UISprite>().color = UnityEngine.Color.white;
    }

    public void SetSelect(bool select)
    {
        // Calling this before any SetData spawns a card does nothing.
        if (this.mBaseItem == null)
        {
            return;
        }
        this.mBaseItem.state = (select ? UISelectItem.State.selected : UISelectItem.State.normal);
    }

}
