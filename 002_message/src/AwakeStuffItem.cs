/*
 * Shows one awakening material, either a stone item or a same-template general, with a star-based
 * frame, an icon and an owned/needed count. On click it turns its data into a GameSmallHeadItemVO
 * for the click handler.
 */
using UnityEngine;
using Logic;

public class AwakeStuffItem : MonoBehaviour
{
	public UISprite borderSprite;

	public UISprite borderBgSprite;

	public CardHeadTexture headTexture;

	public UISprite raceTypeSpr;

	public UILabel numLabel;

	public AwakeStuffItem.OnClickItem onClickItemHander;

	private AwakeStuffItemVO awakeStuffItemVO;

	private void OnClick()
	{
		if (this.onClickItemHander != null)
		{
			this.onClickItemHander(this.GetGameSmallHeadItemVO(this.awakeStuffItemVO));
		}
	}

	private GameSmallHeadItemVO GetGameSmallHeadItemVO(AwakeStuffItemVO vo)
	{
		GameSmallHeadItemVO gameSmallHeadItemVO = new GameSmallHeadItemVO();
		gameSmallHeadItemVO.headIconStr = vo.mHeadUrl;
		gameSmallHeadItemVO.star = vo.mStar;
		gameSmallHeadItemVO.num = vo.mHaveNum;
		gameSmallHeadItemVO.id = vo.mTemplateId;
		gameSmallHeadItemVO.qua = 0;
		// The small-head type defaults to item and switches to general only for AST_General
		// materials.
		gameSmallHeadItemVO.type = ResourceType.RT_Item;
		if (vo.mType == AwakeStuffType.AST_General)
		{
			gameSmallHeadItemVO.type = ResourceType.RT_General;
		}
		return gameSmallHeadItemVO;
	}

	public void SetData(AwakeStuffItemVO vo)
	{
		this.awakeStuffItemVO = vo;
		NGUITools.SetActive(this.borderSprite.gameObject, true);
		NGUITools.SetActive(this.numLabel.gameObject, true);
		this.borderSprite.spriteName = CardUtil.GetCardBorderName(vo.mStar, -1, QualityType.none, true);
		this.borderBgSprite.spriteName = CardUtil.GetCardHeadBgName(vo.mStar, -1, QualityType.none, true);
		switch (vo.mType)
		{
		case AwakeStuffType.AST_General:
			this.headTexture.SetData(vo.mHeadUrl, "UI/HeadIcon/", 3);
			// Generals show no race badge; only stone items carry the race of the card being
			// awakened.
			this.raceTypeSpr.spriteName = string.Empty;
			break;
		case AwakeStuffType.AST_Item:
			this.headTexture.SetData(vo.mHeadUrl, "UI/ItemIcon/", 3);
			this.raceTypeSpr.spriteName = this.RaceTypeSpriName(vo.mRace);
			break;
		}
		// When enough is owned the label is plain text, such as 5/3. When short, such as 1/3, the
		// owned number is wrapped in NGUI colour markup so it stands out.
		if (vo.mNeedNum <= vo.mHaveNum)
		{
			this.numLabel.text = vo.mHaveNum + "/" + vo.mNeedNum;
		}
		else
		{
			this.numLabel.text = string.Concat(new object[]
			{
				"[a02d2a]",
				vo.mHaveNum,
				"[-]/",
				vo.mNeedNum
			});
		}
	}

	private string RaceTypeSpriName(GeneralsRace race)
	{
		// Any race other than the three listed gives an empty name, which leaves the badge blank.
		string result = string.Empty;
		switch (race)
		{
		case GeneralsRace.GR_God:
			result = "xian";
			break;
		case GeneralsRace.GR_Buddha:
			result = "fo";
			break;
		case GeneralsRace.GR_Monster:
			result = "mo";
			break;
		}
		return result;
	}

	public delegate void OnClickItem(GameSmallHeadItemVO vo);
}
