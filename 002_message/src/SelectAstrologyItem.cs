/*
 * Renders one selectable star card and reports clicks as the card's id and slot index through a
 * delegate that the caller later removes with Dispose.
 */
using Spark;
using UnityEngine;

public class SelectAstrologyItem : MonoBehaviour
{
    public UISprite backSprite;
    public UISprite iconSprite;
    public ColorEffect effect;
    public OnClickSelectedStarPic mOnClickSelectedStarPic;
    SelectAstrology mSelect;
    int selftIndex;

    public void SetData(SelectAstrology select, int index, OnClickSelectedStarPic onClickSelectedStarPic)
    {
        mSelect = select;
        selftIndex = index;
        mOnClickSelectedStarPic = onClickSelectedStarPic;
        backSprite.spriteName = CardUtil.GetAstrologyBackground(select.mBackColor);
        iconSprite.spriteName = select.mPic;
        // The collider is on only for selectable cards, so NGUI sends OnClick only while the card
        // can be picked.
        collider.enabled = select.mCanSelect;
        effect.SetEffectActive(select.mBackColor, select.mCanSelect);

    }

    void OnClick()
    {
        if (mOnClickSelectedStarPic != null)
        {
            mOnClickSelectedStarPic(mSelect.mId, selftIndex);
        }
    }

    public void Dispose(OnClickSelectedStarPic onClickSelectedStarPic)
    {
        mOnClickSelectedStarPic -= onClickSelectedStarPic;
    }

    public delegate void OnClickSelectedStarPic(int id, int index);
}
