/*
 * Drives the card collection window. Its four right tabs cover generals, equipment, treasures and
 * magic weapons, and each is filtered by a sub-tab. Building a tab filters the module's view list
 * into CardMapVOs and counts owned entries, then sorts them with CardMapComparer. It then counts
 * the entries per star from 5 down to 1 and pads each star group with nulls to a multiple of five.
 * The list, star counts, star order and both totals go to the window. Clicking an entry looks up
 * its view record by template id and opens the matching detail controller. Handlers assigned in
 * OnOpenView are removed in OnCloseView.
 */
using System.Collections;
using System.Collections.Generic;

public class CardMapController : GameUIController
{
    protected override void OnOpenView()
    {
        ShowMenu(false);
        CardMapWindow mView = GameView<CardMapWindow>();

        ICardView mCardModule = GetGameModule<ICardView>();

        EventDelegate.Set(mView.closeBt.onClick, OnCloseViewHander);

        mView.onClickItemHandler = OnClickItemHandler;

        // The first page is built by a direct call with the right tab at 0. The sub-tab handlers
        // are attached afterwards and the right-tab handler last.
        mView.rightSelectTab.selectIndex = 0;
        OnSelectRightTabHandler(mView.rightSelectTab.selectIndex);

        mView.generalAndMwTab.selectIndex = 0;
        // Generals (right tab 0) and magic weapons (right tab 3) share this sub-tab, and both
        // reset it when entered with resetLeftIndex true.
        mView.generalAndMwTab.onSeletItemTriggerHandler = OnSelectTypeHandler;

        mView.treasureTab.selectIndex = 0;
        mView.treasureTab.onSeletItemTriggerHandler = OnSelectTypeHandler;

        mView.equipTab.selectIndex = 0;
        mView.equipTab.onSeletItemTriggerHandler = OnSelectTypeHandler;

        mView.rightSelectTab.onSeletItemTriggerHandler = OnSelectRightEventHandler;
    }

    void OnSelectRightEventHandler(int index)
    {
        OnSelectRightTabHandler(index);
    }

    /// <summary>
    /// The right tab index chooses the source: 0 generals, 1 equipment, 2 treasures, 3 magic
    /// weapons. When resetLeftIndex is true, that tab's sub-tab goes back to 0 before filtering; a
    /// sub-tab click passes false to keep the choice it just made.
    /// </summary>
    void OnSelectRightTabHandler(int index, bool resetLeftIndex = true)
    {
        ICardView mCardModule = GetGameModule<ICardView>();
        CardMapWindow mView = GameView<CardMapWindow>();
        ArrayList viewDataArr = null;
        // GetStarDic fills this with the star values present, in descending order.
        List<int> tempKeyArr = new List<int>();
        Dictionary<int, int> starCountDic = null;
        int nowHaveCount = 0;
        int realHaveCount = 0;
        switch (index)
        {
            case 0:
                if (resetLeftIndex)
                {
                    mView.generalAndMwTab.selectIndex = 0;
                }
                viewDataArr = CreatArrayList(mCardModule.mGeneralsViewList, mView.generalAndMwTab.selectIndex, out nowHaveCount, out realHaveCount);
                viewDataArr.Sort(new CardMapComparer());
                // Stars are counted before padding, because GetStarCount casts every entry and the
                // null padding entries would fail that cast.
                starCountDic = GetStarDic(viewDataArr, ref tempKeyArr);
                InsertTempObject(viewDataArr, starCountDic, tempKeyArr);
                break;

            case 1:
                if (resetLeftIndex)
                {
                    mView.equipTab.selectIndex = 0;
                }
                viewDataArr = CreatArrayList(mCardModule.mEquipViewList, mView.equipTab.selectIndex, out nowHaveCount, out realHaveCount);
                viewDataArr.Sort(new CardMapComparer());
                starCountDic = GetStarDic(viewDataArr, ref tempKeyArr);
                InsertTempObject(viewDataArr, starCountDic, tempKeyArr);
                break;

            case 2:
                if (resetLeftIndex)
                {
                    mView.treasureTab.selectIndex = 0;
                }
                viewDataArr = CreatArrayList(mCardModule.mTreasureViewList, mView.treasureTab.selectIndex, out nowHaveCount, out realHaveCount);
                viewDataArr.Sort(new CardMapComparer());
                starCountDic = GetStarDic(viewDataArr, ref tempKeyArr);
                InsertTempObject(viewDataArr, starCountDic, tempKeyArr);
                break;

            case 3:
                if (resetLeftIndex)
                {
                    mView.generalAndMwTab.selectIndex = 0;
                }
                viewDataArr = CreatArrayList(mCardModule.mMagicWeaponViewList, mView.generalAndMwTab.selectIndex, out nowHaveCount, out realHaveCount);
                viewDataArr.Sort(new CardMapComparer());
                starCountDic = GetStarDic(viewDataArr, ref tempKeyArr);
                InsertTempObject(viewDataArr, starCountDic, tempKeyArr);
                break;
        }
        mView.SetData(viewDataArr, starCountDic, tempKeyArr, nowHaveCount, realHaveCount);
    }

