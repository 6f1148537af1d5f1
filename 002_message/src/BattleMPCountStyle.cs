using UnityEngine;

/// <summary>
/// The player's magic power count under the skill buttons.
/// </summary>
public class BattleMPCountStyle : MonoBehaviour
{
    public UILabel countLabel;

    public void SetValue(int value)
    {
        countLabel.text = value.ToString();
    }
}
