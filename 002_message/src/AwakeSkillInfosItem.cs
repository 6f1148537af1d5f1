/*
 * Fills the awake property and talent panels for a card. After the talent table lays out, it lays
 * out the outer table again and resets the scroll view at most once for each SetData call that
 * asked for it.
 */
using System;
using UnityEngine;

public class AwakeSkillInfosItem : MonoBehaviour
{
	public GeneralPropItem propItem;

	public GeneralTalentContainer talentContainer;

	private bool init;

	public UITable table;

	public UIScrollView scrollView;

	private bool mResetPostion;

	private bool talentHasPos;

	public void SetData(GeneralsCard generalCard, bool resetPostion = true)
	{
		this.mResetPostion = resetPostion;
		this.propItem.SetData(generalCard.mAwakeInfo);
		this.talentContainer.SetData(generalCard.mAwakeInfo.mAwakeTalents);
		if (!this.init)
		{
			// The init guard appends this handler only once, however often SetData runs.
			this.talentContainer.table.onReposition = (UITable.OnReposition)Delegate.Combine(this.talentContainer.table.onReposition, new UITable.OnReposition(this.TalentHasPosHandler));
			this.init = true;
		}
	}

	public void ResetSkillScrollView()
	{
		this.scrollView.ResetPosition();
	}

	private void TalentHasPosHandler()
	{
		this.talentHasPos = true;
		this.ReposScroller();
	}

	private void ReposScroller()
	{
		if (this.talentHasPos)
		{
			this.table.onReposition = delegate
			{
				if (this.mResetPostion)
				{
					this.scrollView.ResetPosition();
					this.mResetPostion = false;
				}
			};
			this.table.repositionNow = true;
		}
	}
}