    /// <summary>
    /// Ignores the clicked index and rebuilds the current right tab, which reads the sub-tab's
    /// selectIndex itself.
    /// </summary>
    void OnSelectTypeHandler(int index)
    {
        CardMapWindow mView = GameView<CardMapWindow>();
        OnSelectRightTabHandler(mView.rightSelectTab.selectIndex, false);
    }

    /// <summary>
    /// nowSelectHaveCount is the number of entries that pass the sub-tab filter, owned or not, and
    /// realHaveCount counts only the owned ones. For example, 12 God-race generals with 4 owned
    /// under sub-tab 0 gives 12 and 4.
    /// </summary>
    ArrayList CreatArrayList<T>(List<T> cList, int index, out int nowSelectHaveCount, out int realHaveCount) where T : CardViewBase
    {
        ArrayList viewDataArr = new ArrayList();
        int count = cList.Count;
        CardViewTemplate cTemplate;
        IGenerals iGenerals = GetGameModule<IGenerals>();
        IEquip iEquip = GetGameModule<IEquip>();
        IMagicWeapon iMagicWeapon = GetGameModule<IMagicWeapon>();
        ITreasure iTreasure = GetGameModule<ITreasure>();
        int mRealCount = 0;
        for (int i = 0; i < count; i++)
        {
            var element = cList[i];
            cTemplate = element.mTemplate;
            // Each card type maps the sub-tab index to a race or type: generals 0 God, 1 Buddha, 2
            // Monster; equipment 0 weapon, 1 armor, 2 helmet, 3 necklace; magic weapons 0 normal,
            // 1 Buddha, 2 Monster; treasures 0 horse, 1 book. Anything else is skipped.
            switch (cTemplate.mType)
            {
                case CardViewType.CVT_General:
                    var generalTemplate = iGenerals.GetGeneralsTemplate(cTemplate.mTemplateId);
                    if ((index == 0 && generalTemplate.mRace == GeneralsRace.GR_God) ||
                      (index == 1 && generalTemplate.mRace == GeneralsRace.GR_Buddha) ||
                      (index == 2 && generalTemplate.mRace == GeneralsRace.GR_Monster))
                    {
                        viewDataArr.Add(CardMapVOUtil.CreatCardMapVO(generalTemplate, element.mHasOwned));

                        if (element.mHasOwned)
                            mRealCount++;
                    }
                    break;

                case CardViewType.CVT_Equip:
                    var equipTemplate = iEquip.GetEquipTemplate(cTemplate.mTemplateId);
                    if ((index == 0 && equipTemplate.mEquipType == EquipType.ET_Weapon) ||
                      (index == 1 && equipTemplate.mEquipType == EquipType.ET_Armor) ||
                      (index == 2 && equipTemplate.mEquipType == EquipType.ET_Helmet) ||
                      (index == 3 && equipTemplate.mEquipType == EquipType.ET_Necklace))
                    {
                        // The third argument is whether the equipment's suit id has suit info.
                        viewDataArr.Add(CardMapVOUtil.CreatCardMapVO(equipTemplate,
                          element.mHasOwned, iEquip.GetEquipSuitInfo(equipTemplate.mSuitId) != null));

                        if (element.mHasOwned)
                            mRealCount++;
                    }
                    break;

                case CardViewType.CVT_MagicWeapon:
                    var mwTemplate = iMagicWeapon.GetMagicWeaponTemplate(cTemplate.mTemplateId);
                    if ((index == 0 && mwTemplate.mMagicWeaponType == MagicWeaponType.MWT_Normal) ||
                      (index == 1 && mwTemplate.mMagicWeaponType == MagicWeaponType.MWT_Main_Buddha) ||
                      (index == 2 && mwTemplate.mMagicWeaponType == MagicWeaponType.MWT_Main_Monster))
                    {
                        viewDataArr.Add(CardMapVOUtil.CreatCardMapVO(mwTemplate, element.mHasOwned));

                        if (element.mHasOwned)
                            mRealCount++;
                    }
                    break;

                case CardViewType.CVT_Treasure:
                    var treasureTemplate = iTreasure.GetTreasureTemplate(cTemplate.mTemplateId);
                    if ((index == 0 && treasureTemplate.mTreasureType == TreasureType.TT_Horse) ||
                      (index == 1 && treasureTemplate.mTreasureType == TreasureType.TT_Book))
                    {
                        viewDataArr.Add(CardMapVOUtil.CreatCardMapVO(treasureTemplate, element.mHasOwned));

                        if (element.mHasOwned)
                            mRealCount++;
                    }
                    break;
            }
        }
        nowSelectHaveCount = viewDataArr.Count;
        realHaveCount = mRealCount;
        return viewDataArr;
    }

