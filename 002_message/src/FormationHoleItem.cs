/*
 * Draws one formation slot: SetData stores the position type and shows its sprite, SetState
 * applies the style named by the State value and refreshes that sprite, and canSelect shows or
 * hides the add sign.
 */
using UnityEngine;
using System;

public class FormationHoleItem : UIStyleStateItem {
	public enum State {
		normal,
		hover,
		disable,
		canDrop
	}

	public UISprite bottomSprite;
	public UISprite borderSprite;
	public UISprite addSignSprite;

	public UISprite posSprite;

	public TweenAlpha canDropSpriteSign;

	private GeneralPositionType mPosType;

	public GeneralPositionType posType {
		get {
			return mPosType;
		}
	}

	public bool canSelect {
		set {
			NGUITools.SetActive(addSignSprite.gameObject, value);
		}
	}

	public void SetState(State state) {
		styleState = state.ToString();

		// The second argument is true for every state except disable.
		posSprite.spriteName = CardUtil.GetPosString(mPosType, state != State.disable);
	}

	public void SetData(GeneralPositionType type) {
		mPosType = type;
		posSprite.spriteName = CardUtil.GetPosString(type, true);
	}
	protected override Type stateType {
		get {
			return typeof(State);
		}
	}
}
