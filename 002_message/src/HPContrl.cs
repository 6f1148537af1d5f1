using UnityEngine;

/// <summary>
/// A fighter's HP bar in the UI: it follows a point of the battle scene (seen by worldCamera) on
/// the UI (seen by uiCamera), shows the HP share and fades in and out.
/// </summary>
public class HPContrl : MonoBehaviour
{
    public UISprite hpSprite;
    public UIWidget root;
    public GameObject dropSign;
    public Camera worldCamera;
    public Camera uiCamera;

    private bool mVisible = true;

    public float hpRatio
    {
        get { return hpSprite != null ? hpSprite.fillAmount : 0f; }
        set
        {
            if (hpSprite != null)
            {
                hpSprite.fillAmount = Mathf.Clamp01(value);
            }
        }
    }

    public bool visible
    {
        get { return mVisible; }
        set
        {
            mVisible = value;
            if (root != null)
            {
                root.alpha = value ? 1f : 0f;
            }
        }
    }

    public void SetPosition(Vector3 worldPos)
    {
        Camera world = worldCamera != null ? worldCamera : Camera.main;
        Camera ui = uiCamera != null ? uiCamera : UICamera.mainCamera;
        if (world == null || ui == null)
        {
            return;
        }
        Vector3 screen = world.WorldToScreenPoint(worldPos);
        screen.z = 0f;
        Vector3 pos = ui.ScreenToWorldPoint(screen);
        pos.z = transform.position.z;
        transform.position = pos;
    }

    /// <summary>
    /// Shows (or hides) the bar over duration seconds; 0 is at once.
    /// </summary>
    public void Fade(bool show, float duration)
    {
        mVisible = show;
        if (root == null)
        {
            return;
        }
        if (duration <= 0f)
        {
            root.alpha = show ? 1f : 0f;
            return;
        }
        TweenAlpha.Begin(root.gameObject, duration, show ? 1f : 0f);
    }

    public void SetDrop(bool canDrop)
    {
        if (dropSign != null)
        {
            NGUITools.SetActive(dropSign, canDrop);
        }
    }
}