    /// <summary>
    /// Walks the star groups in starList order and uses running counts to find where each group
    /// ends. This assumes the sorted list holds each star's entries together in that order. Example
    /// with counts 5:7, 3:10, 1:2: three nulls at 7, none after 20, three at 22, giving 25 entries
    /// and each group starting at a multiple of five.
    /// </summary>
    void InsertTempObject(ArrayList ar, Dictionary<int, int> dic, List<int> starList)
    {
        int index = 0;
        int count = starList.Count;
        for (int i = 0; i < count; i++)
        {
            // The key is always present, because GetStarDic adds it to the list and the dictionary
            // together.
            int starTotal = dic[starList[i]];
            index += starTotal;
            int numTail = starTotal % 5;
            int insertCount = 0;
            if (numTail != 0)
            {
                insertCount = 5 - (starTotal % 5);
            }
            InsertToArr(ar, index, insertCount);
            index += insertCount;
        }
    }

    /// <summary>
    /// Removes each handler that OnOpenView assigned, so no tab or item callback keeps the
    /// controller referenced after closing.
    /// </summary>
    protected override void OnCloseView()
    {
        base.OnCloseView();

        CardMapWindow mView = GameView<CardMapWindow>();
        EventDelegate.Remove(mView.closeBt.onClick, OnCloseViewHander);

        mView.onClickItemHandler -= OnClickItemHandler;

        mView.generalAndMwTab.onSeletItemTriggerHandler -= OnSelectTypeHandler;

        mView.treasureTab.onSeletItemTriggerHandler -= OnSelectTypeHandler;

        mView.equipTab.onSeletItemTriggerHandler -= OnSelectTypeHandler;

        mView.rightSelectTab.onSeletItemTriggerHandler -= OnSelectRightEventHandler;
    }

    /// <summary>
    /// Inserting at index + i pushes later entries right. For example, index 7 and count 3 puts
    /// nulls at 7, 8 and 9, and the entry that was at 7 moves to 10.
    /// </summary>
    void InsertToArr(ArrayList ar, int index, int count)
    {
        for (int i = 0; i < count; i++)
        {
            ar.Insert(index + i, null);
        }
    }

