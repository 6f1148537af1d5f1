using UnityEngine;
using Logic;

/// <summary>
/// Slot that holds one chosen treasure or shows empty. When filled it shows the treasure's border,
/// background and head texture and a button that reports this treasure through onMinusHandler. A
/// click on the slot itself reports through onSelectEquipCardHandler.
/// </summary>
public class SelectTreasureHoleItem : MonoBehaviour
{
	public delegate void OnSelectEquipCardHandler();

	public delegate void OnMinusTreasureHandler(Treasure card);

	public UIButton increaseBtn;

	public UISprite borderSprite;

	public UISprite headBgSprite;

	public CardHeadTexture cardTex;

	public UIDragScrollView dragscorll;

	public SelectTreasureHoleItem.OnSelectEquipCardHandler onSelectEquipCardHandler;

	public SelectTreasureHoleItem.OnMinusTreasureHandler onMinusHandler;

	private Treasure mCurTreasure;

	private bool init;

	/// <summary>
	/// A non-null scrollView is linked to the drag component so drags on the slot scroll that view;
	/// a null one keeps the earlier link.
	/// </summary>
	public void SetData(Treasure selectCard, UIScrollView scrollView = null)
	{
		this.mCurTreasure = selectCard;
		if (scrollView != null)
		{
			this.dragscorll.scrollView = scrollView;
		}
		// A null treasure hides the button, background, border and head texture, leaving an empty
		// slot.
		if (selectCard == null)
		{
			NGUITools.SetActive(this.headBgSprite.gameObject, false);
			NGUITools.SetActive(this.borderSprite.gameObject, false);
			NGUITools.SetActive(this.increaseBtn.gameObject, false);
			NGUITools.SetActive(this.cardTex.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(this.increaseBtn.gameObject, true);
			NGUITools.SetActive(this.headBgSprite.gameObject, true);
			NGUITools.SetActive(this.borderSprite.gameObject, true);
			NGUITools.SetActive(this.cardTex.gameObject, true);
			this.borderSprite.spriteName = CardUtil.GetEquipTreasureCardBorderSpr(selectCard.mQua, CardUtil.CardStandard.small);
			this.headBgSprite.spriteName = CardUtil.GetEquipTreasureCardHeadBgSpr(selectCard.mQua);
			this.cardTex.SetData(selectCard.mHead, selectCard.mPreHead, 3);
			// The init flag makes the button binding happen only on the first filled call.
			if (!this.init)
			{
				EventDelegate.Set(this.increaseBtn.onClick, new EventDelegate.Callback(this.OnClickMinusSpriHandler));
				this.init = true;
			}
		}
	}

	/// <summary>
	/// NGUI sends OnClick to this object when its collider is clicked.
	/// </summary>
	private void OnClick()
	{
		if (this.onSelectEquipCardHandler != null)
		{
			this.onSelectEquipCardHandler();
		}
	}

	/// <summary>
	/// Passes the current treasure, which SetData may have set to null, so handlers should allow
	/// null.
	/// </summary>
	private void OnClickMinusSpriHandler()
	{
		LogWrapper.LogInfo("啥情况");
		if (this.onMinusHandler != null)
		{
			this.onMinusHandler(this.mCurTreasure);
		}
	}
}
