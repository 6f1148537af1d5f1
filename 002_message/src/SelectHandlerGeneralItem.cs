/*
 * One tile in the selectable list, showing either a general card or a pet. SetData casts the
 * object by selectType, fills the head, border, name, stars and level, and asks
 * onGetCardItemStateHandler for the item's state. That state's enum name becomes the style state.
 * A click passes the object, the state and the type back through onClickItemHandler.
 */
using UnityEngine;
using ArtSharedDll;
using System;
using Logic;

public class SelectHandlerGeneralItem : UIStyleStateItem 
{
	public enum State
	{
		normal,
		canNotIn,
		inBattle,
		inPartner
	}
	
	public delegate void OnClickItemHandler(object c, State s, selectType t);
	public delegate State OnGetCardItemStateHandler(object c, selectType t);
	
	public enum selectType
	{
		generals,
		pet,
	}

	public UISprite headTextureBg;
	public UISprite signSpri;
	public UIRichText nameLabel;
	public Vector2 nameLeftVec;
	public Vector2 nameCenterVec;
	public UISprite posSpr;
	
	public UISprite borderSpr;
	public CardHeadTexture cHeadTexture;
	
	public UILabel levelLabel;
	
	public CardStarsItem starItem;
	
	public OnClickItemHandler onClickItemHandler;
	public OnGetCardItemStateHandler onGetCardItemStateHandler;
	
	
	private object mCard;
	
	private State mState;
	private selectType mType;
	
	public void SetData(object c, selectType type)
	{
		mCard = c;
		mType = type;
		// When the sign sprite exists, it is hidden first and the level label goes back to its
		// default spot, so a reused tile does not keep the previous card's sign.
		if(signSpri != null)
		{
			NGUITools.SetActive(signSpri.gameObject, false);
			levelLabel.transform.localPosition = new Vector3(-18.6f, -27.15f);
		}
		switch(type)
		{
		case selectType.generals:
		{
			var card = c as GeneralsCard;
			NGUITools.SetActive(posSpr.gameObject, true);
			posSpr.spriteName = CardUtil.GetCardPosString(card.mPos, true);
			// onGetCardItemStateHandler must be assigned before SetData for both types, because it
			// is called without a null check.
			this.mState = onGetCardItemStateHandler(c, type);
			borderSpr.spriteName = CardUtil.GetGeneralCardBorderSpr(card.mQua, CardUtil.CardStandard.big);
			headTextureBg.spriteName = CardUtil.GetGeneralCardBgSpr(card.mQua);
			cHeadTexture.SetData(card.mHead, card.mPreHead, 3);
			
			nameLabel.pivot =  UIRichText.Direction.Center ;
			nameLabel.transform.localPosition = nameCenterVec;
			var advancedLevel = card.mAwakeInfo.mAwakeAdvancedLevel;
			var wakeSprName = CardUtil.GetWakeLevelSignSprName(card.mQua, advancedLevel);

            // Both branches set the same name. Only a non-empty wake sprite name shows the sign
            // and shifts the level label further left.
            if (string.IsNullOrEmpty(wakeSprName))
            {
                nameLabel.text = card.mName;
            }
            else
            {
                nameLabel.text = card.mName;
                if (signSpri != null)
                {
                    NGUITools.SetActive(signSpri.gameObject, true);
                    signSpri.spriteName = wakeSprName;
                    levelLabel.transform.localPosition = new Vector3(-34.82f, -27.15f);
                }
            }

			nameLabel.fontColor = CardUtil.GetGeneralCardTextColor(card.mQua);
			levelLabel.text = "Lv." + card.mLevel;
			starItem.SetData(card.mStar, advancedLevel, true, 17, false, false);
		}
			break;
		case selectType.pet:
		{
			var pet = c as Pet;
			nameLabel.text = pet.mName;
			nameLabel.fontColor = CardUtil.GetPetCardTextColor(pet.mQua);

			borderSpr.spriteName = CardUtil.GetPetCardBorderSpr(pet.mQua, CardUtil.CardStandard.big);
			headTextureBg.spriteName = CardUtil.GetPetCardHeadBgSpr(pet.mQua);
			cHeadTexture.SetData(pet.mHead, "UI/PetIcon/", 3);
			NGUITools.SetActive(posSpr.gameObject, false);
			this.mState = onGetCardItemStateHandler(c, type);
			// Pets pass quality where generals pass the star count, and 0 where generals pass the
			// awake level.
			starItem.SetData(pet.mQua, 0, true, 17, false, false);
			levelLabel.text = "Lv." + pet.mLevel;
		}
			break;
		}
		styleState = this.mState.ToString();
	}
	
	protected override System.Type stateType
	{
		get
		{
			return typeof(State);
		}	
	}	
	
	/// <summary>
	/// The click is forwarded whatever the state is; the receiver gets the state and decides what
	/// to do with it.
	/// </summary>
	private void OnClick()
	{
		if(onClickItemHandler != null)
		{
			onClickItemHandler(mCard, mState, mType);
		}
	}
}
