// Replaces NGUI: UIRoot, the top of the UI; it scales the UI so the screen is a set number of UI pixels high.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public enum Scaling
    {
        Flexible,
    }

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;

    // The screen's height in UI pixels.
    public int activeHeight
    {
        get
        {
            int height = Mathf.Max(2, Screen.height);
            if (scalingStyle == Scaling.Flexible)
            {
                return Mathf.Clamp(height, minimumHeight, maximumHeight);
            }
            return manualHeight;
        }
    }

    // UI pixels per screen pixel.
    public float pixelSizeAdjustment
    {
        get { return GetPixelSizeAdjustment(Screen.height); }
    }

    public float GetPixelSizeAdjustment(int height)
    {
        height = Mathf.Max(2, height);
        return (float)activeHeight / height;
    }

    void Start()
    {
        UpdateScale();
    }

    void Update()
    {
        UpdateScale();
    }

    // The screen's height is two world units.
    void UpdateScale()
    {
        float size = 2f / activeHeight;
        transform.localScale = new Vector3(size, size, size);
    }
}
