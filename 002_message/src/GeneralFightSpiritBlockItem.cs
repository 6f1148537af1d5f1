/*
 * Draws one fight-spirit slot of a general and forwards clicks on it. SetData asks
 * onGetBlockStateDataHandler whether the slot's position is open and at what level, then picks one
 * of four style states: locked, empty, empty2 or full. In onlyShow mode, closed slots show as
 * plain empty slots and the collider is switched off.
 */
using UnityEngine;
using Logic;

public class GeneralFightSpiritBlockItem : UIStyleStateItem
{
    public enum EquipItemState
    {
        empty = 0,
        empty2 = 1,
        full = 2,
        locked = 3,
    }

    public delegate void OnClickEquipBlockItem(BaseEquip equip, GeneralsEquipPosType posType);

    /// <summary>
    /// Reports isOpen and openLevel for a position through its ref parameters.
    /// </summary>
    public delegate void OnGetBlockStateDataHandler(GeneralsEquipPosType pos, ref bool isOpen, ref int openLevel);
    

    public UISprite borderSprite;
    public CardHeadTexture headTexture;
    public UILabel levelLabel;
    public GameObject itemGameObject;

    public GameObject lockObj;
    public UILabel lockLabel;
    public UILabel lockDescLabel;

    public GameObject emptyOrLockBorderSpr;
    public UISprite emptyOrLockBgSpr;
    BaseEquip mEquip;
    public OnClickEquipBlockItem onClickEquipBlockItemHandler;
    public OnGetBlockStateDataHandler onGetBlockStateDataHandler;
    public GeneralsEquipPosType posType
    {
        get;
        set;
    }

    /// <summary>
    /// Starts locked; every assignment through equipItemState also updates styleState.
    /// </summary>
    EquipItemState mEquipItemState = EquipItemState.locked;
    bool mOnlyShow;
    EquipItemState equipItemState
    {
        set
        {
            mEquipItemState = value;
            SetItemState();
        }

        get
        {
            return mEquipItemState;
        }
    }

    /// <summary>
    /// Setting this to true disables the collider; setting it to false leaves the collider as it
    /// is.
    /// </summary>
    public bool onlyShow
    {
        set
        {
            mOnlyShow = value;
            if (null != collider && mOnlyShow)
            {
                collider.enabled = false;
            }
        }
    }



    void SetItemState()
    {
        styleState = mEquipItemState.ToString();
    }

    public void SetData(BaseEquip baseEquip, bool showOtherUserInfo = false, bool closedPos = false)
    {
        mEquip = baseEquip;
        bool isOpen = false;
        int openLevel = -1;
        // Without a handler, the position stays closed with an open level of -1.
        if (onGetBlockStateDataHandler != null)
        {
            onGetBlockStateDataHandler(posType, ref isOpen, ref openLevel);
        }

        // A closed slot shows as locked with its open level (for example Lv.30) and stops here;
        // closedPos replaces that with the not-open text. In onlyShow mode, it goes on to draw the
        // equipment like an open slot.
        if (!isOpen)
        {
            lockDescLabel.text = LanguageMgr.languageData.com_open;
            equipItemState = mOnlyShow ? EquipItemState.empty : EquipItemState.locked;
            if (!mOnlyShow)
            {
                lockLabel.text = "Lv." + openLevel;
                if (closedPos)
                {
                    lockLabel.text = string.Empty;
                    lockDescLabel.text = LanguageMgr.languageData.com_noOpen;
                }
                return;
            }
        }
        if (baseEquip != null)
        {
            // The equip is cast to FightSpirit to get its level, quality border and head images.
            FightSpirit fight = baseEquip as FightSpirit;
            levelLabel.text = "Lv." + fight.mLevel;
            borderSprite.spriteName = CardUtil.GetFightSpiritCardHeadBgSpr(fight.mQua);
            headTexture.SetData(fight.mHead, fight.mPreHead, 3);
            equipItemState = EquipItemState.full;
        }
        else
        {
            // empty2 marks an empty slot seen while viewing another user's info.
            equipItemState = showOtherUserInfo ? EquipItemState.empty2 : EquipItemState.empty;
        }
    }

    /// <summary>
    /// NGUI click message; passes the current equip, which may be null, and the slot position.
    /// </summary>
    void OnClick()
    {
        if (onClickEquipBlockItemHandler != null)
        {
            onClickEquipBlockItemHandler(mEquip, posType);
        }
    }

    protected override System.Type stateType
    {
        get
        {
            return typeof(EquipItemState);
        }
    }
}
