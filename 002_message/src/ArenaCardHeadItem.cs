/*
 * Card head icon: the border and background sprites are chosen by quality and the head texture is
 * loaded from the head icon folder. SetEmptyData hides only the border, leaving the other parts as
 * last set.
 */
using UnityEngine;
using Logic;

public class ArenaCardHeadItem : MonoBehaviour 
{
	public UISprite borderSprite;

	public CardHeadTexture headTexture;

	public UISprite headBg;


	public void SetData(int star, int qua, string headUrl)
	{
		string borderName = CardUtil.GetGeneralCardBorderSpr(qua, CardUtil.CardStandard.small);
		borderSprite.spriteName = borderName;

		headBg.spriteName = CardUtil.GetGeneralCardBgSpr(qua);
		headTexture.SetData(headUrl, "UI/HeadIcon/", 3);

		NGUITools.SetActive(borderSprite.gameObject, true);
	}

	public void SetEmptyData()
	{
		NGUITools.SetActive(borderSprite.gameObject, false);
	}
}
