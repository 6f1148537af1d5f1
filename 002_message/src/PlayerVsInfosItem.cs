/*
 * Writes the names and power values of the player and an opponent into four labels.
 */
using UnityEngine;

public class PlayerVsInfosItem : MonoBehaviour {
    public UILabel selfNameLabel;
    public UILabel selfPowerLabel;
    public UILabel targetNameLabel;
    public UILabel targetPowerLabel;

    public void SetData(string selfName, int selfPower, string targetName, int targetPower) {
        selfNameLabel.text = selfName;
        selfPowerLabel.text = selfPower.ToString();
        targetNameLabel.text = targetName;
        targetPowerLabel.text = targetPower.ToString();
    }

    /// <summary>
    /// Names are colored by star; power uses bitmap numbers with prefix "y" unless
    /// forceUseNormalLabel is set.
    /// </summary>
    public void SetData(string selfName, int selfPower, string targetName, int targetPower, int selfStar, int targetStar,bool forceUseNormalLabel = false) {
        selfNameLabel.text = selfName;
        selfNameLabel.color = CardUtil.GetGeneralCardTextColor(selfStar);
        selfPowerLabel.text =forceUseNormalLabel?selfPower.ToString(): UIUtil.GetBitmapNumberWithPrefix(selfPower, "y");
        targetNameLabel.text = targetName;
        targetNameLabel.color = CardUtil.GetGeneralCardTextColor(targetStar);
        // A targetPower of -1 leaves the opponent's power label blank.
        if (targetPower!=-1)
        {
            targetPowerLabel.text = forceUseNormalLabel ? targetPower.ToString() : UIUtil.GetBitmapNumberWithPrefix(targetPower, "y");
        }
        else
        {
            targetPowerLabel.text = string.Empty;
        }
    }
}
