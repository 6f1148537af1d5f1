/*
 * Round head icon for a reward. SetData stores the view object and click handler, picks the border
 * background sprite from the object's type, star, quality and count, and loads the head texture. A
 * click passes the stored object to the handler, if one is set.
 */
using UnityEngine;
using Logic;

public class FansGiftHeadItem : MonoBehaviour {

    public UISprite bottomBgSpr;
    public CardHeadTexture texture;
    GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClick;
    GameSmallHeadItemVO mVo;

    public void SetData(GameSmallHeadItemVO vo, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, bool isShowName = false)
    {
        this.mVo = vo;
        this.mOnGameSmallHeadItemClick = onSmallHeadItemClickHandler;
        bottomBgSpr.spriteName = "circle-" + CardUtil.GetCardBorderBottomBgName(vo.type, vo.star, vo.qua, vo.num);
        texture.SetData(vo.headIconStr, CardHeadUtil.ConvertTypeToPath(mVo.type), 3);
    }

    void OnClick()
    {
        if (null != mOnGameSmallHeadItemClick)
        {
            mOnGameSmallHeadItemClick(mVo);
        }
    }

    public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        // Removing a delegate that differs from the stored one leaves the stored handler in place.
        this.mOnGameSmallHeadItemClick -= onSmallHeadItemClickHandler;
    }
}
