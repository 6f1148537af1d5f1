/*
 * Drives the general advancement screen. It keeps a list of advance-eligible cards and the card on
 * the current page, and passes them with its callbacks to GeneralAdvenceWindow. SetShowCardList
 * must run before the view opens, because OnOpenView passes mCardList and mCard to the window. For
 * each card the window calls OnGetPreViewInfoHandler, which builds cost entries holding the ids of
 * the lowest-level spare materials. OnSendAdvancedHandler checks those costs and sends the ids.
 * The server reply arrives in OnAdvancedCallHandler. Money and diamond callbacks added on open
 * rebuild the window and are removed on close.
 */
using System.Collections.Generic;
using message;
using System.Collections;

public class GeneralAdvenceController : GameUIController
{
    /// <summary>
    /// Only the cards with mCanAdvanced, as produced by filterCardList; this is what the window
    /// pages through.
    /// </summary>
    private ArrayList mCardList;
    private GeneralsCard mCard;
    /// <summary>
    /// Replaced with a new list on every GetItemCondVOList call.
    /// </summary>
    private List<ItemWithNumVO> mNeedItemsVoList;
    /// <summary>
    /// The unfiltered list, kept so CloseThis can hand it back to the bag card screen.
    /// </summary>
    private ArrayList mCacheCardList;

    protected override void OnOpenView()
    {
        // CloseThis is the back action, returning to the bag card info screen.
        ShowMenu(true, true, true, (UIVoidDelegate)CloseThis);
        GeneralAdvenceWindow window = GameView<GeneralAdvenceWindow>();
        IGenerals generalsModule = GetGameModule<IGenerals>();
        ICouple mCouple = GetGameModule<ICouple>();

        EventDelegate.Set(window.roleBt.onClick, OnClickRoleBtnHandler);
        window.SetData(mCardList, OnSendAdvancedHandler, OnGetPreViewInfoHandler, OnChangePageHandler, mCard, OnClickItem, generalsModule.GetMaxAavancedLevel, mCouple.GetNoramlAssistGeneralSkillAddParam);

        // The advancement callback is assigned, replacing any earlier one, while the money
        // callbacks are added and must be paired with the removals in OnCloseView.
        generalsModule.mGeneralAdvancedUICb = OnAdvancedCallHandler;
        IUser userMoudle = GetGameModule<IUser>();
        userMoudle.mOnMoneyChangeUICb += OnMoneyDiamondChangeHandler;
        userMoudle.mOnDiamondChangeUICb += OnMoneyDiamondChangeHandler;
    }

    private void OnSendAdvancedHandler(GeneralsCard card, List<ItemWithNumVO> condItems)
    {
        if (!conditionJudge(card, condItems))
        {
            return;
        }

        // Flattens the cost entries into one request entry per material id. Example: a general
        // entry with ids [11, 12] and an item entry with id [40] give three entries.
        List<GeneralsAdvancedCostInfo> advancedInfos = new List<GeneralsAdvancedCostInfo>();
        int needMaterialCount = condItems.Count;
        for (int i = 0; i < needMaterialCount; i++)
        {
            ItemWithNumVO items = condItems[i];
            int len = items.mIdList.Count;
            for (int j = 0; j < len; j++)
            {
                GeneralsAdvancedCostInfo info = new GeneralsAdvancedCostInfo();
                info.mId = items.mIdList[j];
                info.mType = condItems[i].mType;
                LogWrapper.LogInfo(info.mType + "cosId" + info.mId);
                advancedInfos.Add(info);
            }
        }
        GetGameModule<IGenerals>().SendGeneralsAdvancedRequest(card.mId, advancedInfos);
    }

