/*
 * Keeps four NGUI name labels over four particle objects of a disaster effect while startPlay is
 * true. Each LateUpdate maps every particle's world position through the effect camera to screen
 * space, then through the UI camera back to world space. SetTransformGameobject must run before
 * startPlay is set, because LateUpdate reads the transforms, camera and alpha values it caches.
 * Label 0 fades out and label 1 shrinks each frame, while label 3 fades in toward a cap and copies
 * its particle's scale. Clearing startPlay resets label 3's fade and label 1's scale for the next
 * play.
 */
using ArtSharedDll;

public class DisasterEffectLabel : UnityEngine.MonoBehaviour
{

    private DisasterEffectData.PlayTimeState mTimeState = DisasterEffectData.PlayTimeState.center;
    /// <summary>
    /// Write-only; maps the play state to label visibility. first still shows labels 1 and 2, only
    /// 0 and 3 follow the state.
    /// </summary>
    public DisasterEffectData.PlayTimeState timeState{
        set{
        switch(value){
        // first hides only label 0, and center shows all four.
        case DisasterEffectData.PlayTimeState.first:
            SetActive(false, true, true, true);
            break;
        case DisasterEffectData.PlayTimeState.center:
            SetActive(true, true, true, true);
            break;
        // lastFirst hides label 3, and last hides labels 2 and 3.
        case DisasterEffectData.PlayTimeState.lastFirst:
            SetActive(true, true, true, false);
            break;
        case DisasterEffectData.PlayTimeState.last:
            SetActive(true, true, false, false);
            break;
        }
        // Stored after the labels are toggled, so a value matching no case leaves visibility as it
        // was but is still recorded.
        mTimeState = value;
        }
    }
    public bool startPlay = false;//why add this,原因是，用Update的方式来做一开始播放，所以会有很小的延迟，另外一开始的播放后，label试图跟随这players的坐标，
    //会与DisEffect的第二个粒子重叠显示，由于不同视角位置可能不一样，所以我添加一个startPlay控制在某个时间点开始播放，这样就可以校正
    public UILabel item0_NameLabel;
    public UILabel item1_NameLabel;
    public UILabel item2_NameLabel;
    public UILabel item3_NameLabel;
    private UnityEngine.Transform tran_00;
    private UnityEngine.Transform tran_01;
    private UnityEngine.Transform tran_02;
    private UnityEngine.Transform tran_03;
    private UnityEngine.Camera effect_camera;
    /// <summary>
    /// Current alpha of label 0, which starts at first00Alpha; it is restored only when
    /// SetTransformGameobject runs again, not when startPlay clears.
    /// </summary>
    private float alplha_00;
    /// <summary>
    /// Amount taken from label 0's alpha each frame, despite the name.
    /// </summary>
    private float alplhaIncrease_00;
    /// <summary>
    /// Upper limit for label 3's alpha, taken from first03Alpha.
    /// </summary>
    private float alplha_03;
    private float alplhaIncrease_03;
    /// <summary>
    /// Current alpha of label 3, which starts at 0 and rises by alplhaIncrease_03 per frame up to
    /// alplha_03.
    /// </summary>
    private float alplha03;
    /// <summary>
    /// Labels 0 to 2 only; label 3 gets its text through SetItem3.
    /// </summary>
    public void SetData(string item0, string item1, string item2)
    {
        item0_NameLabel.text = item0;
        item1_NameLabel.text = item1;
        item2_NameLabel.text = item2;
    }

    public void SetItem3(string item3)
    {
        item3_NameLabel.text = item3;
    }

