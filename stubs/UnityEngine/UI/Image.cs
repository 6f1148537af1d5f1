// Stands in for Unity's UI: Image, a UI element showing a sprite (nothing is drawn).
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Image()
        {
            color = Color.white;
            fillAmount = 1f;
            raycastTarget = true;
        }

        public Sprite sprite { get; set; }

        public Sprite overrideSprite { get; set; }

        public Color color { get; set; }

        public float fillAmount { get; set; }

        public bool raycastTarget { get; set; }

        // A UI element always stands on a RectTransform.
        public RectTransform rectTransform
        {
            get { return gameObject.AddComponent<RectTransform>(); }
        }

        // Sizes the element to the sprite's pixel size.
        public void SetNativeSize()
        {
            Sprite s = overrideSprite != null ? overrideSprite : sprite;
            if (s == null)
            {
                return;
            }
            RectTransform rt = rectTransform;
            rt.offsetMax = rt.offsetMin + new Vector2(s.rect.width, s.rect.height);
        }
    }
}
