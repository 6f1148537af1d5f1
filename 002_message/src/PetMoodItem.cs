/*
 * Displays one mood level as an icon. The icon is lit and keeps full colour when it is the pet's
 * current level and is grayed otherwise. It reports the level to mOnClickMoodBtnHandler when
 * clicked or when set as selected.
 */
using UnityEngine;

public class PetMoodItem : MonoBehaviour {
    public delegate void OnClickMoodBtn(PetMoodTemplate petMood);

    public GameObject mPointer;
    public UIButton mMoodBtn;
    public UISprite mMoodIcon;
    public UISprite mMoodLight;

    public OnClickMoodBtn mOnClickMoodBtnHandler;

    private UIPaintAllWidgets paintWidgets;

    public void SetData(PetMoodTemplate petMood, bool isCurMood, bool isSelected) {
        NGUITools.SetActive(mMoodLight.gameObject, isCurMood);
        mMoodIcon.spriteName = "petMoodIcon-" + petMood.mMoodLevel;

        // Fires the handler at once for the selected level, so the handler must be assigned before
        // SetData.
        if (isSelected && mOnClickMoodBtnHandler != null) {
            mOnClickMoodBtnHandler(petMood);
        }

        EventDelegate.Set(mMoodBtn.onClick, delegate() {
            if (mOnClickMoodBtnHandler != null) {
                mOnClickMoodBtnHandler(petMood);
            }
        });
        if (paintWidgets == null)
        {
            // Added to the icon once, then reused on later calls.
            paintWidgets = NGUITools.AddMissingComponent<UIPaintAllWidgets>(mMoodIcon.gameObject);
        }
        if (isCurMood)
        {
            paintWidgets.ResetAllWidget();
        }
        else
        {
            paintWidgets.paintColor = Color.gray;
            paintWidgets.GrayAllWidgets();
        }
    }

    internal void SetSelect(bool p)
    {
        NGUITools.SetActive(mPointer, p);
    }
}
