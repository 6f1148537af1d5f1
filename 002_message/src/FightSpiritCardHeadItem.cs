/*
 * Small card head that draws a fight spirit's star count, level, quality border and head image,
 * taken either from a FightSpirit or from raw values.
 */
using UnityEngine;
using Logic;

public class FightSpiritCardHeadItem : MonoBehaviour
{
    public enum FightSpiritState
    {
        normal,
        disable,
    }

    private FightSpiritState mState;

    public UILabel starLabel;
    public UISprite borderSprite;
    public CardHeadTexture headTexture;
    public UILabel levelLabel;
    private int mStar;
    /// <summary>
    /// Quality is kept so the state setter can redraw the border without the spirit.
    /// </summary>
    private int mQua;

    public FightSpiritState state
    {
        get { return mState; }
        set
        {
            // Any assignment redraws the border from the stored quality through SetState.
            mState = value;
            SetState();
        }
    }

    public void SetData(FightSpirit fightSpirit, bool isShowLevel = true)
    {
        mQua = fightSpirit.mQua;
        starLabel.text = fightSpirit.mStar.ToString();
        // When isShowLevel is false, the level is blanked; the raw-value overload always shows it.
        levelLabel.text = isShowLevel ? fightSpirit.mLevel.ToString() : string.Empty;
        borderSprite.spriteName = CardUtil.GetFightSpiritCardHeadBgSpr(fightSpirit.mQua);
        mStar = fightSpirit.mStar;
        headTexture.SetData(fightSpirit.mHead, fightSpirit.mPreHead, 3);
    }

    public void SetData(int star, int level, int qua, string headUrl,string path)
    {
        mQua = qua;
        starLabel.text = star.ToString();
        levelLabel.text = level.ToString();
        borderSprite.spriteName = CardUtil.GetFightSpiritCardHeadBgSpr(qua);
        mStar = star;
        headTexture.SetData(headUrl, path, 3);
    }

    private void SetState()
    {
        borderSprite.spriteName = CardUtil.GetFightSpiritCardHeadBgSpr(mQua);
    }
}
