/*
 * One icon-and-name entry of the cultivation carousel, with two style states, normal and center.
 * SetData stores the slot index, picks the icon by that index and colours the name by the
 * template's cultivation level. samplePoint holds the entry's current position on the container's
 * curve.
 */
using UnityEngine;

public class SpirituaAniShowItem : UIStyleStateItem {
    public UISprite iconSpr;
    public UILabel nameLable;

    protected override System.Type stateType { get { return typeof(state); } }
    public enum state { normal,center}

    int mIndex;
    public int index {
        get {
            return mIndex;
        }
    }

	public void SetData(int index,CultivationTemplate template) {
        mIndex = index;
        // The icon depends on the slot index, not on the template.
        iconSpr.spriteName = GetIconSpri(index);
        iconSpr.MakePixelPerfect();
        nameLable.text = template.mName;
        nameLable.color = CardUtil.GetGetCultTemplateNameTextColor(template.mCultivationLevel);
	}

    public float samplePoint {
        get;set;
    }

    /// <summary>
    /// Indexes 0 to 4 map to fixed sprite names, and any other index gets the same sprite as 4.
    /// </summary>
    string GetIconSpri(int index) {
        switch (index) {
            case 0:
                return "cheng";
            case 1:
                return "zi";
            case 2:
                return "lan";
            case 3:
                return "lv";
            case 4:
                return "bai";
            default:
                return "bai";
        }
    }
}
