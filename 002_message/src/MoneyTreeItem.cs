/*
 * Row showing a damage threshold and its money reward as plain numbers; the flag switches only the
 * background sprite's rendering, not its object.
 */
using UnityEngine;

public class MoneyTreeItem : MonoBehaviour 
{
	[SerializeField]
	public UILabel damageLabel;

	[SerializeField]
	public UILabel rewardLabel;

	[SerializeField]
	public UISprite bgSprite;

	public void SetData(MoneySpinnerDamageReward reward, bool show)
	{
		damageLabel.text = reward.mDamage.ToString();
		rewardLabel.text = reward.mMoney.ToString();
		bgSprite.enabled = show;
	}
}
