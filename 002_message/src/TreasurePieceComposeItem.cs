using UnityEngine;
using Logic;

/// <summary>
/// One chip slot of a treasure's recipe: the chip's picture and how many the player holds; a
/// click reports the chip.
/// </summary>
public class TreasurePieceComposeItem : MonoBehaviour
{
    public delegate void OnClickTemplate(TreasureItem piece);

    public CardHeadTexture headTexture;
    public UISprite headIconBg;
    public UILabel countLabel;
    public GameObject lackObj;

    public OnClickTemplate onClickTemplate;

    private TreasureItem mPiece;

    public void SetData(TreasureItem piece, int count)
    {
        mPiece = piece;
        headTexture.SetData(piece.mHead, piece.mPreHead);
        headIconBg.spriteName = CardUtil.GetTreasureHeadIconBg(piece.mQua);
        countLabel.text = count.ToString();
        NGUITools.SetActive(lackObj, count <= 0);
    }

    void OnClick()
    {
        if (mPiece != null && onClickTemplate != null)
        {
            onClickTemplate(mPiece);
        }
    }
}
