/*
 * Loading screen view holding the progress bar, percent label, background texture and story text.
 */
using UnityEngine;

public class LoadingPanel : UIBasePane
{    
    public UISlider progressBar;
    public UILabel progressLabel;
    public UITexture bg;
    public UIRichText storyText;

    public void OnValueChange()
    {
    }
}
