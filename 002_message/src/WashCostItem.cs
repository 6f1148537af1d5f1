/*
 * Shows the player's current count with a fixed localized caption.
 */
using UnityEngine;

public class WashCostItem: MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel countLabel;
    public UISprite sprite;

    public void SetData(int count)
    {
        nameLabel.text = LanguageMgr.languageData.equip_NowHaveCount;
        countLabel.text = count.ToString();
    }
}
