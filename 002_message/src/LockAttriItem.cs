/*
 * Shows one level-gated treasure attribute and colors it active or disabled by the current level.
 * It makes it blink when a planned level would unlock it. SetData decides the state, and
 * LateUpdate runs the blink and restores the colors once blinking stops.
 */
using UnityEngine;

public class LockAttriItem : MonoBehaviour
{
	public UILabel levelLabel;

	public UILabel descLabel;

	public UILabel typeLabel;

	public UILabel valueLabel;

	/// <summary>
	/// Frames counted since the last blink toggle.
	/// </summary>
	private int frameRate;

	/// <summary>
	/// True while the entry should blink; set only by SetData.
	/// </summary>
	private bool isChangeColor;

	/// <summary>
	/// Records that blinking ran, so LateUpdate restores the colors once it stops.
	/// </summary>
	private bool haveChangeColor;

	private bool mIsEnough;

	public Color levelLabelColor;

	public Color descLabelColor;

	public Color typeLabelColor;

	public Color valueLabelColor;

	public Color disableColor;

	/// <summary>
	/// Frames between blink toggles.
	/// </summary>
	public int frameSpeed = 12;

	/// <summary>
	/// With the default mLevel of -1 the entry shows disabled for any open level of zero or more.
	/// It blinks only when mCanUpdateLevel reaches the open level and the entry is currently
	/// disabled.
	/// </summary>
	public void SetData(TreasureLevelOpen info, int mLevel = -1, int mCanUpdateLevel = 0)
	{
		this.levelLabel.text = string.Format("Lv.{0}", info.mTemplate.mOpenLevel);
		this.typeLabel.text = ModuleUtility.GetGeneralEffectNameShowStr(info.mTemplate.mEffectType);
		this.valueLabel.text = ModuleUtility.GetGeneralEffectValueShowStr(info.mTemplate.mEffectType, info.mTemplate.mValue, false);
		this.FreshColor(mLevel >= info.mTemplate.mOpenLevel);
		if (mCanUpdateLevel >= info.mTemplate.mOpenLevel && this.levelLabel.color == this.disableColor)
		{
			this.isChangeColor = true;
		}
		else
		{
			this.isChangeColor = false;
		}
	}

	public void FreshColor(bool isEnough)
	{
		// Stored so LateUpdate can restore the right colors after blinking ends.
		this.mIsEnough = isEnough;
		if (isEnough)
		{
			this.levelLabel.color = this.levelLabelColor;
			this.descLabel.color = this.descLabelColor;
			this.typeLabel.color = this.typeLabelColor;
			this.valueLabel.color = this.valueLabelColor;
		}
		else
		{
			this.levelLabel.color = this.disableColor;
			this.descLabel.color = this.disableColor;
			this.typeLabel.color = this.disableColor;
			this.valueLabel.color = this.disableColor;
		}
	}

	private void LateUpdate()
	{
		if (this.isChangeColor)
		{
			this.haveChangeColor = true;
			this.frameRate++;
			// With frameSpeed 12 the colors flip on every 12th LateUpdate, and the level label's
			// current color decides the direction.
			if (this.frameRate == this.frameSpeed)
			{
				this.frameRate = 0;
				if (this.levelLabel.color == this.levelLabelColor)
				{
					this.levelLabel.color = this.disableColor;
					this.descLabel.color = this.disableColor;
					this.typeLabel.color = this.disableColor;
					this.valueLabel.color = this.disableColor;
				}
				else
				{
					this.levelLabel.color = this.levelLabelColor;
					this.descLabel.color = this.descLabelColor;
					this.typeLabel.color = this.typeLabelColor;
					this.valueLabel.color = this.valueLabelColor;
				}
			}
		}
		// Runs once after SetData turns blinking off, restoring the colors for mIsEnough and
		// clearing the flag.
		if (!this.isChangeColor && this.haveChangeColor)
		{
			if (this.mIsEnough)
			{
				this.levelLabel.color = this.levelLabelColor;
				this.descLabel.color = this.descLabelColor;
				this.typeLabel.color = this.typeLabelColor;
				this.valueLabel.color = this.valueLabelColor;
			}
			else
			{
				this.levelLabel.color = this.disableColor;
				this.descLabel.color = this.disableColor;
				this.typeLabel.color = this.disableColor;
				this.valueLabel.color = this.disableColor;
			}
			this.haveChangeColor = false;
		}
	}
}
