/*
 * Shows a card's level and experience, along with a preview of the experience about to be added.
 */
using UnityEngine;

namespace Logic
{
    public class CardExpPreviewItem : MonoBehaviour
    {
        public UISprite mBgSpr;
        /// <summary>
        /// 改变等级的Item
        /// </summary>
        public LevelChangeEffectItem levelItem;
        public UIProgressBar levelProgressBar;
        public UISprite levelPreViewSprite;
        public UILabel expLabel;

        public Transform effect;

        public void SetBgVisible(bool visible)
        {
            NGUITools.SetActive(mBgSpr.gameObject, visible);
        }

        public void SetData(int level, int canUpgradeLevel, int curExp, int addExp, int levelUpgradeExp)
        {
            levelItem.SetData(level, canUpgradeLevel);
            // Zero upgrade experience shows a full bar rather than dividing by zero. For example,
            // 30 of 100 fills the bar to 0.3.
            if (levelUpgradeExp != 0)
            {
                levelProgressBar.value = curExp * 1.0f / levelUpgradeExp;
            }
            else
            {
                levelProgressBar.value = 1;
            }
            // The preview overlay appears only when some experience is being added.
            NGUITools.SetActive(levelPreViewSprite.gameObject, addExp != 0);
            
            // If the added experience reaches a higher level, the preview is full. Otherwise it
            // covers current plus added experience: 30 plus 20 of 100 fills it to 0.5.
            if (canUpgradeLevel > level)
            {
                levelPreViewSprite.fillAmount = 1.0f;
            }
            else
            {
                levelPreViewSprite.fillAmount = ((curExp + addExp) * 1.0f / levelUpgradeExp);
            }
            // The required experience is wrapped in NGUI color markup, for example 30/100 with 100
            // colored.
            expLabel.text = curExp + "/[88D52C]" + levelUpgradeExp + "[-]";

            // The effect object, if one is assigned, shows only when the card has some current
            // experience.
            ShowEffect(curExp > 0);
        }

        void ShowEffect(bool show)
        {
            if (effect != null)
            {
                NGUITools.SetActive(effect.gameObject, show);
            }
        }
    }
}