    /// <summary>
    /// Runs the checks in a fixed order (eligibility, each material, money, level). The first
    /// failure shows its tip and returns false, so only one message appears.
    /// </summary>
    private bool conditionJudge(GeneralsCard card, List<ItemWithNumVO> condItems)
    {
        IGenerals generalModule = GetGameModule<IGenerals>();
        GeneralsAdvancedCond advancedCond = generalModule.GetAdvancedCond(card);
        int needMoney = advancedCond.mCostMoney;
        // The user's money is cast to int before the comparison with the cost.
        int userMoney = (int)GetGameModule<IUser>().mUserInfo.mMoney;
        int needLevel = advancedCond.mNeedLevel;

        if (!card.mCanAdvanced)
        {
            ShowMessageTip(LanguageMgr.languageData.general_advenceLimit);
            return false;
        }

        int itemCount = condItems.Count;
        for (int i = 0; i < itemCount; i++)
        {
            ItemWithNumVO itemVo = condItems[i];
            if (itemVo.mNeedNum > itemVo.mHaveNum)
            {
                ShowMessageTip(LanguageMgr.languageData.general_advenceDeficit);
                return false;
            }
        }

        if (needMoney > userMoney)
        {
            ShowMessageTip(LanguageMgr.languageData.text_lackSliver);
            return false;
        }

        if (needLevel > card.mLevel)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.general_advenceLevelLimit, needLevel));
            return false;
        }

        return true;
    }

    private List<AttrShowAddValue> OnGetPreViewInfoHandler(GeneralsCard card, out List<ItemWithNumVO> needItemsVoList, 
        out int needMoney, out int needLevel, out int advanceLevel, out int userMoney)
    {
        IGenerals generalModule = GetGameModule<IGenerals>();
        GeneralsAdvancedCond advancedCond = generalModule.GetAdvancedCond(card);

        needMoney = advancedCond.mCostMoney;
        userMoney =(int) GetGameModule<IUser>().mUserInfo.mMoney;
        // The reported advance level is the condition's mAdvancedLevel plus one; for example, 2 is
        // shown as 3.
        advanceLevel = advancedCond.mAdvancedLevel + 1;
        needLevel = advancedCond.mNeedLevel;
        needItemsVoList = GetItemCondVOList(advancedCond.mCostResources, card);
        return generalModule.GetAdvancedShowAttr(card);
    }

    /// <summary>
    /// Builds one ItemWithNumVO per cost resource, with the needed count, the owned count, name and
    /// icon. For general and treasure costs, material ids are filled only when enough spare copies
    /// exist.
    /// </summary>
    private List<ItemWithNumVO> GetItemCondVOList(List<AdvancedCostResourceInfo> infos, GeneralsCard card)
    {
        int len = infos.Count;
        IGenerals mGenerals = GetGameModule<IGenerals>();
        IItem mItem = GetGameModule<IItem>();
        ITreasure itrea = GetGameModule<ITreasure>();

        mNeedItemsVoList = new List<ItemWithNumVO>();

        for (int i = 0; i < len; i++)
        {
            AdvancedCostResourceInfo costResourceInfo = infos[i];
            ItemWithNumVO vo = new ItemWithNumVO();
            vo.mType = costResourceInfo.mResourceType;
            vo.mTemplateId = costResourceInfo.mResourceId;
            vo.mNeedNum = costResourceInfo.mResourceCount;

            switch (costResourceInfo.mResourceType)
            {
                case AdvancedCostResourceType.ACRT_General:
                    List<GeneralsCard> templateIdGeneralList = mGenerals.GetSameTemplateGeneralsList(costResourceInfo.mResourceId);
                    // A spare general has the same template, is not advanced, has mGridIndex of -1
                    // and is not the card being advanced.
                    List<GeneralsCard> generalList = templateIdGeneralList.FindAll(p => { return p.mAdvancedLevel == 0 && p.mGridIndex == -1 && p.mId != card.mId; });
                    vo.mHaveNum = generalList.Count;

                    GeneralsTemplate tp = GetGameModule<IGenerals>().GetGeneralsTemplate(vo.mTemplateId);
                    vo.mName = tp.mName;

                    if (generalList.Count >= costResourceInfo.mResourceCount)
                    {
                        // Sorting by ascending level picks the lowest-level copies first. Example:
                        // need 2 from levels 5, 1 and 3 takes the level 1 and level 3 cards.
                        generalList.Sort(new GeneralsLevelComparer());
                        GetGeneralsCardIdList(generalList.GetRange(0, vo.mNeedNum), ref vo.mIdList);
                    }

                    vo.mHeadUrl = tp.mHead;
                    break;
                case AdvancedCostResourceType.ACT_Treasure:
                    List<Treasure> templaterIdTreasureList = itrea.GetSameTemplateTreasure(costResourceInfo.mResourceId);
                    // A spare treasure has refine level 0 and no owner.
                    List<Treasure> treasuresList = templaterIdTreasureList.FindAll(p => { return p.mRefineLevel == 0 && p.mOwner == null; });
                    vo.mHaveNum = treasuresList.Count;
                    if (treasuresList.Count >= costResourceInfo.mResourceCount)
                    {
                        treasuresList.Sort(new TreasureLevelComparer());
                        GetTreasuresCardIdList(treasuresList.GetRange(0, vo.mNeedNum), ref vo.mIdList);
                    }

                    vo.mHeadUrl = itrea.GetTreasureTemplate(costResourceInfo.mResourceId).mHead;
                    vo.mName = itrea.GetTreasureTemplate(costResourceInfo.mResourceId).mName;

                    break;
                case AdvancedCostResourceType.ACRT_Item:
                    LogWrapper.LogInfo(costResourceInfo.mResourceId);
                    ItemTemplate itemTemplate = mItem.GetItemTemplate(costResourceInfo.mResourceId);
                    vo.mHeadUrl = itemTemplate.mHead;
                    vo.mName = itemTemplate.mName;

                    // Items are one stack per template, so the owned count is the stack count and
                    // the id list holds that single stack id.
                    Item item = mItem.GetItemByTemplateId(costResourceInfo.mResourceId);
                    if (item != null)
                    {
                        vo.mHaveNum = item.mCount;
                        vo.mIdList.Add(item.mId);
                    }
                    else
                    {
                        // With no stack, no id is added and the owned count of 0 fails the
                        // material check in conditionJudge.
                        vo.mHaveNum = 0;
                    }

                    break;

                default:
                    break;
            }

            mNeedItemsVoList.Add(vo);
        }

        return mNeedItemsVoList;
    }

    private void OnChangePageHandler(GeneralsCard card)
    {
        // Tracks the card on the current page; both the result screen and CloseThis use it.
        mCard = card;
    }

    /// <summary>
    /// Appends to the caller's list and returns that same list.
    /// </summary>
    private List<int> GetGeneralsCardIdList(List<GeneralsCard> cardsList, ref List<int> idList)
    {
        int length = cardsList.Count;
        for (int i = 0; i < length; i++)
        {
            idList.Add(cardsList[i].mId);
        }

        return idList;
    }

    private List<int> GetTreasuresCardIdList(List<Treasure> treasures, ref List<int> idList)
    {
        int length = treasures.Count;
        for (int i = 0; i < length; i++)
        {
            idList.Add(treasures[i].mId);
        }

        return idList;
    }

    private void OnClickItem(ItemWithNumVO vo)
    {
        if (vo == null)
        {
            return;
        }

        // Converts the cost entry into a small head VO for the shared item click flow. Quality is
        // fixed at 0 and the type defaults to item.
        GameSmallHeadItemVO vo1 = new GameSmallHeadItemVO();
        vo1.headIconStr = vo.mHeadUrl;
        vo1.star = vo.mStar;
        vo1.num = vo.mHaveNum;
        vo1.id = vo.mTemplateId;
        vo1.qua = 0;
        vo1.type = ResourceType.RT_Item;

        if (vo.mType == AdvancedCostResourceType.ACRT_General)
        {
            vo1.type = ResourceType.RT_General;
        }
        else if (vo.mType == AdvancedCostResourceType.ACT_Treasure)
        {
            vo1.type = ResourceType.RT_Terasure;
        }

        GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem(vo1);
    }

    private void OnAdvancedCallHandler(int retCode)
    {
        // On success, consumed cards are pruned from the list, the result screen opens for the
        // current card and this screen hides. Any other code goes to ProcessErrorCode.
        if (retCode == (int)ReturnCode.SUCCEED)
        {
           ArtSharedDll.SoundManager.PlayUISound(ArtSharedDll.UISound.Trigger_JinJie);
            RemoveDirtyData(mCardList);

            GeneralAdvenceResultController resultController = GetController<GeneralAdvenceResultController>(GameViewTag.generalAdvenceResult);
            resultController.generalId = mCard.mId;
            resultController.SetViewActive(true);
            SetViewActive(false);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
        // The UI is unlocked in both branches.
        UnLockUI();
    }

    private void RemoveDirtyData(ArrayList data)
    {
        IGenerals generalMoudle = GetGameModule<IGenerals>();
        // Walks backward so removing an entry does not skip the next one.
        for (int i = data.Count - 1; i >= 0; i--)
        {
            GeneralsCard card = (GeneralsCard)data[i];
            // A card the module can no longer find by id is treated as consumed by the
            // advancement.
            if (generalMoudle.GetGeneralById(card.mId) == null)
            {
                data.Remove(card);
            }
        }
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        GeneralAdvenceWindow window = GameView<GeneralAdvenceWindow>();
        IGenerals generalsModule = GetGameModule<IGenerals>();
        EventDelegate.Remove(window.roleBt.onClick, OnClickRoleBtnHandler);
        generalsModule.mGeneralAdvancedUICb -= OnAdvancedCallHandler;

        IUser userMoudle = GetGameModule<IUser>();
        userMoudle.mOnMoneyChangeUICb -= OnMoneyDiamondChangeHandler;
        userMoudle.mOnDiamondChangeUICb -= OnMoneyDiamondChangeHandler;
    }

    private void OnClickRoleBtnHandler()
    {
        RuleController controller = GetController<RuleController>(GameViewTag.rule);
        controller.title = LanguageMgr.languageData.general_advenceIntroduceTittle;
        controller.content = LanguageMgr.languageData.general_advenceIntroduceContent;
        controller.SetViewActive(true);

    }

    public void SetShowCardList(GeneralsCard card,ArrayList cardList) {
        mCacheCardList = cardList;
        mCardList = filterCardList(cardList);
        mCard = card;
    }

    private ArrayList filterCardList(ArrayList arrayList) {
        GeneralsCard card;
        var tempArrayList = new ArrayList();
        for (int i = 0; i < arrayList.Count; i++) {
            card = arrayList[i] as GeneralsCard;
            // Only cards flagged mCanAdvanced are kept; the input list is left unchanged.
            if (card.mCanAdvanced) {
                tempArrayList.Add(card);
            }
        }
        return tempArrayList;
    }

    private void OnMoneyDiamondChangeHandler(int value)
    {
        GeneralAdvenceWindow window = GameView<GeneralAdvenceWindow>();
        IGenerals generalsModule = GetGameModule<IGenerals>();
        ICouple mCouple = GetGameModule<ICouple>();
        // Rebuilds the whole window with unchanged data, so cost previews are computed again
        // against the new money.
        window.SetData(mCardList, OnSendAdvancedHandler, OnGetPreViewInfoHandler, OnChangePageHandler, mCard, OnClickItem, generalsModule.GetMaxAavancedLevel, mCouple.GetNoramlAssistGeneralSkillAddParam);
    }

    private void CloseThis() {
        SetViewActive(false);
        BagCardInfoController card = GetController<BagCardInfoController>(GameViewTag.bagCardInfo);
        // Returns to the bag card screen on the current page's card with the full, unfiltered
        // list.
        card.SetShowCardList(mCard, mCacheCardList);
        card.SetViewActive(true);
    }
}

/// <summary>
/// Orders generals by ascending level for picking the cheapest materials.
/// </summary>
internal class GeneralsLevelComparer : IComparer<GeneralsCard>
{
    public int Compare(GeneralsCard x, GeneralsCard y)
    {
        return x.mLevel.CompareTo(y.mLevel);
    }
}

/// <summary>
/// Orders treasures by ascending level, like the general comparer.
/// </summary>
internal class TreasureLevelComparer : IComparer<Treasure>
{
    public int Compare(Treasure x, Treasure y)
    {
        return x.mLevel.CompareTo(y.mLevel);
    }
}
