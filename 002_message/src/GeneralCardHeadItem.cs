//        武将头像组件

using Spark;
using UnityEngine;
using Logic;

/// <summary>
/// A square or circular head icon with a border, level, optional stars, advance label and VIP
/// label. Every SetData overload sets the effect, star and VIP visibility explicitly, so a reused
/// item doesn't carry over those parts.
/// </summary>
public class GeneralCardHeadItem : MonoBehaviour
{
    public UISprite borderSprite;
    public CardHeadTexture headTexture;
    public UISprite headBg;
    public UILabel levelLabel;
    public UILabel advenceLabel;

    /// <summary>
    /// Some prefabs have no starItem, so every use checks for null.
    /// </summary>
    public CardStarsItem starItem;		//有的没有

    public UILabel vipLevelLabel;

    public GameObject effect;

	/// <summary>
	/// Switches the border and background helpers to their circle variants, and skips all VIP label
	/// updates.
	/// </summary>
	public bool isCircle;

    public OnGetBorderNameHandler onGetBorderNameHandler;

    /// <summary>
    /// Write-only. It grays or restores every widget through UIPaintAllWidgets.
    /// </summary>
    public State state { set { SetState(value); } }

    /// <summary>
    /// Fetched on the first state change. Gray is applied only when not already painted, and reset
    /// only when painted, so setting the same state twice does nothing.
    /// </summary>
    private UIPaintAllWidgets pw;

    public enum State
    {
        normal,
        disable,
    }

    public delegate string OnGetBorderNameHandler();
    
    /// <summary>
    /// The type chooses the sprite family. For generals, the awake advanced level goes to the star
    /// item along with the star count.
    /// </summary>
    public void SetData(ICard card,QualityType type = QualityType.general, bool showStar = true ,bool showLevel = true, int vipLevel = 0, bool showEffect = false)
    {
        levelLabel.text = "Lv." + card.mLevel;
        SetBorderAndHeadBg(type,card.mStar,card.mQua);
        headTexture.SetData(card.mHead,card.mPreHead);
        NGUITools.SetActive(levelLabel.gameObject, showLevel);

        if (null != starItem)
        {
            NGUITools.SetActive(starItem.gameObject, showStar);
            if (card.mCardType == CardType.CT_General)
            {
                GeneralsCard tempGeneralCard = card as GeneralsCard;
                int tempWakeLevel = tempGeneralCard.mAwakeInfo.mAwakeAdvancedLevel;

                starItem.SetData(tempGeneralCard.mStar, tempWakeLevel);
            }
            else
            {
                starItem.SetData(card.mStar); 
            }
        }

        SetVipLevel(vipLevel);
        NGUITools.SetActive(effect, showEffect);
    }

    /// <summary>
    /// When setHeadBg is false, the border and background keep their previous sprites. The advance
    /// label is only touched when showAdvence is true. Stars are always hidden, and the level
    /// label's visibility is left unchanged.
    /// </summary>
    public void SetData(GeneralsCard card,bool setHeadBg = true, bool showAdvence = false, int vipLevel = 0)
    {
        levelLabel.text = "Lv." + card.mLevel;

        if (setHeadBg)
        {
            SetBorderAndHeadBg(QualityType.general, card.mStar, card.mQua);
        }

        if (showAdvence)
        {
			// An advanced level of 0 hides the label; level 2 shows "+2".
			NGUITools.SetActive(advenceLabel.gameObject, card.mAdvancedLevel > 0);
            advenceLabel.text = "+" + card.mAdvancedLevel;
        }

        headTexture.SetData(card.mHead, card.mPreHead);

        if (null != starItem)
        {
            NGUITools.SetActive(starItem.gameObject, false);
        }

        SetVipLevel(vipLevel);
        NGUITools.SetActive(effect, false);
    }

    public void SetData(int star, int level, int qua, string headUrl, string preHead = "UI/HeadIcon/",QualityType type = QualityType.general
        , bool showLevel = true, bool showStar = true, int vipLevel = 0)
    {
        levelLabel.text = "Lv." + level;
        SetBorderAndHeadBg(type,star,qua);
        headTexture.SetData(headUrl, preHead);
        NGUITools.SetActive(levelLabel.gameObject, showLevel);

        if (null != starItem)
        {
            NGUITools.SetActive(starItem.gameObject, showStar);
            starItem.SetData(star);
        }

        NGUITools.SetActive(effect, false);

        SetVipLevel(vipLevel);
    }

    public void SetData(int level, int qua, string headUrl, string preHead = "UI/HeadIcon/"
        , OnGetBorderNameHandler onGetBorderNameHandler = null, int vipLevel = 0)
    {
        levelLabel.text = "Lv." + level;

        if (onGetBorderNameHandler == null)
        {
            // With no handler, the border comes from CardUtil's defaults, and headBg is left
            // untouched.
            borderSprite.spriteName = CardUtil.GetCardBorderName(0, -1, QualityType.none, true);
        }
        else
        {
            borderSprite.spriteName = onGetBorderNameHandler();
        }

        headTexture.SetData(headUrl, preHead);
        NGUITools.SetActive(levelLabel.gameObject, true);
        
        if (null != starItem)
        {
            NGUITools.SetActive(starItem.gameObject, false);
        }

        NGUITools.SetActive(effect, false);

        SetVipLevel(vipLevel);
    }

