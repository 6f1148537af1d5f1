/*
 * Controls the asset download screen. Opening it resets font settings, gets the panel and sets its
 * title. It then provides calls that move the progress bar and percentage label, and one that
 * shows a single-button message box.
 */
using System;
using UnityEngine;
using UnityExtension;


public class DownloadWindowController : GameUIController
{
    private DownloadWindowPanel mPanel;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        GameApp.Inst.ResetFontSetting();
        mPanel = GameView<DownloadWindowPanel>();
        mPanel.SetData(GetTitleStr());
    }

    /// <summary>
    /// Uses hard-coded text for four locales; any other locale keeps the language table's
    /// assetLoading string.
    /// </summary>
    private string GetTitleStr()
    {
        string content = LanguageMgr.languageData.assetLoading;
        switch (GameApp.Inst.LocaleType)
        {
            case ArtSharedDll.ELocaleType.zh_CN:
                content = "加载资源中，请稍后";
                break;
            case ArtSharedDll.ELocaleType.en:
                content = "Loading the resources, please wait.";
                break;
            case ArtSharedDll.ELocaleType.th_TH:
                content = "กำลังโหลดข้อมูล，รอสักครู่";
                break;
            case ArtSharedDll.ELocaleType.vi_VN:
                content = "Đang tải, hãy đợi";
                break;
        }
        return content;
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
    }

    public void SetProgressBar(float p)
    {
        mPanel._progressBar.value = p;
    }

    /// <summary>
    /// Example: 3 of 4 finished gives 0.75, shown as "75%". The division is done in float, so a
    /// total of 0 yields Infinity or NaN instead of an exception.
    /// </summary>
    public void LoadConfigProgressCallback(CoroutineRunner runner, int finished, int total)
    {
        float progess = finished * 1.0f / total;
        mPanel._progressBar.value = progess;
        mPanel.progessLabel.text = progess.ToString("0%");
    }

    public void UpdateLoadingInfo(string str, float progress)
    {
        mPanel._progressBar.value = progress;
        // The "0%" format multiplies by 100 and rounds, so 0.456 shows as "46%".
        mPanel.progessLabel.text = progress.ToString("0%");
        mPanel.loadingAssetInfoLabel.text = str;
    }

    /// <summary>
    /// The OK action closes the box before calling onOk, so onOk must not be null. confirmString
    /// and topTitleString are passed through to MessageBox.
    /// </summary>
    public void ShowMessageBox(string title, string content, Action onOk, string confirmString = "", string topTitleString = "")
    {
        string _onOk = confirmString;
        string _topTitleString = topTitleString;
        MessageBox(title, content, () =>
        {
            CloseMessageBox();
            onOk();
        }, false, null, _onOk, string.Empty, null, true, UIRichText.Direction.Center, false, _topTitleString);
    }
}