    public void SetActive(bool item0, bool item1, bool item2, bool item3)
    {
        NGUITools.SetActive(item0_NameLabel.gameObject, item0);
        NGUITools.SetActive(item1_NameLabel.gameObject, item1);
        NGUITools.SetActive(item2_NameLabel.gameObject, item2);
        NGUITools.SetActive(item3_NameLabel.gameObject, item3);
    }
    /// <summary>
    /// Caches the four particle transforms and the fade settings that LateUpdate needs, so it must
    /// run before startPlay is set.
    /// </summary>
    public void SetTransformGameobject(DisasterEffectData disasEffect, UnityEngine.Camera effectCamera)
    {
        this.tran_00 = disasEffect.first00.transform;
        this.alplha_00 = disasEffect.first00Alpha;
        this.alplhaIncrease_00 = disasEffect.first00DecreaseAlpha;

        this.tran_01 = disasEffect.first01.transform;

        this.tran_02 = disasEffect.first02.transform;

        this.tran_03 = disasEffect.first03.transform;
        this.alplha_03 = disasEffect.first03Alpha;
        this.alplhaIncrease_03 = disasEffect.first03IncreaseAlpha;
        this.effect_camera = effectCamera;
    }
    /// <summary>
    /// True on the first frame after play starts, so that frame shows the starting alphas before
    /// any fade step is applied.
    /// </summary>
    bool updateFirst = true;
    void LateUpdate()
    {
        if (startPlay)
        {
            //第一个label
            UnityEngine.Vector3 vecItem0 = effect_camera.WorldToScreenPoint(tran_00.position);//粒子的位置
            // The screen point from the effect camera is turned back into a world point through
            // the UI camera, so the label sits over the particle as seen on screen.
            item0_NameLabel.transform.position = UICamera.mainCamera.ScreenToWorldPoint(vecItem0);
            if(!updateFirst)
            {
                // Example: with alpha 1 and a step of 0.1, the frames show 1, 0.9, 0.8 and so on,
                // reaching 0 after ten steps and clamping there.
                alplha_00 -= alplhaIncrease_00;
                alplha_00 = alplha_00 <= 0 ? 0 : alplha_00;
            }
            item0_NameLabel.alpha = alplha_00;
            // Logs the particle material's _TintColor alpha every frame while playing.
            LogWrapper.LogInfo(this.tran_00.gameObject.renderer.material.GetColor("_TintColor").a);
            //第二个label1
            UnityEngine.Vector3 vecItem1 = effect_camera.WorldToScreenPoint(tran_01.position);//粒子的位置
            item1_NameLabel.transform.position = UICamera.mainCamera.ScreenToWorldPoint(vecItem1);
            // Shrinks by 0.0032 on each axis per frame, so a scale of 1 becomes 0.68 after 100
            // frames; the else branch puts it back to one.
            item1_NameLabel.transform.localScale = item1_NameLabel.transform.localScale - new UnityEngine.Vector3(0.0032f, 0.0032f, 0.0032f);
            //第三个label
            UnityEngine.Vector3 vecItem2 = effect_camera.WorldToScreenPoint(tran_02.position);//粒子的位置
            item2_NameLabel.transform.position = UICamera.mainCamera.ScreenToWorldPoint(vecItem2);
            //第四个label
            UnityEngine.Vector3 vecItem3 = effect_camera.WorldToScreenPoint(tran_03.position);//粒子的位置
            item3_NameLabel.transform.position = UICamera.mainCamera.ScreenToWorldPoint(vecItem3);
            // Clearing the flag here, after label 0's fade check, makes both fades start on the
            // same second frame.
            if(updateFirst)
            {
                updateFirst = false;
            }else
            {
                alplha03 += alplhaIncrease_03;
                // Example: with a cap of 0.8 and a step of 0.3, the frames show 0, 0.3, 0.6 and
                // 0.8.
                alplha03 = alplha03 >= alplha_03 ? alplha_03 : alplha03;
            }
            item3_NameLabel.alpha = alplha03;
            // Label 3 follows the particle's local scale, not its world scale.
            item3_NameLabel.transform.localScale = tran_03.localScale;
        }else
        {
            // Resets only label 3's fade and label 1's scale; label 0's alpha keeps its faded
            // value.
            updateFirst = true;
            alplha03 = 0;
            item1_NameLabel.transform.localScale = UnityEngine.Vector3.one;
        }
    }
}