    public void SetData(string headUrl,string preHead = "UI/HeadIcon/"
        , OnGetBorderNameHandler onGetBorderNameHandler = null, int vipLevel = 0)
    {
        if (onGetBorderNameHandler == null)
        {
            borderSprite.spriteName = CardUtil.GetCardBorderName(0, -1, QualityType.none, true);
        }
        else
        {
            borderSprite.spriteName = onGetBorderNameHandler();
        }

        headTexture.SetData(headUrl, preHead);
        // This overload has no level, so the level label is always hidden.
        NGUITools.SetActive(levelLabel.gameObject, false);

        if (null != starItem)
        {
            NGUITools.SetActive(starItem.gameObject, false);
        }

        NGUITools.SetActive(effect, false);

        SetVipLevel(vipLevel);
    }

    /// <summary>
    /// Fills from a template rather than a card; the level defaults to 1 and the head path prefix
    /// is fixed.
    /// </summary>
    public void SetData(GeneralsTemplate template, int level = 1, bool showStar = true,bool showLevel = true, int vipLevel = 0)
    {
        levelLabel.text = "Lv." + level;
        SetBorderAndHeadBg(QualityType.general, template.mStar, template.mQua);
        headTexture.SetData(template.mHead, "UI/HeadIcon/");

        if (null != starItem)
        {
            NGUITools.SetActive(starItem.gameObject, showStar);
            starItem.SetData(template.mStar);
        }

        NGUITools.SetActive(levelLabel.gameObject, showLevel);
        
        NGUITools.SetActive(effect, false);

        SetVipLevel(vipLevel);
    }

	public void SetData(GeneralsCardVO cardVo, bool showStar = true, bool showLevel = true, int vipLevel = 0)
	{
		levelLabel.text = "Lv." + cardVo.mLevel;
		SetBorderAndHeadBg(QualityType.general, cardVo.mStar, cardVo.mQua);
		headTexture.SetData(cardVo.headImgUrl, "UI/HeadIcon/");

		if (null != starItem)
		{
			NGUITools.SetActive(starItem.gameObject, showStar);
			starItem.SetData(cardVo.mStar);
		}

		NGUITools.SetActive(levelLabel.gameObject, showLevel);

		NGUITools.SetActive(effect, false);

		SetVipLevel(vipLevel);
	}

    private void SetState(State s)
    {
		if (null == pw)
		{
			pw = GetComponent<UIPaintAllWidgets>();
		}

        State temS = s;

        switch (temS)
		{
			case State.disable:
				if (!pw.HasPaint)
				{
					pw.GrayAllWidgets();
				}
				break;
			case State.normal:
				if (pw.HasPaint)
				{
					pw.ResetAllWidget();
				}
				break;
        }
    }

    private void SetBorderAndHeadBg(QualityType mType,int mStar, int mQua)
    {
        QualityType temType = mType;

        // Only equip, general and magic are handled; any other type, including none, leaves both
        // sprites as they were.
        switch (temType)
        {
            case QualityType.equip:
                borderSprite.spriteName = !isCircle ? CardUtil.GetEquipTreasureCardBorderSpr(mQua, CardUtil.CardStandard.small)
                    : CardUtil.GetCircleCardBorderName(mStar,mQua);
                headBg.spriteName = !isCircle ? CardUtil.GetEquipTreasureCardHeadBgSpr(mQua) : CardUtil.GetCircleCardHeadBgName(mStar,mQua);
                break;
            case QualityType.general:
                borderSprite.spriteName = !isCircle ? CardUtil.GetGeneralCardBorderSpr(mQua, CardUtil.CardStandard.small) : "circle-border-common";
                headBg.spriteName = !isCircle ? CardUtil.GetGeneralCardBgSpr(mQua) : CardUtil.GetCircleGeneralCardBgSpr(mQua);
                break;
            case QualityType.magic:
                borderSprite.spriteName = !isCircle ? CardUtil.GetMagicCardBorderSpr(mQua, CardUtil.CardStandard.small) : CardUtil.GetCircleCardBorderName(mStar,mQua);
                headBg.spriteName = !isCircle ? CardUtil.GetMagicCardHeadBgSpr(mQua) : CardUtil.GetCircleCardHeadBgName(mStar,mQua);
                break;
            default:
                break;
        }
    }

    private void SetVipLevel(int vipLevel)
    {
		// For circular icons, or when there is no VIP label, the label is left as it was. A level
		// of 0 or less hides it, and 3 shows a bitmap number with the "v" prefix.
		if ((!isCircle) && vipLevelLabel != null)
		{
			NGUITools.SetActive(vipLevelLabel.gameObject, vipLevel > 0);

			if (vipLevel > 0)
			{
				vipLevelLabel.text = UIUtil.GetBitmapNumberWithPrefix(vipLevel, "v");
			}
		}
    }
}
