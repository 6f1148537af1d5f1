/*
 * Drives an editor screen for setting up and launching test battles. The player side is a single
 * formation and the enemy side is a list of formations. Init fills the general head-icon grid and
 * the magic weapon and pet popups. Selecting a slot and a head icon, then adding, writes a
 * general's template stats into that slot's SlotData, and the input fields edit that data in
 * place. OnStartBattle turns both sides, their assists and the level's reinforcements into a
 * MatchStateParam and switches to the Loading state. OnBattleEnd returns to this screen. Init
 * relies on mGenMdl, which Start sets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace BattleSimulator
{
    public class BattleSimulator : MonoBehaviour
    {
        /// <summary>
        /// Slot toggles indexed like the arrays returned by GetFmt, so toggle i shows slot i;
        /// OnSlotSelChanged reads the index back from the last character of the toggle's name.
        /// </summary>
        public UIToggle[] leftSlots;
        public UIToggle[] rightSlots;
        public UIWidget charAttriContainer;
        public UIWidget magicWeaponContainer;
        public UIInput charHp;
        public UIInput charAtk;
        public UIInput charDefPhy;
        public UIInput charDefMag;
        public UIInput charPower;
        /// <summary>
        /// One popup per magic weapon type, in the order Init fills them: God, Buddha, then
        /// Monster. Index i here matches index i of SlotData.mwId and mwSklLv.
        /// </summary>
        public UIPopupList[] mwId = new UIPopupList[3];
        public UIInput[] mwSklLv = new UIInput[3];
        public UIPopupList petId;
        public UIInput petSklLv;
        public UILabel rightFmtIndex;
        public GameObject headIconProtoItem;
        public UIGrid headIconGrid;
        public UILabel charIdPageLabel;
        public UIPopupList sceneNamePopupList;
        public UIToggle autoBattle;
        public UIToggle playSpeed;
        public UIToggle storyAndReinforce;
        public UIToggle showAssist;
        public UIInput levelId;
        public UIInput charIdForFinder;
        public BattleFmtData leftFmt;
        public BattleFmtData rightFmt;
        //"0_未装备"
        private const string EQUIP_NONE = "0_未装备";
        /// <summary>
        /// Matches the literal group 1 passed to UIToggle.GetActiveToggle when the selected slot's
        /// label is updated.
        /// </summary>
        private const int SLOT_TOGGLE_GROUP = 1;
        private const int HEAD_ICON_TOGGLE_GROUP = 2;
        /// <summary>
        /// Head icons shown per page; for example, 50 generals make CeilToInt(50 / 24f) = 3 pages,
        /// numbered 0 to 2.
        /// </summary>
        private const int CHAR_ID_PAGE_SIZE = 24;
        private List<GeneralsTemplate> genTemplateList = new List<GeneralsTemplate>();
        private int charIdPageIndex = 0;
        /// <summary>
        /// Index of the enemy formation being edited. The player side always uses formation 0.
        /// </summary>
        private int mRightFmtIdx;
        private bool mCurSlotIsleft;
        private int mCurSlotIndex;
        /// <summary>
        /// Template id picked in the head-icon grid; 0 means nothing is picked.
        /// </summary>
        private int mCurGenId;
        private IGenerals mGenMdl;
        /// <summary>
        /// Returns the SlotData object itself, so writes through this property (including
        /// int.TryParse into its fields) change the stored formation. Player slots always come from
        /// formation 0, enemy slots from the current enemy formation.
        /// </summary>
        SlotData CurSlotData
        {
            get
            {
                int fmtIdx = mCurSlotIsleft ? 0 : mRightFmtIdx;
                BattleFmtData battleFmt = mCurSlotIsleft ? leftFmt : rightFmt;
                return battleFmt.GetSlot(fmtIdx, mCurSlotIndex);
            }
        }
        void Start()
        {
            // mGenMdl stays null when there is no GameApp instance, and every later lookup through
            // it depends on this step.
            if(GameApp.Inst != null)
            {
                mGenMdl = GameApp.Inst.ModuleMgr.GetModule<IGenerals>();
            }
            GameLocalSetting.ReadSetting();
        }
        public void Init()
        {
            // Builds the whole editor once: head-icon page 0, the three weapon popups, the pet
            // popup, then both formation views. Slot 4 of the player side is selected last, which
            // fires OnSlotSelChanged.
            GameModuleManager moduleMgr = GameApp.Inst.ModuleMgr;
            List<GeneralsTemplate> generalsList = moduleMgr.GetModule<IGenerals>().GetAllGeneralsTemplateList();
            if(generalsList != null) {
                genTemplateList.AddRange(generalsList);
            }
            UpdateHeadIconGrid(charIdPageIndex);
            List<MagicWeaponTemplate> magicList = moduleMgr.GetModule<IMagicWeapon>().GetAllMagicWeaponTemplateList();
            List<MagicWeaponTemplate>[] tmpList = {
                new List<MagicWeaponTemplate>(),
                new List<MagicWeaponTemplate>(),
                new List<MagicWeaponTemplate>()
            };
            // Weapons of any other type are dropped and never appear in a popup.
            foreach (MagicWeaponTemplate t in magicList)
            {
                switch (t.mMagicWeaponType)
                {
                    case MagicWeaponType.MWT_Main_God:
                        tmpList[0].Add(t);
                        break;
                    case MagicWeaponType.MWT_Main_Buddha:
                        tmpList[1].Add(t);
                        break;
                    case MagicWeaponType.MWT_Main_Monster:
                        tmpList[2].Add(t);
                        break;
                }
            }

            // Each popup starts with the "none" entry, followed by "id_name" entries;
            // RefreshAttrData later finds entries by that id prefix.
            for (int i = 0; i < mwId.Length; i++)
            {
                List<string> items = mwId[i].items;
                items.Clear();
                items.Add(EQUIP_NONE);
                foreach (MagicWeaponTemplate t in tmpList[i])
                {
                    items.Add(string.Format("{0}_{1}", t.mTemplateId, t.mName));
                }
                mwId[i].value = EQUIP_NONE;
            }

            IPet mdlPet = moduleMgr.GetModule<IPet>();
            // Null pet templates are skipped, so only valid pets become "id_name" entries.
            List<PetTemplate> petList = new List<PetTemplate>(mdlPet.GetAllPets());
            petId.items.Clear();
            petId.items.Add(EQUIP_NONE);
            foreach (PetTemplate t in petList)
            {
                if (t != null)
                {
                    petId.items.Add(string.Format("{0}_{1}", t.mTemplateId, t.mName));
                }
            }
            petId.value = EQUIP_NONE;
            InitLeftFmt();
            InitRightFmt();
            // Slot 4 is the slot OnStartBattle expects to hold the main character.
            leftSlots[4].GetComponent<UIToggle>().value = true;
        }
        /// <summary>
        /// Writes one label per player slot. In assist mode it shows the assist general's name,
        /// otherwise the main general's name, and it blanks the label when the chosen id is 0 or
        /// less.
        /// </summary>
        void InitLeftFmt()
        {
            SlotData[] data = leftFmt.GetFmt(0);
            for (int i = 0; i < data.Length; ++i)
            {
                if (showAssist.value)
                {
                    if (data[i].assistGenId > 0)
                    {
                        GeneralsTemplate gt = mGenMdl.GetGeneralsTemplate(data[i].assistGenId);
                        leftSlots[i].transform.FindChild("name").GetComponent<UILabel>().text = gt.mName;
                    }
                    else
                    {
                        leftSlots[i].transform.FindChild("name").GetComponent<UILabel>().text = string.Empty;
                    }
                }
                else if (data[i].genId > 0)
                {
                    GeneralsTemplate gt = mGenMdl.GetGeneralsTemplate(data[i].genId);
                    leftSlots[i].transform.FindChild("name").GetComponent<UILabel>().text = gt.mName;
                }
                else
                {
                    leftSlots[i].transform.FindChild("name").GetComponent<UILabel>().text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Puts the picked general into the selected slot. Outside assist mode nothing happens when
        /// no general is picked, and the slot's stats are reset to the template's values.
        /// </summary>
        public void OnAddSlot()
        {
            if (showAssist.value)
            {
                // In assist mode the chosen id is stored even when it is 0, which clears the slot
                // and its label.
                GeneralsTemplate gt = mGenMdl.GetGeneralsTemplate(mCurGenId);
                CurSlotData.assistGenId = mCurGenId;
                SaveFmtData();
                UIToggle.GetActiveToggle(1).transform.FindChild("name").GetComponent<UILabel>().text = gt != null ? gt.mName : string.Empty;
            }
            else if (mCurGenId > 0)
            {
                GeneralsTemplate gt = mGenMdl.GetGeneralsTemplate(mCurGenId);
                // Overwrites every stat, weapon and pet field of the slot with the template
                // defaults.
                SetAttrData(CurSlotData, gt);
                SaveFmtData();
                UIToggle.GetActiveToggle(1).transform.FindChild("name").GetComponent<UILabel>().text = gt.mName;
                // Reloads the input fields so they show the new defaults.
                RefreshAttrData();
            }
        }

        /// <summary>
        /// Clears either the assist id or the main general id, depending on the mode. A slot
        /// already at 0 is left as is, with no save or refresh.
        /// </summary>
        public void OnDelSlot()
        {
            SlotData sd = CurSlotData;
            if (showAssist.value)
            {
                if (sd.assistGenId > 0)
                {
                    sd.assistGenId = 0;
                    SaveFmtData();
                    UIToggle.GetActiveToggle(1).transform.FindChild("name").GetComponent<UILabel>().text = string.Empty;
                    RefreshAttrData();
                }
            }
            else if (sd.genId > 0)
            {
                sd.genId = 0;
                SaveFmtData();
                UIToggle.GetActiveToggle(1).transform.FindChild("name").GetComponent<UILabel>().text = string.Empty;
                RefreshAttrData();
            }
        }

        /// <summary>
        /// The filtered list changes size when the mode flips, so paging restarts at 0. Both
        /// formation views are redrawn so their labels show the other kind of general.
        /// </summary>
        public void OnDisplayGeneralsModeChange()
        {
            charIdPageIndex = 0;
            UpdateHeadIconGrid(charIdPageIndex);
            InitLeftFmt();
            InitRightFmt();
        }

        /// <summary>
        /// Toggles fire on both select and deselect; only the newly selected one updates the state.
        /// The side comes from the parent object's name, and the index from the name's last digit.
        /// For example, a toggle named "slot7" gives index 7; only indices 0 to 9 can be read this
        /// way.
        /// </summary>
        public void OnSlotSelChanged()
        {
            UIToggle thisOne = UIToggle.current;
            if (thisOne.value)
            {
                this.mCurSlotIsleft = thisOne.transform.parent.name.StartsWith("left");
                this.mCurSlotIndex = thisOne.name[thisOne.name.Length - 1] - '0';
                RefreshAttrData();
            }
        }

        public void OnHeadIconSelChanged(string idStr)
        {
            UIToggle thisOne = UIToggle.current;
            if (thisOne.value)
            {
                // A failed parse sets mCurGenId to 0, which means no general is picked.
                int.TryParse(idStr, out mCurGenId);
            }
        }
        /// <summary>
        /// In assist mode this returns a new filtered list holding only the two assist types.
        /// Otherwise it returns the shared template list itself.
        /// </summary>
        List<GeneralsTemplate> GetCurrentDisplayGenerals()
        {
            List<GeneralsTemplate> tmpList = genTemplateList;
            if (showAssist.value)
            {
                tmpList = genTemplateList.FindAll(t => t.mType == GeneralsType.GT_MonsterAssist || t.mType == GeneralsType.GT_NormalAssist);
            }
            return tmpList;
        }
        public void OnCharIdPageChanged(UILabel btnLabel)
        {
            bool isNext = btnLabel.gameObject.name == "next";
            // Steps one page forward or back, clamped to the last valid page. With 50 generals the
            // last page index is CeilToInt(50 / 24f) - 1 = 2, so "next" from page 2 stays on 2 and
            // the grid is not rebuilt.
            int newValue = Mathf.Clamp(charIdPageIndex + (isNext ? 1 : -1), 0, Mathf.CeilToInt(GetCurrentDisplayGenerals().Count / (float)CHAR_ID_PAGE_SIZE) - 1);
            if (newValue != charIdPageIndex)
            {
                charIdPageIndex = newValue;
                UpdateHeadIconGrid(charIdPageIndex);
            }
        }

        /// <summary>
        /// Enemy formations are stored back to back, nine slots each, in rightFmt.slots. Appending
        /// nine empty slots creates a new formation, and the view then jumps to it.
        /// </summary>
        public void OnNewEnemyFmt() {
            for(int i = 0; i < 9; i++)
            {
                rightFmt.slots.Add(new SlotData());
            }
            SaveFmtData();
            mRightFmtIdx = rightFmt.FmtCount - 1;
            InitRightFmt();
        }

        public void OnDelEnemyFmt()
        {
            // At least one enemy formation is always kept.
            if(rightFmt.FmtCount > 1)
            {
                // Removes the nine slots of the current formation. For example, index 2 removes
                // slots 18 to 26, and the view then moves to the previous formation (or stays at
                // 0).
                rightFmt.slots.RemoveRange(mRightFmtIdx * 9, 9);
                SaveFmtData();
                mRightFmtIdx = (mRightFmtIdx - 1) >= 0 ? (mRightFmtIdx - 1) : 0;
                InitRightFmt();
            }
        }
        public void OnLastEnemyFmt()
        {
            // Stops at the first formation; nothing is redrawn when already there.
            if((mRightFmtIdx - 1) >= 0) {
                mRightFmtIdx -= 1;
                InitRightFmt();
            }
        }
        public void OnNextEnemyFmt()
        {
            // Stops at the last formation.
            if(mRightFmtIdx + 1 < rightFmt.FmtCount)
            {
                mRightFmtIdx += 1;
                InitRightFmt();
            }
        }

        /// <summary>
        /// Writes the submitted text into the matching field of the selected slot. A failed parse
        /// stores 0.
        /// </summary>
        public void OnCharAttrSubmit(UIInput input)
        {
            if(input == charHp)
            {
                int.TryParse(input.value, out CurSlotData.hp);
                // HP is kept at 1 or more. Both "0" and "abc" end up as 1, and the field is
                // rewritten to show it.
                CurSlotData.hp = Mathf.Max(1, CurSlotData.hp);
                input.value = CurSlotData.hp.ToString();
            }
            else if(input == charAtk)
            {
                int.TryParse(input.value, out CurSlotData.atk);
            }
            else if (input == charDefPhy)
            {
                int.TryParse(input.value, out CurSlotData.defPhy);
            }
            else if(input == charDefMag)
            {
                int.TryParse(input.value, out CurSlotData.defMag);
            }
            else if(input == charPower)
            {
                int.TryParse(input.value, out CurSlotData.power);
            }
            else if (input == petSklLv)
            {
                int.TryParse(input.value, out CurSlotData.petSklLv);
            }
            else
            {
                // Any input not matched above is compared with the three weapon skill-level
                // fields.
                for(int i = 0; i < mwSklLv.Length; i++)
                {
                    if (input == mwSklLv[i])
                    {
                        int.TryParse(input.value, out CurSlotData.mwSklLv[i]);
                    }
                }
            }
            SaveFmtData();
        }
        /// <summary>
        /// Stores only the numeric prefix of the chosen "id_name" entry, so picking the "none"
        /// entry stores 0.
        /// </summary>
        public void OnWeaponOrPetIdSelected(UIPopupList input)
        {
            if(input == petId)
            {
                int.TryParse(input.value.Split('_')[0], out CurSlotData.petId);
            }
            else
            {
                for(int i = 0; i < mwId.Length; i++)
                {
                    if(input == mwId[i])
                    {
                        int.TryParse(input.value.Split('_')[0], out CurSlotData.mwId[i]);
                    }
                }
            }
            SaveFmtData();
        }
        /// <summary>
        /// Looks the id up in the list currently on display, picks it, and shows the page that
        /// holds it. Anything unparsable or not present puts "not found" into the field.
        /// </summary>
        public void OnFindTemplateId()
        {
            int templateId;
            if (int.TryParse(charIdForFinder.value, out templateId))
            {
                int idx = GetCurrentDisplayGenerals().FindIndex(item => item.mTemplateId == templateId);
                if (idx < 0)
                {
                    charIdForFinder.value = "not found";
                }
                else
                {
                    mCurGenId = templateId;
                    // 24 equals CHAR_ID_PAGE_SIZE; for example, list index 30 lands on page 1.
                    charIdPageIndex = idx / 24;
                    UpdateHeadIconGrid(charIdPageIndex);
                }
            }
            else
            {
                charIdForFinder.value = "not found";
            }
        }
        /// <summary>
        /// Builds the full match request. The player formation becomes the home team's single
        /// round, each enemy formation becomes one away round in order, and reinforcements come
        /// from the level template. It then hands the request to the Loading state.
        /// </summary>
        public void OnStartBattle()
        {
            GameModuleManager modMgr = GameApp.Inst.ModuleMgr;
            IUser mdlUsr = modMgr.GetModule<IUser>();
            IEquip mdlEq = modMgr.GetModule<IEquip>();
            IMagicWeapon mdlMW = modMgr.GetModule<IMagicWeapon>();
            IPet mdlPet = modMgr.GetModule<IPet>();
            MatchStateParam param = new MatchStateParam(MatchType.MT_BattleSimulator);
            param.mSeed = 0;
            param.SceneName = sceneNamePopupList.value;
            if(string.IsNullOrEmpty(param.SceneName))
            {
                // Used when the scene popup is empty.
                param.SceneName = "huoyanshan";
            }
            // Evaluates to 86400.
            param.mTimeOut = 3600 * 24;
            param.mAutoBattle = autoBattle.value;
            param.ignoreNonGuideMatchStory = !storyAndReinforce.value;
            // int.Parse throws a FormatException when the level field is not an integer, so the
            // battle does not start.
            param.mLevelId = int.Parse(levelId.value);
            // The active toggle's name in the speed group picks the speed. Names other than "1x"
            // and "2x" leave the default from MatchStateParam.
            string rdoName = UIToggle.GetActiveToggle(playSpeed.group).name;
            if (rdoName == "1x")
            {
                param.mPlaySpeed = BattlePlaySpeed.Speed_1x;
            }
            else if (rdoName == "2x")
            {
                param.mPlaySpeed = BattlePlaySpeed.Speed_2x;
            }
            SlotData[] mSlotData;
            //Home Team
            {
                mSlotData = leftFmt.GetFmt(0);
                for (int i = 0; i < mSlotData.Length; ++i) {
                    // Slot 4 is checked for a GT_Main general; otherwise only a warning is logged
                    // and setup goes on.
                    if (i == 4)
                    {
                        GeneralsTemplate gt = mGenMdl.GetGeneralsTemplate(mSlotData[i].genId);
                        if (gt == null || gt.mType != GeneralsType.GT_Main)
                        {
                            LogWrapper.LogWarning("本方中央位置不是主角");
                        }
                    }
                    CreatePlayerInfo(
                        mSlotData[i],
                        i,
                        mGenMdl,
                        mdlEq,
                        mdlUsr,
                        mdlMW,
                        mdlPet,
                        param.mHomeTeam.mRound
                        );
                    // Assists on slots 0 to 7 become normal assists at that slot's position. An
                    // assist on slot 8 becomes the team's couple assist, fixed at couple level 1
                    // and train count 1.
                    if(i <= 7) {
                        if(mSlotData[i].assistGenId > 0)
                        {
                            Match.NormalAssistInfo assistInfo = CreateNormalAssistInfo(mGenMdl, mSlotData[i].assistGenId, i);
                            if(assistInfo != null) {
                                param.mHomeTeam.mNormalAssistInfo.Add(assistInfo);
                            }
                        }
                    }
                    else
                    {
                        if(mSlotData[i].assistGenId > 0) {
                            ICouple mdlCouple = GameApp.Inst.ModuleMgr.GetModule<ICouple>();
                            param.mHomeTeam.mCoupleAssistInfo = CreateCoupleAssistInfo(mGenMdl, mSlotData[i].assistGenId, 1, 1);
                        }
                    }
                }
            }
            //Away Team
            {
                // Every enemy formation becomes a new round, appended to mAwayTeam.mRounds in
                // formation order.
                for (int n = 0; n < rightFmt.FmtCount; ++n)
                {
                    mSlotData = rightFmt.GetFmt(n);
                    Match.MatchInputRound roundInfo = new Match.MatchInputRound();
                    for (int i = 0; i < mSlotData.Length; ++i)
                    {
                        CreatePlayerInfo(
                            mSlotData[i],
                            i,
                            mGenMdl,
                            mdlEq,
                            mdlUsr,
                            mdlMW,
                            mdlPet,
                            roundInfo
                            );
                        // Away assists are read only from the first enemy formation; assist ids in
                        // later formations are ignored.
                        if (n == 0)
                        {
                            if (i <= 7)
                            {
                                if (mSlotData[i].assistGenId > 0)
                                {
                                    Match.NormalAssistInfo assistInfo = CreateNormalAssistInfo(mGenMdl, mSlotData[i].assistGenId, i);
                                    if (assistInfo != null)
                                    {
                                        param.mAwayTeam.mNormalAssistInfo.Add(assistInfo);
                                    }
                                }
                            }
                            else
                            {
                                if (mSlotData[i].assistGenId > 0)
                                {
                                    ICouple mdlCouple = GameApp.Inst.ModuleMgr.GetModule<ICouple>();
                                    param.mAwayTeam.mCoupleAssistInfo = CreateCoupleAssistInfo(mGenMdl, mSlotData[i].assistGenId, 1, 1);
                                }
                            }
                        }
                    }
                    param.mAwayTeam.mRounds.Add(roundInfo);
                }
            }
            CreateReinforceInfo(param);
            param.mCallback = OnBattleEnd;
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
        }

        /// <summary>
        /// Builds a normal assist with couple level fixed at 1. The general must be one of the two
        /// assist types, have a positive assist skill id, and resolve both its bonus parameters and
        /// its skill info. Any failure logs an error and returns null, which callers skip.
        /// </summary>
        Match.NormalAssistInfo CreateNormalAssistInfo(IGenerals genMod,int assistGenId,int assistPos)
        {
            GeneralsTemplate assistGt = genMod.GetGeneralsTemplate(assistGenId);
            ICouple mdlCouple = GameApp.Inst.ModuleMgr.GetModule<ICouple>();
            int couple_level = 1;
            if (assistGt != null)
            {
                if (assistGt.mType == GeneralsType.GT_MonsterAssist || assistGt.mType == GeneralsType.GT_NormalAssist)
                {
                    if (assistGt.mAssistSkill > 0)
                    {
                        // The bonus lookup depends on couple level, the general's quality and
                        // whether it is a normal or a monster assist.
                        var addParam = mdlCouple.GetNoramlAssistGeneralSkillAddParam(couple_level, assistGt.mQua, assistGt.mType == GeneralsType.GT_NormalAssist ? GeneralAssistType.GAT_Normal : GeneralAssistType.GAT_Monster);
                        if(addParam != null)
                        {
                            SkillInfo skillInfo = genMod.GetSkillInfo(assistGt.mAssistSkill);
                            if (skillInfo != null)
                            {
                                var res = new Match.NormalAssistInfo(assistPos, skillInfo, addParam.mSkillAddParam, addParam.mAttackValue,
                                                                addParam.mFinalDamage, addParam.mCrit, addParam.mHitAdd, assistGt, couple_level);
                                return res;
                            }
                        }

                    }
                }
            }
            LogWrapper.LogError("无效的援护武将");
            return null;
        }
        /// <summary>
        /// Both coupleInfo and skillInfo must resolve, or the method logs and returns null, which
        /// the caller stores as the team's couple assist.
        /// </summary>
        Match.CoupleAssistInfo CreateCoupleAssistInfo(IGenerals genMod, int assistGenId, int couple_level, int train_count)
        {
            GeneralsTemplate assistGt = genMod.GetGeneralsTemplate(assistGenId);
            ICouple mdlCouple = GameApp.Inst.ModuleMgr.GetModule<ICouple>();
            CoupleTrainTemplate trainInfo = mdlCouple.GetTrainInfo(train_count);

            CoupleExpTemplate coupleInfo = mdlCouple.GetCoupleLevelInfo(couple_level);
            SkillInfo skillInfo = genMod.GetSkillInfo(assistGt.mAssistSkill);
            if(coupleInfo != null && skillInfo != null)
            {
                // No train info gives 0. GT_CoupleNormal generals use mAddAttackSkillParam, and
                // every other type uses mIdolAddAttackSkillParam.
                float attackDelta = trainInfo != null ? assistGt.mType != GeneralsType.GT_CoupleNormal ? trainInfo.mIdolAddAttackSkillParam : trainInfo.mAddAttackSkillParam : 0f;

                return new Match.CoupleAssistInfo(coupleInfo.mTriggerPort, assistGt, skillInfo, attackDelta, coupleInfo.mAddHpPercent, couple_level, train_count);
            }
            LogWrapper.LogError("CreateCoupleAssistInfo error");
            return null;
        }
        /// <summary>
        /// The match result is ignored; finishing a battle only switches back to the simulator
        /// state.
        /// </summary>
        public void OnBattleEnd(MatchReturnResult res, message.Match_Result result, object otherParam)
        {
            GameApp.Inst.StateMgr.SwitchState(GameStateType.BattleSimulator, null);
        }

        /// <summary>
        /// Rebuilds the grid for one page of the current list and updates the "page/total" label;
        /// for example, page 0 of 50 generals shows "1/3".
        /// </summary>
        void UpdateHeadIconGrid(int pageIndex) {
            List<GeneralsTemplate> tmpList = GetCurrentDisplayGenerals();
            charIdPageLabel.text = string.Format("{0}/{1}", pageIndex + 1, Mathf.CeilToInt(tmpList.Count / (float)CHAR_ID_PAGE_SIZE));
            // Detaching the prototype keeps it out of the grid's child list, so the clearing loop
            // below does not destroy it. It stays inactive and is only cloned.
            headIconProtoItem.transform.parent = null;
            headIconProtoItem.SetActive(false);

            int iStart = pageIndex * CHAR_ID_PAGE_SIZE;
            int iEnd = Mathf.Min(tmpList.Count, iStart + CHAR_ID_PAGE_SIZE);
            BetterList<Transform> childs = headIconGrid.GetChildList();
            // Destroys existing icons from the last one back, removing each from the list as it
            // goes.
            while (childs.size > 0)
            {
                Destroy(childs[childs.size - 1].gameObject);
                childs.RemoveAt(childs.size - 1);
            }
            childs.Release();

            for (int i = iStart; i < iEnd; ++i)
            {
                GeneralsTemplate gt = tmpList[i];
                GameObject clone = Instantiate(headIconProtoItem.gameObject) as GameObject;
                UIToggle cloneToggle = clone.GetComponent<UIToggle>();
                cloneToggle.transform.FindChild("name").GetComponent<UILabel>().text = gt.mName;
                cloneToggle.transform.FindChild("id").GetComponent<UILabel>().text = gt.mTemplateId.ToString();
                cloneToggle.transform.parent = headIconGrid.transform;
                cloneToggle.gameObject.SetActive(true);
                // With nothing picked, only absolute index 0 is preselected, so that happens on
                // page 0 only. Otherwise the icon whose id equals mCurGenId is selected, if it is
                // on this page.
                if(mCurGenId == 0) {
                    if(i == 0) {
                        cloneToggle.value = true;
                    }
                }
                else if(gt.mTemplateId == mCurGenId)
                {
                    cloneToggle.value = true;
                }
            }
            // Lets the grid lay out the new icons.
            headIconGrid.repositionNow = true;
        }
        /// <summary>
        /// Sorts a slot into a round. A GT_Main general becomes the round's main player, where a
        /// second one replaces the first and logs an error. Every other general is appended to the
        /// normal players. A slot whose template is not found adds nothing.
        /// </summary>
        void CreatePlayerInfo(SlotData sd, int idx, IGenerals mdGen, IEquip mdEq,
            IUser mdUsr, IMagicWeapon mdMW, IPet mdPet, Match.MatchInputRound round)
        {
            GeneralsTemplate tmpl = mdGen.GetGeneralsTemplate(sd.genId);
            if (tmpl != null)
            {

                if (tmpl.mType == GeneralsType.GT_Main)
                {
                    Match.MainPlayerInfo player = CreateMainPlayerInfo(sd, idx, mGenMdl, mdEq, mdUsr, mdMW, mdPet);
                    if (player != null)
                    {
                        if (round.mMainPlayer != null)
                        {
                            Debug.LogError("配置了重复的主角，覆盖上一个主角配置");
                        }
                        round.mMainPlayer = player;
                    }
                }
                else
                {
                    Match.PlayerInfo player = CreatePlayerInfo(sd, idx, mGenMdl, mdEq, mdUsr, mdMW, mdPet);
                    if (player != null)
                    {
                        round.mNormalPlayer.Add(player);
                    }
                }
            }
        }

        /// <summary>
        /// Makes a level-1 card with no awakening or added attributes and a grid index that counts
        /// from 1 (slot 0 is grid 1). It then replaces the generated base stats with the slot's
        /// values and always sets the back position. It returns null for genId 0 or less.
        /// </summary>
        Match.PlayerInfo CreatePlayerInfo(SlotData sd, int idx, IGenerals mdGen, IEquip mdEq, IUser mdUsr,
            IMagicWeapon mdMW, IPet mdPet)
        {
            Match.PlayerInfo player = null;
            if (sd.genId > 0)
            {
                GeneralsTemplate tmpl = mdGen.GetGeneralsTemplate(sd.genId);
                
                GeneralsCard genCard = new GeneralsCard(
                    tmpl,
                    0,
                    mdGen.GetAppearanceData(tmpl.mAvatar),
                    mdGen,
                    mdEq,
                    mdUsr,
                    1, // level
                    0, // awakenStep
                    0, // addAttr % [0, 20]
                    mdPet,
                    null
                    )
                {
                    mGridIndex = idx + 1
                };
                player = genCard.GenerateMatchInfo();
                player.mBaseAttr.mMaxHP = (long)sd.hp;
                player.mBaseAttr.mInitHp = sd.hp;
                player.mBaseAttr.mAttackValue = sd.atk;
                player.mBaseAttr.mPosType = GeneralPositionType.GPT_Back;
                player.mBaseAttr.mPhysicalDefenceValue = sd.defPhy;
                player.mBaseAttr.mMagicDefenceValue = sd.defMag;
            }

            return player;
        }
        /// <summary>
        /// Builds the main character's match data. The final mBaseInfo is the PlayerInfo built from
        /// the same slot by CreatePlayerInfo, which carries the slot's HP, attack and defences.
        /// Power, weapons and pet are then added from the slot.
        /// </summary>
        Match.MainPlayerInfo CreateMainPlayerInfo(SlotData sd, int idx, IGenerals mdGen, IEquip mdEq, IUser mdUsr,
            IMagicWeapon mdMW, IPet mdPet)
        {
            Match.MainPlayerInfo res = null;
            if (sd.genId > 0)
            {
                GeneralsTemplate tmpl = mdGen.GetGeneralsTemplate(sd.genId);
                GeneralsCard genCard = new GeneralsCard(
                    tmpl,
                    0,
                    mdGen.GetAppearanceData(tmpl.mAvatar),
                    mdGen,
                    mdEq,
                    mdUsr,
                    1, // level
                    0, // awakenStep
                    0, // addAttr % [0, 20]
                    mdPet,
                    null)
                {
                    mGridIndex = idx + 1
                };
                res = genCard.GenerateMainMatchInfo();
                res.mBaseInfo.mBaseAttr.mMaxHP = (long)sd.hp;
                res.mBaseInfo.mBaseAttr.mInitHp = sd.hp;
                res.mBaseInfo.mBaseAttr.mAttackValue = sd.atk;
                res.mBaseInfo.mBaseAttr.mPosType = GeneralPositionType.GPT_Back;
                res.mBaseInfo.mBaseAttr.mPhysicalDefenceValue = sd.defPhy;
                res.mBaseInfo.mBaseAttr.mMagicDefenceValue = sd.defMag;
                res.mBaseInfo = CreatePlayerInfo(sd, idx, mdGen, mdEq, mdUsr, mdMW, mdPet);
                res.mMagicBase = sd.power;
                // Only weapon slots with a positive id are added, each with its own skill level
                // from mwSklLv.
                res.mMagicSkill.Clear();
                for (int i = 0; i < sd.mwId.Length; i++)
                {
                    if (sd.mwId[i] > 0)
                    {
                        MagicWeapon mw = mdMW.CreateMagicWeaponDontAdd(i, sd.mwId[i], sd.mwSklLv[i]);
                        Match.MagicWeaponInfo mwInfo = new Match.MagicWeaponInfo(mw.mHead, mw.mTemplate.mAvatar,
                            mw.mTemplate.mTemplateId, mw.mQua);
                        mwInfo.mSkill = new MatchSkill(mw.mSkill, sd.mwSklLv[i], mwInfo, 0f);
                        res.mMagicSkill.Add(mwInfo);
                    }
                }
                //////////////////////////////////////////////////////////////////////////
                //pet
                //////////////////////////////////////////////////////////////////////////
                if (sd.petId > 0)
                {
                    PetTemplate petTmpl = mdPet.GetPetTemplate(sd.petId);
                    res.mPetInfo = new Match.PetInfo()
                    {
                        mAvatarName = petTmpl.mAvatar,
                        mTemplateId = petTmpl.mTemplateId,
                        mSkill = new Match.PetManualSkill(petTmpl.mHead,
                            new MatchSkill(mdGen.GetSkillInfo(petTmpl.mManualSkillId), sd.petSklLv, null, 0f), petTmpl.mQua),
                        mPassiveSkill = new MatchSkill(mdGen.GetSkillInfo(petTmpl.mPassiveSkillId), sd.petSklLv, null, 0f)
                    };
                }

            }

            return res;
        }

        /// <summary>
        /// Copies the reinforcements of the chosen level into both teams, with one list per round
        /// of the level template. Each entry pairs a generated player with its HP ratio. If no
        /// level template is found, both teams are left unchanged.
        /// </summary>
        void CreateReinforceInfo(MatchStateParam param)
        {
            //1. find
            IPve mdlPve = GameApp.Inst.ModuleMgr.GetModule<IPve>();
            PveLevelTemplate pveLevelTemplate = mdlPve.GetPveLevelTemplate(param.mLevelId);
            Match.MatchInputHomeTeam homeTeam = param.mHomeTeam;
            Match.MatchInputAwayTeam awayTeam = param.mAwayTeam;
            if (pveLevelTemplate != null)
            {
                homeTeam.mReinforcePlayerList = new List<KeyValuePair<Match.PlayerInfo, float>>[pveLevelTemplate.mRoundPlayers.Count];
                awayTeam.mReinforcePlayerList = new List<KeyValuePair<Match.PlayerInfo, float>>[pveLevelTemplate.mRoundPlayers.Count];
                
                int counter = 0;
                foreach (PveLevelRoundPlayersTemplate tmpl in pveLevelTemplate.mRoundPlayers)
                {
                    List<KeyValuePair<Match.PlayerInfo, float>> homeReList = homeTeam.mReinforcePlayerList[counter] = new List<KeyValuePair<Match.PlayerInfo,float>>();
                    //1. home team
                    foreach (PveLevelRoundReinforcement re in tmpl.leftReinfocements)
                    {
                        PvePlayerTemplate pveTmpl = mdlPve.GetPvePlayerTemplate(re.pvePlayerId);
                        homeReList.Add(new KeyValuePair<Match.PlayerInfo, float>(mdlPve.GeneratePlayerInfoByGeneralsTemplate(pveTmpl), re.hpRatio));
                    }
                    //2. away team
                    List<KeyValuePair<Match.PlayerInfo, float>> awayReList = awayTeam.mReinforcePlayerList[counter++] = new List<KeyValuePair<Match.PlayerInfo, float>>();
                    foreach (PveLevelRoundReinforcement re in tmpl.rightReinfocements)
                    {
                        PvePlayerTemplate pveTmpl = mdlPve.GetPvePlayerTemplate(re.pvePlayerId);
                        awayReList.Add(new KeyValuePair<Match.PlayerInfo, float>(mdlPve.GeneratePlayerInfoByGeneralsTemplate(pveTmpl), re.hpRatio));
                    }
                }
            }
        }
        /// <summary>
        /// Resets a slot to the template defaults. All three weapon slots get the template's single
        /// mMagicWeapon id, skill levels become 1, and the pet is set to -1.
        /// </summary>
        void SetAttrData(SlotData sd, GeneralsTemplate gt)
        {
            sd.genId = gt.mTemplateId;
            sd.hp = gt.mHpValue;
            sd.atk = gt.mAttackValue;
            sd.defPhy = gt.mPhyDefValue;
            sd.defMag = gt.mMagicDefValue;
            sd.power = (int)gt.mRoundAddHp;
            for (int i = 0; i < sd.mwId.Length; ++i)
            {
                sd.mwId[i] = gt.mMagicWeapon;
            }
            for (int i = 0; i < sd.mwSklLv.Length; ++i)
            {
                sd.mwSklLv[i] = 1;
            }
            sd.petId = -1;
            sd.petSklLv = 1;
        }
        /// <summary>
        /// Shows the selected slot's values in the inputs. The attribute panel is visible only when
        /// the slot holds a known general, and the weapon panel only when that general is GT_Main.
        /// </summary>
        void RefreshAttrData()
        {
            SlotData sd = CurSlotData;
            GeneralsTemplate gt = mGenMdl.GetGeneralsTemplate(sd.genId);
            int valIdx = -1;
            charAttriContainer.gameObject.SetActive(gt != null);
            magicWeaponContainer.gameObject.SetActive(gt != null && gt.mType == GeneralsType.GT_Main);
            if (gt != null)
            {
                charHp.value = sd.hp.ToString();
                charAtk.value = sd.atk.ToString();
                charDefPhy.value = sd.defPhy.ToString();
                charDefMag.value = sd.defMag.ToString();
                charPower.value = sd.power.ToString();
                for (int i = 0; i < sd.mwId.Length; ++i)
                {
                    // Finds the popup entry whose id prefix matches. An unmatched id, such as the
                    // pet's -1 after SetAttrData, falls back to entry 0, the "none" entry.
                    valIdx = mwId[i].items.FindIndex(item => item.StartsWith(string.Format("{0}_", sd.mwId[i])));
                    mwId[i].value = mwId[i].items[valIdx >= 0 ? valIdx : 0];
                    mwSklLv[i].value = sd.mwSklLv[i].ToString();
                }
                valIdx = petId.items.FindIndex(item => item.StartsWith(string.Format("{0}_", sd.petId)));
                petId.value = petId.items[valIdx >= 0 ? valIdx : 0];
                petSklLv.value = sd.petSklLv.ToString();
            }
        }

        /// <summary>
        /// Same labelling as InitLeftFmt, but for the current enemy formation; it also updates the
        /// "current/total" label, for example "2/3".
        /// </summary>
        void InitRightFmt()
        {
            SlotData[] data = rightFmt.GetFmt(mRightFmtIdx);
            for (int i = 0; i < data.Length; ++i)
            {
                if (showAssist.value)
                {
                    if (data[i].assistGenId > 0)
                    {
                        GeneralsTemplate gt = mGenMdl.GetGeneralsTemplate(data[i].assistGenId);
                        rightSlots[i].transform.FindChild("name").GetComponent<UILabel>().text = gt.mName;
                    }
                    else
                    {
                        rightSlots[i].transform.FindChild("name").GetComponent<UILabel>().text = string.Empty;
                    }
                }
                else if (data[i].genId > 0)
                {
                    GeneralsTemplate gt = mGenMdl.GetGeneralsTemplate(data[i].genId);
                    rightSlots[i].transform.FindChild("name").GetComponent<UILabel>().text = gt.mName;
                }
                else
                {
                    rightSlots[i].transform.FindChild("name").GetComponent<UILabel>().text = string.Empty;
                }
            }
            rightFmtIndex.text = string.Format("{0}/{1}", mRightFmtIdx + 1, rightFmt.FmtCount);
        }

        void SaveFmtData(){
        }
    }
}
