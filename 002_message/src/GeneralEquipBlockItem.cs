/*
 * Shows one equipment slot: an empty background or the equip's head item, a position label for
 * book, horse and the three magic-weapon positions, a race sign, a refine level for treasures, and
 * a red point when a different equip is offered. The owner sets posType and the handlers, then
 * calls SetData; assigning equipItemState there runs SetItemState, which redraws background, label
 * and race sign from the stored equip and main-card flag. Clicks call back with the stored equip
 * and position.
 */
using UnityEngine;

//装备显示的物品
public class GeneralEquipBlockItem : MonoBehaviour
{
    /// <summary>
    /// Setting the state through equipItemState redraws the slot; writing mEquipItemState alone
    /// does not.
    /// </summary>
    public enum EquipItemState
    {
        empty = 0,
        full = 1
    }

    public UIPrefabPool headPrefabPool;
    private GeneralCardHeadItem headItem;

    public GameObject itemGameObject;

    public GameObject refineItem;
    public UILabel refineLabel;

    public UISprite blockBottomBg;

    public UISprite raceSign;
    public UISprite blockBottomZi;

    public UISprite redPointSpr;

    public delegate void OnClickEquipBlockItem(BaseEquip equip, GeneralsEquipPosType posType);
    public OnClickEquipBlockItem onClickEquipBlockItemHandler;

    public delegate void OnGetBlockStateDataHandler(GeneralsEquipPosType pos, ref bool isOpen, ref int openLevel);
    public OnGetBlockStateDataHandler onGetBlockStateDataHandler;

    /// <summary>
    /// Returns the equip the owner would offer for a slot; SetData compares it with the current one
    /// by reference to decide the red point.
    /// </summary>
    public delegate BaseEquip OnGetHaveMoreBestEquipHandler(BaseEquip equip, GeneralsEquipPosType posType);
    public OnGetHaveMoreBestEquipHandler onGetHaveMoreBestEquipHandler;

    /// <summary>
    /// Tint of the race sign on an empty slot.
    /// </summary>
    public Color grayColor;

    private bool mMainCard;

    private bool mShowRace;

    private bool mSmallCard;

    private BaseEquip mEquip;

    private EquipItemState mEquipItemState = EquipItemState.empty;

    private EquipItemState equipItemState
    {
        get
        {
            return mEquipItemState;
        }
        set
        {
            mEquipItemState = value;
            SetItemState();
        }
    }

    public bool ShowRace
    {
        set
        {
            mShowRace = value;
        }
    }

    public bool SmallCard
    {
        set
        {
            mSmallCard = value;
        }
    }

    /// <summary>
    /// Must be set before SetData, since the red-point query and SetItemState read it.
    /// </summary>
    public GeneralsEquipPosType posType { get; set; }

