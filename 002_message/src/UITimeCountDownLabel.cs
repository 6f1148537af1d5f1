using UnityEngine;

/// <summary>
/// A label showing a time left as hh:mm:ss, counting down in real time (or up, with order set),
/// in normalColor, or in warningColor for the last warningSeconds. At zero it stops and calls
/// onCountFinishHandler.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class UITimeCountDownLabel : MonoBehaviour
{
    public delegate void OnTimeCountFinishHandler();
    public delegate void OnTimeUpdateHandler(string timeStr, Color color);

    public Color normalColor = Color.white;
    public Color warningColor = Color.red;
    public int warningSeconds = 0;
    // Wraps the time text, e.g. "({0})".
    public string formatStr = "{0}";
    // True counts up from the value instead of down to zero.
    public bool order;
    public bool run;

    public OnTimeCountFinishHandler onCountFinishHandler;
    public OnTimeUpdateHandler onTimeUpdateHandler;

    private UILabel mLabel;
    private float mStartTime;
    private int mStartValue;
    private int mShown = -1;

    public void SetValue(int seconds, bool start = true)
    {
        mStartValue = Mathf.Max(0, seconds);
        mStartTime = Time.realtimeSinceStartup;
        mShown = -1;
        run = start;
        Show(mStartValue);
    }

    void Update()
    {
        if (!run)
        {
            return;
        }
        int elapsed = Mathf.FloorToInt(Time.realtimeSinceStartup - mStartTime);
        int value = order ? mStartValue + elapsed : Mathf.Max(0, mStartValue - elapsed);
        if (value != mShown)
        {
            Show(value);
        }
        if (!order && value == 0)
        {
            run = false;
            if (onCountFinishHandler != null)
            {
                onCountFinishHandler();
            }
        }
    }

    private void Show(int value)
    {
        mShown = value;
        if (mLabel == null)
        {
            mLabel = GetComponent<UILabel>();
        }
        string timeStr = string.Format(formatStr, string.Format("{0:00}:{1:00}:{2:00}", value / 3600, value / 60 % 60, value % 60));
        Color color = !order && value <= warningSeconds && warningSeconds > 0 ? warningColor : normalColor;
        if (mLabel != null)
        {
            mLabel.text = timeStr;
            mLabel.color = color;
        }
        if (onTimeUpdateHandler != null)
        {
            onTimeUpdateHandler(timeStr, color);
        }
    }
}
