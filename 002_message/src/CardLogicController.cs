/*
 * Builds view objects for general cards and reward lists, and routes clicks on small reward icons
 * to the matching detail view. A general card VO is built by resolving the template's skill,
 * fetter and talent indices through the generals module. Reward entries are first filtered by
 * excluded resource types. Unique resources then get one icon per entry, while other types are
 * summed across all entries with the same type and template and split into icons of at most the
 * item's stack limit. Clicking an awake stone can request the awake shop and open it only when
 * that request's callback arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using Spark;

/// <summary>
/// 卡牌数据驱动类
/// </summary>
public class CardLogicController : GameUIController
{
    /// <summary>
    /// 获取武将视图Vo
    /// </summary>
    public GeneralsCardVO CreatGeneralsCardVO(GeneralsTemplate tempalte,
                                                int maxLevel,
                                                int heapId = -1,
                                                int composeCount = 0,
                                                int totalCount = 0,
                                                int haveCount = 0,
                                                int level = 1,
                                                int advanceLevel = 0)

    {
        // The three lists start empty and are filled in place by GetInfosByTemplate, in the order
        // of the template's index lists.
        List<SkillInfo> skillList = new List<SkillInfo>();
        List<GeneralsFetter> fetterlist = new List<GeneralsFetter>();
        List<GeneralsTalent> talentsList = new List<GeneralsTalent>();
        GetInfosByTemplate(tempalte, ref skillList, ref fetterlist, ref talentsList);

        // The counts and levels are passed through unchanged; with no arguments the card has
        // heapId -1, level 1 and zero counts.
        return new GeneralsCardVO(tempalte, skillList, fetterlist, talentsList, maxLevel, heapId, composeCount, totalCount, haveCount, level, advanceLevel);
    }

    /// <summary>
    /// Appends one entry per template index and never clears the lists, so any entries already in
    /// them are kept ahead of the new ones.
    /// </summary>
    private void GetInfosByTemplate(GeneralsTemplate template, ref List<SkillInfo> skillList, ref List<GeneralsFetter> fetterlist, ref List<GeneralsTalent> talentsList)
    {
        IGenerals generals = GetGameModule<IGenerals>();
        int ilength = template.mSkills.Count;
        for (int i = 0; i < ilength; i++)
        {
            skillList.Add(generals.GetSkillInfo(template.mSkills[i]));
        }

        ilength = template.mFetterIndex.Count;
        for (int i = 0; i < ilength; i++)
        {
            // Fetter and talent infos are wrapped in new GeneralsFetter and GeneralsTalent
            // objects, while skill infos are added exactly as the module returns them.
            fetterlist.Add(new GeneralsFetter(generals.GetFetterInfo(template.mFetterIndex[i])));
        }

        ilength = template.mTalentIndex.Count;
        for (int i = 0; i < ilength; i++)
        {
            talentsList.Add(new GeneralsTalent(generals.GetTalentInfo(template.mTalentIndex[i])));
        }
    }

    /// <summary>
    /// types lists resource types to leave out; when none are passed, nothing is filtered. Entries
    /// are handled in input order. For example, two RT_Item entries with one template and counts 30
    /// and 50, with a stack limit of 40: the first entry sums both to 80 and adds two icons of 40.
    /// The second entry is skipped if an icon with matching type3 and id2 is already in voList.
    /// </summary>
    public List<GameSmallHeadItemVO> GetRewardsListVO(List<ResourceRewardInfo> infos,params ResourceType[] types)
    {
        List<GameSmallHeadItemVO> voList = new List<GameSmallHeadItemVO>();
        int ilength = infos.Count;
        for (int i = 0; i < ilength; i++)
        {
            ResourceRewardInfo info = infos[i];
            if (!IsInFilterType(types, info.mResourceType))
            {
                GetSpliteVO(infos, ref voList, info);
            }
        }
        return voList;
    }

    /// <summary>
    /// Linear scan that returns true if type appears anywhere in types. An empty array gives false,
    /// so nothing is excluded.
    /// </summary>
    private bool IsInFilterType(ResourceType[] types,ResourceType type)
    {
        bool ret = false;
        int ilength = types.Length;
        for( int i = 0; i < ilength; i++)
        {
            if (types[i] == type)
            {
                ret = true;
                 
            }
        }
        return ret;
    }

    private void GetSpliteVO(List<ResourceRewardInfo> infos, ref List<GameSmallHeadItemVO> voList, ResourceRewardInfo info)
    {
        // Unique types add one icon per entry with that entry's own data. Every other type goes
        // through the merge-and-split path below.
        switch (info.mResourceType)
        {
            //唯一性物品不能合并或拆分
            case ResourceType.RT_General:
            case ResourceType.RT_Equip:
            case ResourceType.RT_Terasure:
            case ResourceType.RT_MagicWeapon:
            case ResourceType.RT_Pet:
                voList.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(info));
                break;
            // Battle souls are matched against the icon's id, while all other types are matched
            // against id2.
            case ResourceType.RT_BATTLE_SOUL:
                List<GameSmallHeadItemVO> findresult = voList.FindAll(p => p.type3 == info.mResourceType && p.id == info.mTemplateId);
                // Only the first entry of a type and template expands. GetSpliteItemList has
                // already summed the counts of the later entries.
                if (findresult.Count == 0)
                {
                    GetSpliteItemList(ref voList, infos, info);
                }
                break;
            default:
                findresult = voList.FindAll(p => p.type3 == info.mResourceType && p.id2 == info.mTemplateId);
                if (findresult.Count == 0)
                {
                    GetSpliteItemList(ref voList, infos, info);
                }
                break;
        }
    }

    /// <summary>
    /// Splits the summed count of every entry sharing info's type and template into icons of at
    /// most overCount each.
    /// </summary>
    private void GetSpliteItemList(ref List<GameSmallHeadItemVO> voList, List<ResourceRewardInfo> infos, ResourceRewardInfo info)
    {
        // For types outside GetItemOverCount's list, such as RT_BATTLE_SOUL, overCount is -1. With
        // realCount 5 this gives Max((5-1-1)/-1, 1) = 1, so one icon with the full count of 5.
        int overCount = GetController<CardLogicController>(GameViewTag.cardLogic).GetItemOverCount(info);
        int realCount = GetResouceRealCount(infos.FindAll(p => p.mResourceType == info.mResourceType && p.mTemplateId == info.mTemplateId));
        // Ceiling division. For example, realCount 95 and overCount 40 give (95+39)/40 = 3 groups.
        // With realCount 0 the division gives 0, and Max forces one icon.
        int groupCount = System.Math.Max((realCount + overCount - 1) / overCount , 1);
        for (int i = 0; i < groupCount; i++)
        {
            // Every group but the last is full. The last takes the remainder, so 95 with a limit
            // of 40 yields 40, 40 and 15.
            int useCount = (i + 1 == groupCount) ? realCount - i * overCount : overCount;
            voList.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(info,useCount));
        }
    }

    /// <summary>
    /// Sums mCount over the given entries; an empty list gives 0.
    /// </summary>
    private int GetResouceRealCount(List<ResourceRewardInfo> infos)
    {
        int length = infos.Count;
        int count = 0;
        for (int i = 0; i < length; i++)
        {
            count += infos[i].mCount;
        }
        return count;
    }

    /// <summary>
    /// Item and piece types use the item template's mOverCount as their stack limit. Every other
    /// type falls through to -1.
    /// </summary>
    public int GetItemOverCount(ResourceRewardInfo info)
    {
        switch (info.mResourceType)
        {
            case ResourceType.RT_Item:
            case ResourceType.RT_GeneralPrices:
            case ResourceType.RT_EquipPrices:
            case ResourceType.RT_TREASURE_PIECES:
            case ResourceType.RT_MagicWeaponPieces:
                ItemTemplate itemTemplate = GetGameModule<IItem>().GetItemTemplate(info.mTemplateId);
                return itemTemplate.mOverCount;
            default:
                break;
        }
        return -1;
    }

    /// <summary>
    /// Dispatches on mVo.type, not type3. Each case configures its detail controller and then
    /// activates it. Types with no case do nothing.
    /// </summary>
    public void HandleClickSmallItem(GameSmallHeadItemVO mVo)
    {
        switch (mVo.type)
        {
            case ResourceType.TYPE_AWAKE_EQUIP:
                AwakeEquipDetailController _controller = GetController<AwakeEquipDetailController>(GameViewTag.cardAwakeEquipDetail);
                _controller.awakeEquipTemplateId = mVo.id;
                _controller.SetViewActive(true);
                // The open state is assigned after the view has already been activated.
                _controller.openState = AwakeEquipDetailController.OpenState.normalDetail;
                break;
            case ResourceType.RT_General:
                GeneralNormalInfoController generalNormalInfoController = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
                GeneralsTemplate generalsTemplate = GetGameModule<IGenerals>().GetGeneralsTemplate(mVo.id);
                generalNormalInfoController.SetShowList(generalsTemplate, GeneralNormalInfoState.unHaveGeneral);

                generalNormalInfoController.SetViewActive(true);
                break;
            case ResourceType.RT_GeneralPrices:
                GeneralsTemplate generalsTemplateTwo = GetGameModule<IGenerals>().GetGeneralsTemplate(mVo.id);
                GeneralNormalInfoController generalNormalInfoControllerTwo = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
                // The chip item is looked up by id2 while the general template uses id. A missing
                // item or one of another class counts as 0 chips.
                GeneralsItem generalsItem = GameApp.Inst.ModuleMgr.GetModule<IItem>().GetItemByTemplateId(mVo.id2) as GeneralsItem;
                int count = generalsItem == null ? 0 : generalsItem.mCount;
                generalNormalInfoControllerTwo.SetShowList(generalsTemplateTwo, GeneralNormalInfoState.unHaveChips, count);

                generalNormalInfoControllerTwo.SetViewActive(true);
                break;
            case ResourceType.RT_Equip:
                EquipCardInfoController equipCardInfoControllerTwo = GetController<EquipCardInfoController>(GameViewTag.equipCardInfo);
                equipCardInfoControllerTwo.SetShowCardIdList(mVo.id, EquipCardInfoState.EquipCardInfo_DropState);
                equipCardInfoControllerTwo.SetViewActive(true);
                break;
            case ResourceType.RT_Terasure:
                TreasureInfoController _treasureInfoController = GetController<TreasureInfoController>(GameViewTag.treasureInfo);
                _treasureInfoController.SetViewData(GetGameModule<ITreasure>().GetTreasureTemplate(mVo.id));
                _treasureInfoController.SetViewActive(true);
                break;
            case ResourceType.RT_MagicWeapon:
            case ResourceType.RT_MagicWeaponPieces:
                MagicWeaponInfoController mwic = GetController<MagicWeaponInfoController>(GameViewTag.magicWeaponInfo);
                mwic.SetId(mVo.id, MagicWeaponInfoState.DropInfo_State);
                mwic.SetViewActive(true);
                break;
            case ResourceType.RT_BATTLE_SOUL:
                FightSpiritTemplate _fightSpiritTemplate = GetGameModule<IFightSpirit>().GetFightSpiritTemplate(mVo.id);
                FightSpiritInfoController _fightSpiritInfoController = GetController<FightSpiritInfoController>(GameViewTag.fightSpiritInfo);
                _fightSpiritInfoController.curFightSpiritTemplate = _fightSpiritTemplate;
                _fightSpiritInfoController.SetViewActive(true);
                break;
            case ResourceType.RT_EquipPrices:
                EquipCardInfoController _equipCardInfoController = GetController<EquipCardInfoController>(GameViewTag.equipCardInfo);
                _equipCardInfoController.SetShowCardIdList(mVo.id, EquipCardInfoState.EquipCardInfo_DropState, true);
                _equipCardInfoController.SetViewActive(true);
                break;
            case ResourceType.RT_Item:
                IItem _module = GetGameModule<IItem>();
                ItemTemplate _template = _module.GetItemTemplate(mVo.id);
                PropInfoController _propInfoController = GetController<PropInfoController>(GameViewTag.propInfo);
                Item _changeModel = _module.GetItemByTemplateId(_template.mTemplateId);
                // Awake stones get the go-give option only when the user level reaches the awake
                // open level and the current scene is the lobby. Otherwise, as for every other
                // item, only info is shown.
                if(_template.mType == ItemType.IT_AwakeStone)
                {
                    //如果小于开启等级 仅显示道具弹窗
                    if (GetGameModule<IUser>().mUserInfo.mLevel < GetGameModule<IGeneralsAwake>().GetOpenLevel() || !(GameApp.Inst.CurrSceneMgr is LobbySceneManager))
                    {
                        _propInfoController.propDetailState = PropInfoController.PropDetailState.know;
                    }
                    else
                    {
                        _propInfoController.propDetailState = PropInfoController.PropDetailState.goGive;
                        // The handler is assigned only in this branch; the know branches leave
                        // onGoGiveHandler as it was.
                        _propInfoController.onGoGiveHandler = OnGoGiveHandler;
                    }
                }
                else
                {
                    _propInfoController.propDetailState = PropInfoController.PropDetailState.know;
                }
                // The owned count is 0 when the player holds no item of this template.
                _propInfoController.propItemVO = PropItemVOUtil.CreatPropItemVO(_template, _changeModel == null ? 0 : _changeModel.mCount);
                _propInfoController.SetViewActive(true);
                break;
            case ResourceType.RT_Pet:
                PetInfoController _petInfoController = GetController<PetInfoController>(GameViewTag.petInfo);
                _petInfoController.SetId(mVo.id, PetInfoState.DropInfo_State);
                _petInfoController.SetViewActive(true);
                break;
            case ResourceType.RT_TREASURE_PIECES:
                TreasurePieceInfoController _treasurePieceInfoController = GetController<TreasurePieceInfoController>(GameViewTag.treasurePieceInfo);
                ISnatchTreasure _module2 = GetGameModule<ISnatchTreasure>();
                // Treasure pieces are looked up by id2, and the piece supplies both the formula
                // and the piece shown.
                TreasureItem _treasurePiece = _module2.GetTreasureItem(mVo.id2);
                _treasurePieceInfoController.Formula = _treasurePiece.mFormula;
                _treasurePieceInfoController.Piece = _treasurePiece;
                _treasurePieceInfoController.SetViewActive(true);
                break;
        }
    }

    /// <summary>
    /// Subscribes to the awake shop info callback before sending the request, so the response is
    /// handled by OnQueryAwakeShopInfoCbHandle.
    /// </summary>
    private void OnGoGiveHandler()
    {
        IGeneralsAwake _module3 = GetGameModule<IGeneralsAwake>();
        _module3.mOnQueryAwakeShopInfoCb += OnQueryAwakeShopInfoCbHandle;
        GetGameModule<IGeneralsAwake>().SendQueryAwakeShopInfoRequest();
    }

    private void OnQueryAwakeShopInfoCbHandle(int errorCode)
    {
        // Views are closed before the error code is checked, so this happens on both success and
        // failure.
        CloseAllView(GameViewTag.lobbyMenu);

        IGeneralsAwake _module3 = GetGameModule<IGeneralsAwake>();
        // Unsubscribes so that one go-give press leads to one handling of the response.
        _module3.mOnQueryAwakeShopInfoCb -= OnQueryAwakeShopInfoCbHandle;
        if (errorCode == 0)
        {
            AwakeShopController _controller = GetController<AwakeShopController>(GameViewTag.awakeShop);
            // Closing the awake shop brings the lobby main view back.
            _controller.onCloseHandler = () =>
            {
                GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
            };
            _controller.SetViewActive(true);
            return;
        }
        else
        {
            // Any nonzero code is passed to ProcessErrorCode as a message tip, and no shop is
            // opened.
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
            return;
        }
    }

    /// <summary>
    /// Returns the count of the first held item of the given chip type whose linked equip, magic
    /// weapon or general has templateId. Returns 0 when none match or when type is not one of these
    /// three chip types.
    /// </summary>
    public int GetCardChipsCountByTemplateId(ItemType type, int templateId)
    {
        IItem _module = GetGameModule<IItem>();
        foreach(Item _item in _module.mAllItem)
        {
            if(_item.mType == type)
            {
                switch (type)
                {
                    case ItemType.IT_EquipChip:
                        EquipItem _equipItem = _item as EquipItem;
                        // Items whose cast fails or whose linked object is null are skipped rather
                        // than matched.
                        if (_equipItem != null && _equipItem.mEquip != null)
                        {
                            if (_equipItem.mEquip.mTemplateId == templateId)
                            {
                                return _equipItem.mCount;
                            }
                        }
                        break;
                    case ItemType.IT_MagicWeaponChip:
                        MagicWeaponItem _mwItem = _item as MagicWeaponItem;
                        if (_mwItem != null && _mwItem.mMagicWeapon != null)
                        {
                            if (_mwItem.mMagicWeapon.mTemplateId == templateId)
                            {
                                return _mwItem.mCount;
                            }
                        }
                        break;
                    case ItemType.IT_GeneralsChip:
                        GeneralsItem _generalItem = _item as GeneralsItem;
                        if(_generalItem != null && _generalItem.mGenerals != null)
                        {
                            if(_generalItem.mGenerals.mTemplateId == templateId)
                            {
                                return _generalItem.mCount;
                            }
                        }
                        break;
                }
            }
        }
        return 0;
    }
}
