/*
 * Draws one server buff slot in one of three states. When open, it shows a countdown and the
 * opener's name. When not open, it shows a cost label and an open button that reports the buff
 * through onClickItemBtnHander. Otherwise the slot is empty. When the countdown ends, or has
 * already passed when the slot is drawn, the item marks its buff closed, redraws itself and calls
 * resetGridItemBg with true.
 */
using UnityEngine;

public class ServerBuffItem : MonoBehaviour
{
    public Transform anchorTarget;
    public UILabel buffNameLabel;
    public GameObject noOpenPanel;
    public UIButton openBtn;
    public GameObject openPanel;
    public UITimeCountDownLabel countDownLabel;
    public UIRichText userNameLabel;
    public UIRichText descLabel;
    public UILabel tipsEmptyLabel;
    public OnClickItemBtnHander onClickItemBtnHander;
    public ResetGridItemBg resetGridItemBg;
    public UIRichText openBufferBtnLable;
    ServerBuff mbuff;
    /// <summary>
    /// Positions for anchorTarget: haveBuffVec for a filled slot and noHaveBuffVec for an empty
    /// one.
    /// </summary>
    public Vector3 haveBuffVec = new Vector3(-35, 15, 0);
    public Vector3 noHaveBuffVec = new Vector3(-35, 80, 0);

    public void SetData(ServerBuff buff) 
    {
        mbuff = buff;
        NGUITools.SetActive(tipsEmptyLabel.gameObject, false);
        NGUITools.SetActive(buffNameLabel.gameObject, true);
        NGUITools.SetActive(openPanel, mbuff.mOpen);
        NGUITools.SetActive(noOpenPanel, !mbuff.mOpen);
        anchorTarget.transform.localPosition = haveBuffVec;
        descLabel.text = buff.mDesc;
        buffNameLabel.text = buff.mName;
        if (mbuff.mOpen)
        {
            setCountDown(mbuff.mEndTime);
            userNameLabel.text = string.Format("<font  color='#cc00ff'>{0}</font>" + LanguageMgr.languageData.lmtAct_open, buff.mOpenUserName);
        }
        else 
        {
            openBufferBtnLable.text = string.Format("<img name='cash' ></img><font name='Arial' size='25' >{0}</font>" + LanguageMgr.languageData.lmtAct_open, buff.mCostGold);
            // Set replaces the click list, so redrawing does not stack handlers; Dispose removes
            // the handler again.
            EventDelegate.Set(openBtn.onClick, onBtnClick);
        }
    }

    void setCountDown(int endTime) 
    {
        // Time left in GetNowUnixTicks units. For example, endTime 1000 at now 940 gives 60 for
        // the label, while 0 or less redraws the slot as closed at once.
        int leftTime = endTime - TimeUtil.GetNowUnixTicks();
        if (leftTime <= 0)
        {
            FreshItem(mbuff, false);
        }
        else
        {
            countDownLabel.SetValue(leftTime);
            countDownLabel.onCountFinishHandler = () => 
            {
                FreshItem(mbuff, false);
            };
        }
    }

    void FreshItem(ServerBuff buff, bool open) 
    {
        // Marks the buff closed before redrawing, so SetData takes the not-open branch and does
        // not start another countdown.
        buff.mOpen = open;
        SetData(buff);
        if (resetGridItemBg != null) 
        {
            resetGridItemBg(!open);
        }
    }

    public void SetEmpty()
    {
        NGUITools.SetActive(tipsEmptyLabel.gameObject, true);
        anchorTarget.transform.localPosition = noHaveBuffVec;
        NGUITools.SetActive(buffNameLabel.gameObject, false);
        NGUITools.SetActive(noOpenPanel, false);
        NGUITools.SetActive(openPanel, false);
        descLabel.text = string.Empty;
    }

    public void setBgSprite(bool normalState) 
    {
    }

    public void Dispose()
    {
        EventDelegate.Remove(openBtn.onClick, onBtnClick);
    }

    void onBtnClick()
    {
        // Nothing happens when no handler has been set.
        if (onClickItemBtnHander != null)
        {
            onClickItemBtnHander(mbuff);
        }
    }

    public delegate void OnClickItemBtnHander(ServerBuff serverBuff);
    public delegate void ResetGridItemBg(bool normalState);
}
