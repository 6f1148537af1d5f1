/*
 * Holds the rename dialog's widgets, formats the rename-item count into the tip label, and plays
 * the random-name effect, then calls onOverHandler once the animation delay has passed.
 */
using UnityEngine;

public class ChangeNameWindow : UIBasePane
{
    public UIInput nameInput;
    public GameObject randomNameBtn;
    public Animation randAni;
    public GameObject randParSys;

    public UIButton confirmButton;
    public UIButton closeButton;
    public UILabel logIllegality;

    public UIWidget parentWidget;

    public GameObject parSysObj;
    public UIRichText tipInfo;

    public delegate void RandNameAniOverHanlder();
    public RandNameAniOverHanlder onOverHandler;
    public void SetData(int num)
    {
        tipInfo.text = string.Format(LanguageMgr.languageData.userInfo_descInfo, num);
    }
    public void RandName(GameObject randGo)
    {
        StartCoroutine(PlayRandAnimation());
    }

    System.Collections.IEnumerator PlayRandAnimation()
    {
        // Turning the particle object off and on again restarts its effect on every click.
        NGUITools.SetActive(randParSys, false);
        NGUITools.SetActive(randParSys, true);
        randAni.Play();
        yield return new WaitForSeconds(0.41666666f);
        // The controller assigns this in OnOpenView, so the input is filled with a random name
        // after about 0.42 seconds.
        onOverHandler();
    }
    /// <summary>
    /// Removes only the given handler from onOverHandler.
    /// </summary>
    public void Dispose(RandNameAniOverHanlder mOnOverHandler)
    {
        onOverHandler -= mOnOverHandler;
    }
}
