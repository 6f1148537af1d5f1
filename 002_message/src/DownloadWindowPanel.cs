/*
 * Holds the download screen's widgets. SetData sets the title and loads a background texture from
 * a Resources path that includes GameConfigData.i18nDataPath, which is read when the instance is
 * created.
 */
using UnityEngine;

public class DownloadWindowPanel : UIBasePane
{
	public UISlider _progressBar;
    public UILabel loadingAssetInfoLabel;

    public UILabel progessTitleLabel;
    public UILabel progessLabel;
    public UITexture bgTexture;

    private string textureUrl = string.Format("UI/LoadingBG/{0}laoding", GameConfigData.i18nDataPath);

    public void SetData(string title)
    {
        progessTitleLabel.text = title;
        bgTexture.mainTexture = ResourceManager.LoadResource<Texture>(textureUrl);
    }
}
