/*
 * Shows one attribute bonus: the effect type's display name and its added value, both formatted by
 * ModuleUtility.
 */
using UnityEngine;

public class AttributeAdd : MonoBehaviour {
    public UILabel typeLabel;
    public UILabel valueLabel;

    public void SetData(GeneralsEffectType mAttrType, float mAddValue)
    {
        typeLabel.text=ModuleUtility.GetGeneralEffectNameShowStr(mAttrType);
        valueLabel.text = ModuleUtility.GetGeneralEffectValueShowStr(mAttrType, mAddValue, false);
    }
}