    /// <summary>
    /// Only stars 5 down to 1 are counted, and a star with no entries is left out of both outputs.
    /// starList is appended to, not cleared, so the caller passes a fresh list.
    /// </summary>
    Dictionary<int, int> GetStarDic(ArrayList ar, ref List<int> starList)
    {
        Dictionary<int, int> starDic = new Dictionary<int, int>();
        int i = 5;
        while (i > 0)
        {
            var startTotal = GetStarCount(ar, i);
            if (startTotal != 0)
            {
                starList.Add(i);
                starDic.Add(i, startTotal);
            }
            i--;
        }
        return starDic;
    }

    /// <summary>
    /// Scans the whole list once for each star, so GetStarDic makes five passes.
    /// </summary>
    int GetStarCount(ArrayList ar, int star)
    {
        int count = ar.Count;
        int starCount = 0;
        for (int i = 0; i < count; i++)
        {
            if ((ar[i] as CardMapVO).star == star)
            {
                starCount++;
            }
        }
        return starCount;
    }

    /// <summary>
    /// The clicked object is a CardMapVO. The view record with the same template id in that card
    /// type's list supplies the chip count and jump info for the detail view.
    /// </summary>
    void OnClickItemHandler(object o)
    {
        LogWrapper.LogCritical("点击图鉴");
        CardMapVO vo = o as CardMapVO;
        ICardView cardModule = GetGameModule<ICardView>();
        switch (vo.cardType)
        {
            case CardViewType.CVT_General:
                CardViewGeneral mTempGeneral = cardModule.mGeneralsViewList.Find(p => p.mGeneralTemplate.mTemplateId == vo.templateId);
                var generalController = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
                var generalTemplate = GetGameModule<IGenerals>().GetGeneralsTemplate(vo.templateId);
                generalController.SetShowList(generalTemplate,
                  GeneralNormalInfoState.cardMapInfo, mTempGeneral.mHasChipCount, mTempGeneral.mPveJumpInfo, mTempGeneral.mTemplate.mSystemJumpInfo);
                generalController.SetViewActive(true);
                break;

            case CardViewType.CVT_Equip:
                var equipController = GetController<EquipFallInfoController>(GameViewTag.equipFallInfo);
                var mTempEquip = cardModule.mEquipViewList.Find(p => p.mEquipTemplate.mTemplateId == vo.templateId);
                // Equipment detail gets an equip card built from the template together with its
                // chip count from CardLogicController.
                equipController.SetShowList(EquipCardUtil.CreateEquipCard(mTempEquip.mEquipTemplate,
                    GetController<CardLogicController>(GameViewTag.cardLogic)
                        .GetCardChipsCountByTemplateId(ItemType.IT_EquipChip,
                        mTempEquip.mEquipTemplate.mTemplateId)), mTempEquip.mPveJumpInfo, mTempEquip.mTemplate.mSystemJumpInfo);
                equipController.SetViewActive(true);
                break;

            case CardViewType.CVT_Treasure:
                var mTempTreasure = cardModule.mTreasureViewList.Find(p => p.mTreasureTemplate.mTemplateId == vo.templateId);
                var treasureController = GetController<TreasureInfoController>(GameViewTag.treasureInfo);
                treasureController.SetViewData(GetGameModule<ITreasure>().GetTreasureTemplate(vo.templateId), true, mTempTreasure.mPveJumpInfo, mTempTreasure.mTemplate.mSystemJumpInfo);
                treasureController.SetViewActive(true);
                break;

            case CardViewType.CVT_MagicWeapon:
                var mTempMw = cardModule.mMagicWeaponViewList.Find(p => p.mMagicWeaponTemplate.mTemplateId == vo.templateId);
                var mWeaponController = GetController<MagicWeaponFallInfoController>(GameViewTag.magicWeaponFallInfo);
                mWeaponController.SetShowList(GetGameModule<IMagicWeapon>().GetMagicWeaponTemplate(vo.templateId), mTempMw.mPveJumpInfo, mTempMw.mTemplate.mSystemJumpInfo);
                mWeaponController.SetViewActive(true);
                break;
        }
    }

    /// <summary>
    /// Closing returns to the lobby main view. IndirectCloseView takes the same path.
    /// </summary>
    void OnCloseViewHander()
    {
        SetViewActive(false);
        GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }

    public override void IndirectCloseView()
    {
        OnCloseViewHander();
    }
}
