using UnityEngine;

/// <summary>
/// One place an item drops: its picture, name and description; a click on an open one goes
/// there.
/// </summary>
public class PveFallTranItem : MonoBehaviour
{
    public delegate void OnClickTranItemHandler(FallTranVO vo);

    public UISprite headSprite;
    public UILabel nameLabel;
    public UILabel descLabel;
    public GameObject lockObj;
    public UIButton goBtn;

    public OnClickTranItemHandler onClickTranItemHandler;

    private FallTranVO mVo;

    public void SetData(FallTranVO vo)
    {
        mVo = vo;
        headSprite.spriteName = vo.headUrl;
        nameLabel.text = vo.fallName;
        descLabel.text = vo.desStr;
        NGUITools.SetActive(lockObj, !vo.isOpen);
        goBtn.isEnabled = vo.isOpen;
        EventDelegate.Set(goBtn.onClick, OnClickGo);
    }

    private void OnClickGo()
    {
        if (mVo != null && mVo.isOpen && onClickTranItemHandler != null)
        {
            onClickTranItemHandler(mVo);
        }
    }
}
