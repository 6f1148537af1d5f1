/*
 * Builds the material rows needed for a card's next awakening from its awake config. It adds an
 * awake-stone row when stones are consumed and a same-template general row when copies are
 * consumed, in that order. Through out parameters it also returns the owned stone item id and the
 * ids of the generals to be consumed, matching the arguments the awake request takes.
 */
using System;
using System.Collections.Generic;
using Spark;

public class AwakeStuffItemVO
{
	public AwakeStuffType mType;

	public int mNeedNum;

	public int mHaveNum;

	public int mStar;

	public int mQua;

	public string mHeadUrl;

	public int mTemplateId;

	public int mId;

	public GeneralsRace mRace;

	/// <summary>
	/// True when the owned count meets or exceeds the needed count, so 3 of 3 counts as enough.
	/// </summary>
	public bool mIsEnough
	{
		get
		{
			return this.mHaveNum >= this.mNeedNum;
		}
	}

	public static List<AwakeStuffItemVO> CreateAwakeStuffList(GeneralsCard generalsCard, GeneralAwakeTemplate mAwakeConf, out int item_Id, out List<int> sameGenerals_Id)
	{
		item_Id = 0;
		sameGenerals_Id = new List<int>();
		List<AwakeStuffItemVO> list = new List<AwakeStuffItemVO>();
		// A missing config is logged and yields an empty list, with item_Id 0 and no general ids.
		if (mAwakeConf == null)
		{
			LogWrapper.LogCritical(string.Concat(new object[]
			{
				generalsCard.mName,
				" mId: ",
				generalsCard.mId,
				" awake condition is null"
			}));
			return list;
		}
		if (mAwakeConf.mConsumeAwakeStoneCount > 0)
		{
			IItem module = GameApp.Inst.ModuleMgr.GetModule<IItem>();
			List<ItemTemplate> itemTemplateListByType = module.GetItemTemplateListByType(ItemType.IT_AwakeStone);
			// Stone templates are told apart by mParam1: God maps to 1, Buddha to 2 and Monster to
			// 3. Any other race keeps 0.
			int mParam = 0;
			if (generalsCard.mRace == GeneralsRace.GR_Buddha)
			{
				mParam = 2;
			}
			if (generalsCard.mRace == GeneralsRace.GR_God)
			{
				mParam = 1;
			}
			if (generalsCard.mRace == GeneralsRace.GR_Monster)
			{
				mParam = 3;
			}
			// Find returns null when no stone template has this param; the need is then still
			// listed with nothing owned.
			ItemTemplate template = itemTemplateListByType.Find((ItemTemplate p) => p.mParam1 == mParam);
			AwakeStuffItemVO awakeStuffItemVO = new AwakeStuffItemVO();
			Item itemByTemplateId = (template == null) ? null : module.GetItemByTemplateId(template.mTemplateId);
			// Zero when the player holds none of the matching stone.
			item_Id = ((itemByTemplateId == null) ? 0 : itemByTemplateId.mId);
			awakeStuffItemVO.mType = AwakeStuffType.AST_Item;
			awakeStuffItemVO.mNeedNum = mAwakeConf.mConsumeAwakeStoneCount;
			awakeStuffItemVO.mHaveNum = ((itemByTemplateId == null) ? 0 : itemByTemplateId.mCount);
			awakeStuffItemVO.mStar = (template == null) ? 0 : template.mStar;
			awakeStuffItemVO.mQua = -1;
			awakeStuffItemVO.mHeadUrl = (template == null) ? string.Empty : template.mHead;
			awakeStuffItemVO.mTemplateId = (template == null) ? 0 : template.mTemplateId;
			awakeStuffItemVO.mRace = generalsCard.mRace;
			awakeStuffItemVO.mId = 0;
			list.Add(awakeStuffItemVO);
		}
		if (mAwakeConf.mConsumeSameCount > 0)
		{
			IGenerals module2 = GameApp.Inst.ModuleMgr.GetModule<IGenerals>();
			GeneralsTemplate mTemplate = generalsCard.mTemplate;
			List<GeneralsCard> sameTemplateGeneralsList = module2.GetSameTemplateGeneralsList(mTemplate.mTemplateId);
			// Only level-1 copies count as available material.
			sameTemplateGeneralsList = sameTemplateGeneralsList.FindAll((GeneralsCard g) => g.mLevel == 1);
			int count = sameTemplateGeneralsList.Count;
			int mConsumeSameCount = mAwakeConf.mConsumeSameCount;
			AwakeStuffItemVO awakeStuffItemVO2 = new AwakeStuffItemVO();
			awakeStuffItemVO2.mType = AwakeStuffType.AST_General;
			awakeStuffItemVO2.mNeedNum = mConsumeSameCount;
			awakeStuffItemVO2.mHaveNum = count;
			awakeStuffItemVO2.mStar = mTemplate.mStar;
			awakeStuffItemVO2.mQua = mTemplate.mQua;
			awakeStuffItemVO2.mHeadUrl = mTemplate.mHead;
			awakeStuffItemVO2.mTemplateId = mTemplate.mTemplateId;
			awakeStuffItemVO2.mRace = mTemplate.mRace;
			awakeStuffItemVO2.mId = 0;
			list.Add(awakeStuffItemVO2);
			// Takes the first min(need, owned) ids. Needing 3 with 5 owned picks 3; needing 3 with
			// 2 owned picks 2, and the row then shows 2/3.
			for (int i = 0; i < Math.Min(mConsumeSameCount, count); i++)
			{
				sameGenerals_Id.Add(sameTemplateGeneralsList[i].mId);
			}
		}
		return list;
	}
}
