/*
 * Builds the magic weapon bag screen. ChangeItemCategory collects the player's non-normal magic
 * weapons and sorts them so cards with an owner come first. It pads that owned block with nulls to
 * a multiple of three, appends the sorted templates that match no listed card, and hands the mixed
 * list to MagicWeaponListWindow. The selected entry is kept in mainMagicWeapon, which the take-on,
 * take-off and replace handlers read before OnSelectEquipCallHandler sends a nine-slot equip
 * request for the main general. A successful reply reaches ChangeEquipPosCallHandler, which
 * rebuilds the list through FreshData, and OnOpenView's subscriptions are removed in OnCloseView.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Spark;
using Object = UnityEngine.Object;

public class MagicWeaponListController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    public delegate void OnUnLoadOrReplaceHandler(MagicWeapon baseEquip);
    public OnUnLoadOrReplaceHandler onUnLoadOrReplaceHandler;

    /// <summary>
    /// Owned weapons shown in the bag, in MagiceWeaponComparer order; ChangeItemCategory only
    /// appends to it, so every caller clears it first.
    /// </summary>
    private List<MagicWeapon> magicWeaponCards = new List<MagicWeapon>();
    /// <summary>
    /// Count of listed cards whose mOwner is set; after sorting, these fill exactly the first
    /// inDataCount positions of magicWeaponCards.
    /// </summary>
    private int inDataCount;
    /// <summary>
    /// Mixed list handed to the window: MagicWeapon cards, then null padding entries, then
    /// MagicWeaponTemplate entries.
    /// </summary>
    private ArrayList dataSource;
    private MagicWeapon selectMagicWeapon;
	/// <summary>
	/// Typed as object because the selection can be a MagicWeapon card or a MagicWeaponTemplate;
	/// the take-on and take-off handlers cast it and send nothing when the cast fails.
	/// </summary>
	private object mainMagicWeapon;

    /// <summary>
    /// Puts cards with an owner before cards without one, and among owned cards those whose owner
    /// has mGridIndex of 0 or more before the rest; remaining ties fall through to OtherComparer,
    /// and passing false reverses every result.
    /// </summary>
    class MagiceWeaponComparer: IComparer<MagicWeapon>
    {
        private bool mOrder; 
        public MagiceWeaponComparer(bool order = true)
        {
            mOrder = order;
        }
        public int Compare(MagicWeapon x, MagicWeapon y)
        {
            if(x.mOwner != null && y.mOwner == null){
                return mOrder ? -1 : 1;
            }
            if(y.mOwner != null && x.mOwner == null){
                return mOrder ? 1 : -1;
            }
            if(x.mOwner != null && y.mOwner != null){
                if(x.mOwner.mGridIndex >= 0 && y.mOwner.mGridIndex < 0){
                    return mOrder ? -1 : 1; 
                }
                if(y.mOwner.mGridIndex >= 0 && x.mOwner.mGridIndex < 0){
                    return mOrder ? 1 : -1; 
                }
                return OtherComparer(x, y);
            }
            return OtherComparer(x, y);
        }

        /// <summary>
        /// Default order is higher mQua first, then higher GetPower(), then higher mLevel, then
        /// lower template id, then lower mId. Example: qualities 5 and 3 give 5.CompareTo(3) = 1,
        /// negated to -1, so the quality-5 card sorts first.
        /// </summary>
        int OtherComparer(MagicWeapon x, MagicWeapon y)
        {
            if(x.mQua == y.mQua){
                if(x.GetPower() == y.GetPower()){
                    if(x.mLevel == y.mLevel){
                        if(x.mTemplate.mTemplateId == y.mTemplate.mTemplateId){
                            return mOrder ? x.mId.CompareTo(y.mId) : x.mId.CompareTo(y.mId) * -1; 
                        }
                        return mOrder ? x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId) : x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId) * -1; 
                    }
                    return mOrder ? x.mLevel.CompareTo(y.mLevel) * -1 : x.mLevel.CompareTo(y.mLevel); 
                }
                return mOrder ? x.GetPower().CompareTo(y.GetPower()) * -1: x.GetPower().CompareTo(y.GetPower()); 
            }
            return mOrder ? x.mQua.CompareTo(y.mQua) * -1 : x.mQua.CompareTo(y.mQua); 
        }
        
    }

    /// <summary>
    /// Orders templates by higher mQua first, then by ascending mTemplateId; passing false reverses
    /// both steps.
    /// </summary>
    class MagiceWeaponTComparer: IComparer<MagicWeaponTemplate>
    {
        private bool mOrder; 
        public MagiceWeaponTComparer(bool order = true)
        {
            mOrder = order;
        }
        public int Compare(MagicWeaponTemplate x, MagicWeaponTemplate y)
        {
            if(x.mQua == y.mQua){
                return mOrder ? x.mTemplateId.CompareTo(y.mTemplateId) : x.mTemplateId.CompareTo(y.mTemplateId) * -1; 
            }
            return mOrder ? x.mQua.CompareTo(y.mQua) * -1 : x.mQua.CompareTo(y.mQua); 
        }
        
        int OtherComparer(MagicWeapon x, MagicWeapon y)
        {
            if(x.mQua == y.mQua){
                if(x.GetPower() == y.GetPower()){
                    if(x.mLevel == y.mLevel){
                        if(x.mTemplate.mTemplateId == y.mTemplate.mTemplateId){
                            return mOrder ? x.mId.CompareTo(y.mId)*-1 : x.mId.CompareTo(y.mId); 
                        }
                        return mOrder ? x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId) * -1 : x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId); 
                    }
                    return mOrder ? x.mLevel.CompareTo(y.mLevel) * -1 : x.mLevel.CompareTo(y.mLevel); 
                }
                return mOrder ? x.GetPower().CompareTo(y.GetPower()) * -1: x.GetPower().CompareTo(y.GetPower()); 
            }
            return mOrder ? x.mQua.CompareTo(y.mQua) * -1 : x.mQua.CompareTo(y.mQua); 
        }
        
    }

   

    /// <summary>
    /// Removes the button, window and IUser handlers that OnOpenView attached, and clears the new
    /// mark on the cards that were listed.
    /// </summary>
    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);

        CardUtil.ChangeAllCardToNotNew(magicWeaponCards);
        MagicWeaponListWindow pUI = GameView<MagicWeaponListWindow>();
        pUI.mweaponInfoItem.onIntensifyBtnHandler -= OnClickIntensifyButton;
        pUI.mweaponInfoItem.onCheckBtnHandler -= OnClickCheckButton;

        pUI.mweaponInfoItem.onTakeOnBtnHandler -= OnClickTakeOnBtn;
        pUI.mweaponInfoItem.onTakeOffBtnHandler -= OnClickTakeOffBtn;
        pUI.mweaponInfoItem.onReplaceBtnHandler -= OnClickReplaceBtn;

        EventDelegate.Remove(pUI.addButton.onClick, OnAddCapacity);

        EventDelegate.Remove(pUI.magicWeaponButton.onClick, OpenMagicWeapon);

        IUser iUser = GetGameModule<IUser>();
        iUser.mOnBuyPackageCapacityUICb -= OnBuyPackageCapacityUICb;
    }

    /// <summary>
    /// magicWeaponCards is cleared first because ChangeItemCategory appends to it. The window flags
    /// are set before ChangeItemCategory reaches SetData, which reads IsMagicWeaponBag to choose
    /// between the general label and the title label plus add button.
    /// </summary>
    protected override void OnOpenView()
    {
        magicWeaponCards.Clear();

        CoverMask(true);
        ShowMenu(true, (UIVoidDelegate)CloseThisView);
        List<MagicWeapon> mMagicWeaponList = GetGameModule<IMagicWeapon>().mMagicWeaponList;
        List<MagicWeaponTemplate> mAllMainMagicWeapons = GetGameModule<IMagicWeapon>().mAllMainMagicWeapons;

        MagicWeaponListWindow pUI = GameView<MagicWeaponListWindow>();
        IUser iUser = GetGameModule<IUser>();
        iUser.mOnBuyPackageCapacityUICb += OnBuyPackageCapacityUICb;

        pUI.mweaponInfoItem.onIntensifyBtnHandler += OnClickIntensifyButton;
        pUI.mweaponInfoItem.onCheckBtnHandler = OnClickCheckButton;

        pUI.mweaponInfoItem.onTakeOnBtnHandler = OnClickTakeOnBtn;
        pUI.mweaponInfoItem.onTakeOffBtnHandler = OnClickTakeOffBtn;
        pUI.mweaponInfoItem.onReplaceBtnHandler = OnClickReplaceBtn;

		pUI.mweaponInfoItem.IsShowIntensifyBtn = true;
		pUI.mweaponInfoItem.mInWay = WeaponInfoItem.InWay.MagWapList;
		pUI.IsMagicWeaponBag = true;
        EventDelegate.Set(pUI.addButton.onClick, OnAddCapacity);
        EventDelegate.Set(pUI.magicWeaponButton.onClick, OpenMagicWeapon);

		// Drops a selection left over from an earlier opening; ChangeItemCategory picks the new
		// default.
		mainMagicWeapon = null;
        ChangeItemCategory(mMagicWeaponList, mAllMainMagicWeapons);
    }

    /// <summary>
    /// Reloads both module lists and rebuilds the window after a successful equip change.
    /// </summary>
    private void FreshData()
    {
        magicWeaponCards.Clear();
        List<MagicWeapon> mMagicWeaponList = GetGameModule<IMagicWeapon>().mMagicWeaponList;
        List<MagicWeaponTemplate> mAllMainMagicWeapons = GetGameModule<IMagicWeapon>().mAllMainMagicWeapons;
        ChangeItemCategory(mMagicWeaponList, mAllMainMagicWeapons);
    }

    /// <summary>
    /// Sorts the template list it is given and removes entries from it in place, so the caller's
    /// list object is changed too. The order of steps matters: the cards must be sorted before
    /// inDataCount is used as the insert position for the padding.
    /// </summary>
    private void ChangeItemCategory(List<MagicWeapon> mmagicWeaponCardsList, List<MagicWeaponTemplate> mallMagicWeaponCardsList)
    {
        for (int i = 0; i < mmagicWeaponCardsList.Count; i++)
        {
            // Only weapons whose template type is not MWT_Normal are listed.
            if (mmagicWeaponCardsList[i].mTemplate.mMagicWeaponType != MagicWeaponType.MWT_Normal)
            {
                magicWeaponCards.Add(mmagicWeaponCardsList[i]);
            }
        }
        // Owned cards sort first, which is what makes the first inDataCount entries exactly the
        // cards with an owner.
        magicWeaponCards.Sort(new MagiceWeaponComparer());

        mallMagicWeaponCardsList.Sort(new MagiceWeaponTComparer());
       
         
        for (int i = 0; i < magicWeaponCards.Count; i++)
        {
            LogWrapper.LogInfo(string.Format("name :{0} ---id :{1}", magicWeaponCards[i].mName, magicWeaponCards[i].mTemplate.mTemplateId));

            // Removes every template sharing a template id with a listed card, so the template
            // tail only holds weapons with no card in the bag.
            mallMagicWeaponCardsList.RemoveAll(x => x.mTemplateId == magicWeaponCards[i].mTemplate.mTemplateId);
        }
        for (int i = 0; i < mallMagicWeaponCardsList.Count; i++)
        {
            LogWrapper.LogInfo(string.Format("name :{0} ---id :{1}", mallMagicWeaponCardsList[i].mName,mallMagicWeaponCardsList[i].mTemplateId));            
        }

        List<MagicWeapon> inDataMagicWeaponCards = magicWeaponCards.FindAll(p => p.mOwner != null);
        inDataCount = inDataMagicWeaponCards.Count;
        LogWrapper.LogInfo("inDataCount-"+inDataCount);
        dataSource = new ArrayList(magicWeaponCards);

        // Pads the owned block to a multiple of three. Example: inDataCount 4 gives 4 % 3 = 1, so
        // nulls go at indices 4 and 5 and the next card starts at 6; inDataCount 5 gets one null
        // at 5; 0, 3 or 6 get none.
        if (inDataCount % 3 != 0)
        {
            dataSource.Insert(inDataCount, null);
            if (inDataCount % 3 == 1)
            {
                dataSource.Insert(inDataCount + 1, null);
            }
        }
        dataSource.AddRange(mallMagicWeaponCardsList);

        MagicWeaponListWindow mMagicWeaponListWindow = GameView<MagicWeaponListWindow>();
        // totalCount is magicWeaponCards.Count, so padding and templates are not counted in the
        // window's count label.
        mMagicWeaponListWindow.SetData(dataSource, 
            magicWeaponCards.Count, inDataCount, GetGameModule<IUser>().mUserInfo.mMagicWeaponPackageCapacity, 
                                       new GeneralBaseTallCardItem.OnClickItemHandler(SetSelectItemInfo));

		// Default selection is the first sorted card, or the first remaining template when there
		// are no cards.
		if (magicWeaponCards.Count > 0)
		{
			mainMagicWeapon = null;
			mainMagicWeapon = magicWeaponCards[0];
		}
		else
		{
			mainMagicWeapon = null;
			mainMagicWeapon = mallMagicWeaponCardsList[0];
		}

		mMagicWeaponListWindow.SetLeftData(mainMagicWeapon, OnGetBuffInfoHandler, GetMagicWeaponSkillInfo);

		mMagicWeaponListWindow.SetRightItemSelect(mainMagicWeapon);
    }

    /// <summary>
    /// Equips the stored selection on the main general through OnSelectEquipCallHandler.
    /// </summary>
    void OnClickTakeOnBtn(MagicWeapon we)
    {
        MagicWeapon card = mainMagicWeapon as MagicWeapon;
        if(card != null){
            OnSelectEquipCallHandler(card);
        }
    }

    /// <summary>
    /// Unsubscribes and reloads only on success; on a failure code the callback stays assigned and
    /// ProcessErrorCode reports the code.
    /// </summary>
    void ChangeEquipPosCallHandler(int retCode)
    {
        if (retCode == (int)ErrorCode.OperateSucess)
        {
            IGenerals iGenerals = GetGameModule<IGenerals>();
            iGenerals.mChangeChangeEquipPosUICb -= ChangeEquipPosCallHandler;
            FreshData();
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// Same request as take-on but with isUnLoad true, which sends 0 for the selected weapon's
    /// slot.
    /// </summary>
    void OnClickTakeOffBtn()
    {
        MagicWeapon card = mainMagicWeapon as MagicWeapon;
        if(card != null){
            OnSelectEquipCallHandler(card, true);
        }
    }

    /// <summary>
    /// Hides this view and opens SelectMagicWeaponController configured with the selected card's
    /// owner and weapon type; the picked weapon comes back through ReplcceHnadler, and this view is
    /// shown again when that controller closes.
    /// </summary>
    void OnClickReplaceBtn()
    {
        SetViewActive(false);
        SelectMagicWeaponController sCtrl = GetController<SelectMagicWeaponController>(GameViewTag.selectMagicWeapon);
        MagicWeapon card = mainMagicWeapon as MagicWeapon;
        if (card != null)
        {
            sCtrl.mOnReplcaceHandler = ReplcceHnadler;
			sCtrl.mInWay = SelectMagicWeaponController.InWay.MagWapList;
            sCtrl.mGeneralsCard = card.mOwner;
            sCtrl.mMagicWeaponType = card.mMagicWeaponType;
            sCtrl.onCloseHandler = delegate
                {
                    SetViewActive(true);
                };
            sCtrl.SetViewActive(true);
        }
    }

    /// <summary>
    /// Equips the weapon chosen in SelectMagicWeaponController using the same request as take-on.
    /// </summary>
    void ReplcceHnadler(MagicWeapon baseEquip)
    {
        OnSelectEquipCallHandler(baseEquip);
    }

    /// <summary>
    /// Sends all nine slots, not only the changed one: each slot keeps the main general's current
    /// equipment id, or 0 when empty, except the slot equal to the weapon's mPos, which gets the
    /// weapon's id, or 0 when isUnLoad is true. The reply goes to ChangeEquipPosCallHandler,
    /// assigned with = so it replaces any earlier handler.
    /// </summary>
    void OnSelectEquipCallHandler(MagicWeapon baseEquip, bool isUnLoad = false)
    {
        List<GeneralsEquipPosInfo> equipPosInfos = new List<GeneralsEquipPosInfo>();
        LogWrapper.LogInfo(" this weapon pos : "+baseEquip.mPos + "--- mid :"+baseEquip.mId);
        if (baseEquip != null)
        {
            GeneralsCard generalsCard = GetGameModule<IUser>().mUserInfo.mMainGeneralsCard;
            IGenerals iGenerals = GetGameModule<IGenerals>();
            iGenerals.mChangeChangeEquipPosUICb = ChangeEquipPosCallHandler;

            // Relies on GetEquipList() holding at least nine entries, with index j matching
            // GeneralsEquipPosType value j.
            for (int j = 0; j < 9; j++)
            {
                GeneralsEquipPosInfo equipPosInfo = new GeneralsEquipPosInfo();
                equipPosInfo.mType = (GeneralsEquipPosType)j;
                BaseEquip equipCard = generalsCard.GetEquipList()[j];
    
                // Writes mPos on the weapon object itself, based on its type; types not listed
                // keep their existing mPos. Example: MWT_Main_God sets GEPT_MagicWeapon_God, so
                // only that slot receives baseEquip.mId.
                switch(baseEquip.mMagicWeaponType)
                {
                case MagicWeaponType.MWT_Main_Buddha:
                    baseEquip.mPos = GeneralsEquipPosType.GEPT_MagicWeapon_Buddha;
                    break;
                case MagicWeaponType.MWT_Main_God:
                    baseEquip.mPos = GeneralsEquipPosType.GEPT_MagicWeapon_God;
                    break;
                case MagicWeaponType.MWT_Main_Monster:
                    baseEquip.mPos = GeneralsEquipPosType.GEPT_MagicWeapon_Monster;
                    break;
                }
                    
    
                if (equipPosInfo.mType == baseEquip.mPos)
                {
                    if (isUnLoad)
                    {
                        equipPosInfo.mEquipId = 0;
                    }
                    else
                    {
                        equipPosInfo.mEquipId = baseEquip.mId;
                    }
                }
                else
                {
    
                    if (equipCard == null)
                    {
                        equipPosInfo.mEquipId = 0;
                    }
                    else
                    {
                        equipPosInfo.mEquipId = equipCard.mId;
                    }
                }
                equipPosInfos.Add(equipPosInfo);
            }
            // The request targets the main general's card id from the user info.
            iGenerals.SendChangeEquipPosInfo(generalsCard.mId, equipPosInfos);
        }

    }

    /// <summary>
    /// Updates only the capacity half of the count label, keeping the card count from the last
    /// SetData; a failure code changes nothing, and packageType is not checked.
    /// </summary>
    private void OnBuyPackageCapacityUICb(int retCode, PackageType packageType)
    {
        if (retCode == (int)ErrorCode.OperateSucess)
        {
            int packageCapacity = 0;
            UserInfo userInfo = GetGameModule<IUser>().mUserInfo;
            packageCapacity = userInfo.mMagicWeaponPackageCapacity;
            MagicWeaponListWindow pUI = GameView<MagicWeaponListWindow>();
            pUI.SetBagCapacity(packageCapacity);
        }
    }

    /// <summary>
    /// Hands the purchase for PKG_MAGIC_WEAPON to BagLogicController; the label is refreshed in
    /// OnBuyPackageCapacityUICb when IUser invokes mOnBuyPackageCapacityUICb with a success code.
    /// </summary>
    private void OnAddCapacity()
    {
        GetController<BagLogicController>(GameViewTag.bagLogic).ExpandPackageCapacity(PackageType.PKG_MAGIC_WEAPON);
    }

    /// <summary>
    /// Opens MagicWeaponReforceController on the clicked weapon together with the ids of all listed
    /// cards in sorted order; this view is shown again when that controller closes.
    /// </summary>
    private void OnClickIntensifyButton(BaseEquip baseEquip)
    {
        CloseAllView(GameViewTag.gameGuide, GameViewTag.lobbyMenu);
        MagicWeaponReforceController ctrl = GetController<MagicWeaponReforceController>(GameViewTag.magicWeaponReforce);
        ctrl.SetShowCardIdList(baseEquip.mId, GetWeaponIdList(), false);
        ctrl.onCloseHandler = delegate
            {
                SetViewActive(true);
            };
        ctrl.SetViewActive(true);
    }
    /// <summary>
    /// Passes the clicked template to WeaponCarbonItemController before activating it, so the view
    /// has its data when it opens.
    /// </summary>
    private void OnClickCheckButton(MagicWeaponTemplate magTmp)
    {
        LogWrapper.LogInfo("====>> magtmp name  :" + magTmp.mName);
        WeaponCarbonItemController weaponInfoCtrl = GetController<WeaponCarbonItemController>(GameViewTag.checkMagWeaponInfo);
        weaponInfoCtrl.magTmp = magTmp;
        weaponInfoCtrl.SetViewActive(true);
    }

    /// <summary>
    /// Level gate: with an open level of 20, a level 15 player gets the tip, while a level 20
    /// player passes because the check is strictly less-than. A passing player sends a query whose
    /// reply is handled by OnQueryMagicWeaponDuipicateInfoHandler.
    /// </summary>
    void OpenMagicWeapon()
    {
        int openLevel = GetGameModule<IMagicWeaponDuplicate>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.lobby_magicWeapon, openLevel);
        }
        else
        {
            IMagicWeaponDuplicate magicWeaponDuplicate = GetGameModule<IMagicWeaponDuplicate>();
            magicWeaponDuplicate.mOnQueryMagicWeaponDuipicateInfoCb = OnQueryMagicWeaponDuipicateInfoHandler;
            magicWeaponDuplicate.SendQueryMagicWeaponDuipicateInfoRequest();
        }
    } 

   /// <summary>
   /// Fills the prompt template with the module name and the required level, then shows it in a
   /// message box closed by CloseMessageBox.
   /// </summary>
   private void ShowLevelLimitTips(string moduleName, int openLevel)
    {

        string content = string.Format(LanguageMgr.languageData.magicWeaponList_LownLevelPrompt,
            moduleName, openLevel);

        MessageBox(
            LanguageMgr.languageData.magicWeaponList_LowLevel, 
            content, 
            CloseMessageBox,
            false, null, LanguageMgr.languageData.magicWeaponList_known);
    }

    /// <summary>
    /// Unsubscribes before checking the code, so the handler runs once per query; on success it
    /// calls CloseAllView with the lobby menu tag and opens WeaponCarbonController.
    /// </summary>
    void OnQueryMagicWeaponDuipicateInfoHandler(int retCode)
    {
        IMagicWeaponDuplicate gm = GetGameModule<IMagicWeaponDuplicate>();
        gm.mOnQueryMagicWeaponDuipicateInfoCb -= OnQueryMagicWeaponDuipicateInfoHandler;
        if ((int)ErrorCode.OperateSucess == retCode)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            GetController<WeaponCarbonController>(GameViewTag.weaponCarbon).SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// Buff lookup passed to the window's info panel for both cards and templates; it forwards to
    /// IGenerals.
    /// </summary>
    public Match.BuffInfo OnGetBuffInfoHandler(int buffId)
    {
        return GetGameModule<IGenerals>().GetBuffInfo(buffId);
    }

    /// <summary>
    /// Skill lookup passed to the window, which uses it only for template entries.
    /// </summary>
    SkillInfo GetMagicWeaponSkillInfo(int skillId)
    {
        IGenerals generalModule = GetGameModule<IGenerals>();
        SkillInfo skillInfo = generalModule.GetSkillInfo(skillId);
        return skillInfo;
    }

    /// <summary>
    /// Click handler for list items; a null argument, which is what the padding entries hold,
    /// leaves mainMagicWeapon and the panel unchanged.
    /// </summary>
    private void SetSelectItemInfo(object o)
    {
        if (o != null)
        {
            mainMagicWeapon = o;
            MagicWeaponListWindow pUI = GameView<MagicWeaponListWindow>();
            pUI.SetLeftData(o, OnGetBuffInfoHandler, GetMagicWeaponSkillInfo);
            pUI.SetRightItemSelect(o);
        }
    }

    /// <summary>
    /// Clears onCloseHandler after calling it, so a handler runs at most once per assignment.
    /// </summary>
    private void CloseThisView()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }

    /// <summary>
    /// Ids follow the sorted order of magicWeaponCards; templates are not included.
    /// </summary>
    private List<int> GetWeaponIdList()
    {
        var iLen = magicWeaponCards.Count;
        List<int> idList = new List<int>();
        for (int i = 0; i < iLen; i++)
        {
            idList.Add(magicWeaponCards[i].mId);
        }
        return idList;
    }
}
