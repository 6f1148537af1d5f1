/*
 * Shows one lobby activity icon from a LobbyActivityVO: sprite, name or countdown, red dot and
 * effect. The icon is grayed while pressed, and a click hands the stored VO to
 * onClickActivityIcnItemHandler. For online rewards, the end of the countdown updates the VO and
 * redraws the icon.
 */
using UnityEngine;
public class LobbyActivityIconItem : MonoBehaviour
{
    public UISprite iconSpr;
    public UILabel nameLabel;
    public GameObject redPoint;
    public UITimeCountDownLabel countdownLabel;
    public GameObject effect;
    public UIPaintAllWidgets painAllWidgets;

    public delegate void OnClickActivityIcnItemHandler (LobbyActivityVO  vo);
    public OnClickActivityIcnItemHandler onClickActivityIcnItemHandler; 
    private LobbyActivityVO mVo;
    public  void SetData(LobbyActivityVO vo)
    {
        
        mVo = vo;
        iconSpr.spriteName = vo.iconStrName;
        iconSpr.MakePixelPerfect();
        nameLabel.text = vo.name;
        NGUITools.SetActive(redPoint, vo.haveRedPoint);
        // The countdown appears only for onLineReward entries whose countValue is still ahead of
        // now; the name label shows whenever the countdown is hidden.
        NGUITools.SetActive(countdownLabel.gameObject, vo.aType == LobbyActivityType.onLineReward && vo.countValue - TimeUtil.GetNowUnixTicks() > 0);
        NGUITools.SetActive(nameLabel.gameObject, !NGUITools.GetActive(countdownLabel.gameObject));
        // Clamped to 0, so an expired or -1 countValue counts down nothing; e.g. countValue 100
        // ahead of now gives 100.
        countdownLabel.SetValue(Mathf.Max(0, vo.countValue - TimeUtil.GetNowUnixTicks()), true);
        if (vo.aType == LobbyActivityType.onLineReward)
        {
            // On finish, the handler clears itself, marks the VO as done (countValue -1, effect
            // on) and reruns SetData, which hides the countdown, shows the name and turns on the
            // effect.
            countdownLabel.onCountFinishHandler = () =>
                {
                    countdownLabel.onCountFinishHandler = null;
                    vo.countValue = -1;
                    vo.haveEffect = true;
                    SetData(vo);
                };
        }
        NGUITools.SetActive(effect, vo.haveEffect);

    }

    void OnPress(bool isPress)
    {
        if(isPress)
        {
            painAllWidgets.GrayAllWidgets();
        }else
        {
            painAllWidgets.ResetAllWidget();
        }
    }

    void OnClick()
    {
        if(onClickActivityIcnItemHandler != null)
        {
            onClickActivityIcnItemHandler(mVo);
        }
    }
}
