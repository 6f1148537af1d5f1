/*
 * Shows one furnace slot. A slot with a card shows its head, a border and background picked by
 * quality, an optional count and effect objects; an empty slot shows an add marker. SetData fills
 * or clears the slot and binds the increase button. That button passes the current card to
 * onIncreaseSelectCardHandler and then empties the slot locally. Clicking the slot forwards to
 * whichever click delegates are set, and Dispose unbinds the button.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;

public class SmeltingItemSub : MonoBehaviour
{
    public UISprite addFlag;
    public UISprite borderSprite;
    public UISprite headBg;
    public CardHeadTexture headTexture;
    public UILabel countLabel;
    public UILabel mSpecialTips;

    public GameObject effectFei;

    public GameObject effectZhuan;
    public GameObject effectChongsheng;

    public UIButton increaseBtn;

    public delegate void OnClickItem(ICard card);
    public delegate void OnClickItemTemplate(GeneralsTemplate generalsTemplate);
    public delegate void OnClickTreasurePieceTemplate(TreasureItem treasureItem);
    public delegate void OnIncreaseSelectCardHandler(ICard card);

    public OnClickItem onClickItemHandler;
    public OnClickItemTemplate onClickGeneralTemplate;
    public OnClickTreasurePieceTemplate onClickTreasurePieceTemplate;
    public OnIncreaseSelectCardHandler onIncreaseSelectCardHandler;

    ICard curCard;
    GeneralsTemplate generalsTemplate;

    TreasureItem treasurePiece;

    public void SetData(ICard card, RefineType t, int count = -1)
    {
        curCard = card;
        NGUITools.SetActive(addFlag.gameObject, card == null);
        NGUITools.SetActive(headTexture.gameObject, card != null);

        if (card == null)
        {
            borderSprite.gameObject.SetActive(false);
            headBg.gameObject.SetActive(false);
            effectZhuan.SetActive(false);
            NGUITools.SetActive(increaseBtn.gameObject, false);
        }
        else
        {
            borderSprite.gameObject.SetActive(true);
            headBg.gameObject.SetActive(true);
            effectZhuan.SetActive(true);
            // curCard is assigned at the top of SetData, so SetBorderAndHeadBg can read its
            // quality here.
            SetBorderAndHeadBg(t);
            headTexture.SetData(card.mHead, card.mPreHead, 3);
            NGUITools.SetActive(increaseBtn.gameObject, true);
        }

        // The default count of -1 hides the count label.
        SetCountLabelText(count);

        // EventDelegate.Set replaces the button's listeners, so repeated SetData calls do not
        // stack handlers.
        EventDelegate.Set(increaseBtn.onClick, IncreaseSelectCardHandler);
    }


    public void SetFeiEffect(bool isShow)
    {
        effectFei.SetActive(isShow);
    }

    public void SetChongshengEffect(bool isShow)
    {
        effectChongsheng.SetActive(isShow);
    }

    private void SetCountLabelText(int count)
    {
        NGUITools.SetActive(countLabel.gameObject, count > -1);
        // Zero is colored red and any other count green, using NGUI color tags. For example, 0
        // becomes "[ff0000]0[-]".
        countLabel.text = string.Format("[{0}]{1}[-]", count != 0 ? "00ff00" : "ff0000", count);
    }

    private void SetBorderAndHeadBg(RefineType t)
    {
        RefineType rType = t;
        // RefineType values not listed here leave both sprites as they were.
        switch (rType)
        {
            case RefineType.RT_General:
                borderSprite.spriteName = CardUtil.GetGeneralCardBorderSpr(curCard.mQua, CardUtil.CardStandard.small);
                headBg.spriteName = CardUtil.GetGeneralCardBgSpr(curCard.mQua);
                break;
            case RefineType.RT_Equip:
            case RefineType.RT_Treasure:
                borderSprite.spriteName = CardUtil.GetEquipTreasureCardBorderSpr(curCard.mQua, CardUtil.CardStandard.small);
                headBg.spriteName = CardUtil.GetEquipTreasureCardHeadBgSpr(curCard.mQua);
                break;
            case RefineType.RT_MagicWeapon:
                borderSprite.spriteName = CardUtil.GetMagicCardBorderSpr(curCard.mQua, CardUtil.CardStandard.small);
                headBg.spriteName = CardUtil.GetMagicCardHeadBgSpr(curCard.mQua);
                break;
        }
    }

    void IncreaseSelectCardHandler()
    {
        if (onIncreaseSelectCardHandler != null)
        {
            // The callback receives the card before the slot forgets it.
            onIncreaseSelectCardHandler(curCard);
        }

        curCard = null;
        borderSprite.gameObject.SetActive(false);
        headBg.gameObject.SetActive(false);
        effectZhuan.SetActive(false);
        NGUITools.SetActive(increaseBtn.gameObject, false);
        // curCard is null at this point, so the add marker is shown and the head texture hidden.
        NGUITools.SetActive(addFlag.gameObject, curCard == null);
        NGUITools.SetActive(headTexture.gameObject, curCard != null);
    }

    /// <summary>
    /// NGUI sends this when the slot is clicked. Each delegate that is set is called in turn, and
    /// the card passed can be null for an empty slot.
    /// </summary>
    void OnClick()
    {
        if (null != onClickItemHandler)
        {
            onClickItemHandler(curCard);
        }
        if (null != onClickGeneralTemplate)
        {
            onClickGeneralTemplate(generalsTemplate);
        }
        if (null != onClickTreasurePieceTemplate)
        {
            onClickTreasurePieceTemplate(treasurePiece);
        }

    }

    public void Dispose()
    {
        EventDelegate.Remove(increaseBtn.onClick, IncreaseSelectCardHandler);
    }
}