    /// <summary>
    /// Race sign appears only for the three magic-weapon positions: with an equip it shows only
    /// when the equip's owner is a main card, and on an empty slot it follows the main-card flag
    /// passed to SetData.
    /// </summary>
    private void SetItemState()
    {
        blockBottomBg.spriteName = GetBlockBgName();
        // Book, horse and magic-weapon positions show a position label sprite; all others hide it.
        if (posType == GeneralsEquipPosType.GEPT_Book || posType == GeneralsEquipPosType.GEPT_Horse
         || posType == GeneralsEquipPosType.GEPT_MagicWeapon_Buddha
         || posType == GeneralsEquipPosType.GEPT_MagicWeapon_God
         || posType == GeneralsEquipPosType.GEPT_MagicWeapon_Monster)
        {
            NGUITools.SetActive(blockBottomZi.gameObject, true);
            blockBottomZi.spriteName = GetRacePosSignSpr(posType);
        }
        else
        {
            NGUITools.SetActive(blockBottomZi.gameObject, false);
        }
        switch (mEquipItemState)
        {
            case EquipItemState.full:
                {
                    NGUITools.SetActive(blockBottomBg.gameObject, false);
                    NGUITools.SetActive(itemGameObject, true);
                }
                break;
            case EquipItemState.empty:
                {
                    NGUITools.SetActive(blockBottomBg.gameObject, true);
                    NGUITools.SetActive(itemGameObject, false);
                }
                break;
        }
        if (posType == GeneralsEquipPosType.GEPT_MagicWeapon_Buddha
         || posType == GeneralsEquipPosType.GEPT_MagicWeapon_God
         || posType == GeneralsEquipPosType.GEPT_MagicWeapon_Monster)
        {
            raceSign.spriteName = GetRaceSpiteName(posType);
            if (mEquipItemState == EquipItemState.full)
            {
                if (mEquip != null && mEquip.mOwner != null && mEquip.mOwner.mMainCard)
                {
                    NGUITools.SetActive(raceSign.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(raceSign.gameObject, false);
                }
            }
            else
            {
                NGUITools.SetActive(raceSign.gameObject, mMainCard);
            }
        }
        else
        {
            NGUITools.SetActive(raceSign.gameObject, false);
        }
    }

    /// <summary>
    /// mEquip and mMainCard are stored before the state assignment below, because that assignment
    /// runs SetItemState, which reads them. The collider is enabled only when a click handler is
    /// already assigned, so slots without one ignore clicks.
    /// </summary>
    public void SetData(BaseEquip baseEquip, bool mainCard)
    {
        if (null != collider)
        {
            collider.enabled = !(null == onClickEquipBlockItemHandler);
        }
        mEquip = baseEquip;
        mMainCard = mainCard;
        headItem = headPrefabPool.SetSpawnCount<GeneralCardHeadItem>();
        BaseEquip baseEquip2 = null;
        // Red point: an empty slot shows it when the handler returns any equip; a filled slot
        // shows it whenever the result is not that same equip object, null included; without a
        // handler it stays hidden.
        if (null != onGetHaveMoreBestEquipHandler)
        {
            baseEquip2 = onGetHaveMoreBestEquipHandler(mEquip, posType);
            if (null == mEquip)
            {
                if (null != baseEquip2)
                {
                    NGUITools.SetActive(redPointSpr.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(redPointSpr.gameObject, false);
                }
            }
            else if (mEquip != baseEquip2)
            {
                NGUITools.SetActive(redPointSpr.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(redPointSpr.gameObject, false);
            }
        }
        else
        {
            NGUITools.SetActive(redPointSpr.gameObject, false);
        }
        if (baseEquip != null)
        {
            equipItemState = EquipItemState.full;
            // Refine marker is first shown for any treasure, then the treasure case narrows it to
            // mCanRefine.
            NGUITools.SetActive(refineItem, baseEquip.GetEquipType() == BaseEquipType.BET_Treasure);
            switch (baseEquip.GetEquipType())
            {
                case BaseEquipType.BET_Equip:
                    Equip equip = baseEquip as Equip;
                    // Small cards pass false for both display flags; the last argument is true
                    // when the equip has suit info.
                    headItem.SetData(equip, QualityType.equip, !mSmallCard, !mSmallCard, 0, equip.GetShowSuitInfo() != null);
                    break;
                case BaseEquipType.BET_Treasure:
                    Treasure treasure = baseEquip as Treasure;
                    headItem.SetData(treasure, QualityType.equip, !mSmallCard, !mSmallCard, 0, false);
                    NGUITools.SetActive(refineItem, treasure.mCanRefine);
                    refineLabel.text = treasure.mRefineLevel.ToString();
                    break;
                case BaseEquipType.BET_MagiceWeapon:
                    MagicWeapon magicWeapon = baseEquip as MagicWeapon;
                    headItem.SetData(magicWeapon, QualityType.magic, !mSmallCard, !mSmallCard, 0, false);
                    break;
            }
        }
        else
        {
            equipItemState = EquipItemState.empty;
        }
        // Tint applies only while the sign is fully opaque: white when filled, grayColor when
        // empty.
        if (1f == raceSign.alpha)
        {
            raceSign.color = ((mEquipItemState != EquipItemState.empty) ? Color.white : grayColor);
        }
    }

    /// <summary>
    /// Label sprite per position; positions without a label get an empty string.
    /// </summary>
    private string GetRacePosSignSpr(GeneralsEquipPosType type)
    {
        switch (type)
        {
            case GeneralsEquipPosType.GEPT_MagicWeapon_God:
                return "xian-zi";
            case GeneralsEquipPosType.GEPT_MagicWeapon_Buddha:
                return "fo-zi";
            case GeneralsEquipPosType.GEPT_MagicWeapon_Monster:
                return "mo-zi";
            case GeneralsEquipPosType.GEPT_Book:
                return "zi_jing";
            case GeneralsEquipPosType.GEPT_Horse:
                return "zi_shi";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Any position other than the three magic-weapon ones gets the same sprite as the monster
    /// position.
    /// </summary>
    private string GetRaceSpiteName(GeneralsEquipPosType type)
    {
        string result = "mo2";
        switch (type)
        {
            case GeneralsEquipPosType.GEPT_MagicWeapon_God:
                result = "xian2";
                break;
            case GeneralsEquipPosType.GEPT_MagicWeapon_Buddha:
                result = "fo2";
                break;
            case GeneralsEquipPosType.GEPT_MagicWeapon_Monster:
                result = "mo2";
                break;
        }
        return result;
    }

    /// <summary>
    /// Armor, helmet, necklace and weapon have their own backgrounds; every other position, book
    /// and horse included, uses the normal one.
    /// </summary>
    private string GetBlockBgName()
    {
        switch (posType)
        {
            case GeneralsEquipPosType.GEPT_Armor:
                return "block-armor-equip-bg";
            case GeneralsEquipPosType.GEPT_Helmet:
                return "block-helmet-equip-bg";
            case GeneralsEquipPosType.GEPT_Necklace:
                return "block-necklace-equip-bg";
            case GeneralsEquipPosType.GEPT_Weapon:
                return "block-weapon-equip-bg";
            case GeneralsEquipPosType.GEPT_Book:
                return "block-nomal-equip-bg";
            case GeneralsEquipPosType.GEPT_Horse:
                return "block-nomal-equip-bg";
            default:
                return "block-nomal-equip-bg";
        }
    }

    /// <summary>
    /// Called by NGUI when a click reaches this object's collider; forwards the stored equip, null
    /// on an empty slot, with the position.
    /// </summary>
    private void OnClick()
    {
        if (null != onClickEquipBlockItemHandler)
        {
            onClickEquipBlockItemHandler(mEquip, posType);
        }
    }
}
