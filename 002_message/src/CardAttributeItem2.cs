    /// <summary>
    /// Puts the given string into the single rich-text label on each call.
    /// </summary>
    public class CardAttributeItem2 : UnityEngine.MonoBehaviour
    {
        public UIRichText mContentLabel;


        public void SetData(string text)
        {
            mContentLabel.text = text;
        }

    }
