/*
 * Shows a property value with an optional bonus. With addValueShow set, the sum replaces the base
 * value, so 100 and 20 show 120. Otherwise the base value shows, and a separate +20 label appears
 * only when the bonus is nonzero.
 */
using UnityEngine;

namespace Logic
{
    public class CardAddPropItem : MonoBehaviour
    {
        public UILabel propValueLabel;
        public UILabel addValueLabel;
        public bool addValueShow;//附加值显示，则替换基础值

        public void SetData(int value, int addValue = 0)
        {
            propValueLabel.text = value.ToString();
            if (addValueShow)
            {
                propValueLabel.text = (value + addValue).ToString();
            }
            else 
            {
                addValueLabel.text = "+" + addValue;
            }
            NGUITools.SetActive(addValueLabel.gameObject, addValue != 0&&!addValueShow);
        }
    }
}
