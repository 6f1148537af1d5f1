/*
 * Drives the general bag window, which shows either the player's generals or their chips. Each of
 * the two SetData overloads switches the visible container, labels, empty tip and drag target,
 * then selects an item. The selection handlers update the model view, the item highlights and the
 * State value. Setting state runs SetState, which passes the state name to windowState and
 * refreshes the info and chip count labels, so curSelectPropItemVO must be set before a chip state
 * is assigned. Outside code receives selections and resolves chip cards through the public
 * delegate fields, and tracks new-item dots through the dot flag methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Logic;
using UnityEngine;

namespace Logic
{
    public class BagWindow : UIBasePane
    {
        /// <summary>
        /// card shows a general. The two chip states depend on whether the selected chip's count
        /// reaches its compose count. none means nothing is selected.
        /// </summary>
        public enum State
        {
            card, //武将
            cardChipCompose, //碎片合成
            cardChipFallInfo, //碎片获得途径
            none
        }
        State mState = State.card;
        /// <summary>
        /// Every assignment runs SetState, even when the value is unchanged, so the labels are
        /// refreshed each time.
        /// </summary>
        public State state
        {
            get
            {
                return mState;
            }
            set
            {
                mState = value;
                SetState();
            }
        }

        public UISelectOneComp menuComp;
        /// <summary>
        /// 武将信息
        /// </summary>
        public GeneralCardModelLoaderItem modelItem;
        public GeneralBagContainer heroBagContainer;
        public SoulBagContainer soulBagContainer;
        public GeneralBagTopContainer topContainer;

        /// <summary>
        /// 出售按钮
        /// </summary>
        public UIButton saleBt;
        public UILabel topLeftLabel;
        public UILabel numLabel;

        public GameObject bagNumObj;

        /// <summary>
        /// label
        /// </summary>
        public UILabel emptyTopLabel;
        public UILabel emptyBottomLabel;
        /// <summary>
        /// 空的提示
        /// </summary>
        public GameObject emptyTipGo;

        /// <summary>
        /// 寄售
        /// </summary>
        public UIButton mAddBtn;
        /// <summary>
        /// 拽item
        /// </summary>
        public UIDragScrollView dragScrollView;
        /// <summary>
        /// 信息按钮
        /// </summary>
        public UIButton infoButton;
        /// <summary>
        ///  碎片下落合成按钮
        /// </summary>
        public UIButton fallOrComposeButton;
        public UILabel infoLabel;
        public UILabel chipNumLabel;

        /// <summary>
        /// 武将前排new标志
        /// </summary>
        public GameObject generalFrontNewSpr;
        /// <summary>
        /// 武将背排new标志
        /// </summary>
        public GameObject generalBackNewSpr;
        /// <summary>
        /// 武将碎片new标志
        /// </summary>
        public GameObject generalChipNewSpr;
        /// <summary>
        /// 武将上排dot看过与否
        /// </summary>
        private bool frontDotNewSprFlag = false;
        /// <summary>
        /// 武将下排dot看过与否
        /// </summary>
        private bool backDotNewSprFlag = false;

        /// <summary>
        /// 窗口状态
        /// </summary>
        public BagWindowState windowState;

        /// <summary>
        /// Number shown before the slash in numLabel. The general view takes it from its caller,
        /// the chip view uses the chip list length, and SetBagCapacity reuses whichever value was
        /// stored last.
        /// </summary>
        private int totalCount;

        #region 回调
        public delegate void OnSelectGeneralCardHandler(GeneralsCard c);
        public delegate void OnGeneralCardChipHandler(PropItemVO vo);
        public delegate GeneralsCardVO OnGetGeneralChipByVoHandler(PropItemVO vo);

        /// <summary>
        /// 选中武将
        /// </summary>
        public OnSelectGeneralCardHandler onSelectGeneralsCardHandler;
        /// <summary>
        /// 选中碎片
        /// </summary>
        public OnGeneralCardChipHandler onSelectGeneralCardChipHandler;
        /// <summary>
        /// 打开碎片信息
        /// </summary>
        public OnGeneralCardChipHandler onOpenChipInfoHandler;
        /// <summary>
        /// 获取碎片的具体卡牌信息
        /// </summary>
        public OnGetGeneralChipByVoHandler onGetGeneralChipByVoHandler;
        #endregion

        /// <summary>
        /// 当前选中碎片
        /// </summary>
        PropItemVO curSelectPropItemVO = null;
        /// <summary>
        /// 武将
        /// </summary>
        /// <param name="unInBattleData"> 没上阵的武将</param>
        /// <param name="inBattleData">战场武将</param>
        /// <param name="totalCount">武将总数</param>
        /// <param name="maxGeneBagCount">服务器武将仓库上限</param>
        public void SetData(ArrayList unInBattleData, List<GeneralsCard> inBattleData, int totalCount, int maxGeneBagCount, GeneralsCard selectCard, float generalScrollValue)
        {
            // Points the shared drag area at the general list's scroll view, so dragging it
            // scrolls the generals.
            dragScrollView.scrollView = heroBagContainer.scrollView;
            this.totalCount = totalCount;
            NGUITools.SetActive(soulBagContainer.gameObject, false);
            NGUITools.SetActive(heroBagContainer.gameObject, true);
            NGUITools.SetActive(bagNumObj, true);

            topLeftLabel.text = LanguageMgr.languageData.generalBag_heroNumTitleLabel;

            emptyTopLabel.text = LanguageMgr.languageData.generalBag_noGeneral;
            emptyBottomLabel.text = LanguageMgr.languageData.generalBag_getGeneralTip;

            // The empty tip appears only when there are no generals, either in battle or out of
            // it.
            NGUITools.SetActive(emptyTipGo.gameObject, unInBattleData.Count + inBattleData.Count == 0);
            // For example, 37 generals with a limit of 200 shows 37/200.
            numLabel.text = totalCount + "/" + maxGeneBagCount;

            // The top container lays out the in-battle generals and returns an offset, which the
            // bag list uses as its top offset. Both lists send their clicks to
            // OnSelectGeneralCard.
            int offTop = this.topContainer.SetData(inBattleData, unInBattleData.Count, OnSelectGeneralCard);

            heroBagContainer.offTop = offTop;
            heroBagContainer.onClickBagItemHandler = OnSelectGeneralCard;
            heroBagContainer.SetGameItemData(unInBattleData);

            LogWrapper.LogInfo("generalScrollValue" + generalScrollValue);
            // state is set to card before the selection runs, because OnSelectGeneralCard changes
            // the state only when the card is null, in which case it becomes none.
            this.state = State.card;
            OnSelectGeneralCard(selectCard);
            // Applies the caller's stored vertical scroll amount after the list data has been set.
            heroBagContainer.SetDragAmount(0, generalScrollValue, false);
        }

        /// <summary>
        /// Takes an object because it is the click handler of both general containers. Anything
        /// that is not a GeneralsCard is treated as no selection.
        /// </summary>
        void OnSelectGeneralCard(object o)
        {
            GeneralsCard card = o as GeneralsCard;
            if (card != null)
            {
                this.modelItem.SetData(card);
                heroBagContainer.SetItemsSelect(card);
                topContainer.SetItemsSelect(card);
                // Outside code is notified only for a real card; a null selection notifies nobody.
                if (onSelectGeneralsCardHandler != null)
                {
                    onSelectGeneralsCardHandler(card);
                }
            }
            else
            {
                this.state = State.none;
                this.modelItem.SetData(null, false);
            }

            // The info button is visible only while a general is selected.
            NGUITools.SetActive(infoButton.gameObject, null != card);
        }

        /// <summary>
        /// 刷新new当前行的dot
        /// </summary>
        public void FreshNewCardDotState(int index, bool hasNewFrontGeneral, bool hasNewBackGeneral, bool hasNewGeneralChip)
        {
            // The front and back dots each show only if that row has a new general and has not
            // been viewed yet. The chip dot has no viewed flag and follows hasNewGeneralChip
            // alone.
            NGUITools.SetActive(generalFrontNewSpr, hasNewFrontGeneral && !frontDotNewSprFlag);
            NGUITools.SetActive(generalBackNewSpr, hasNewBackGeneral && !backDotNewSprFlag);
            NGUITools.SetActive(generalChipNewSpr, hasNewGeneralChip);
            // The viewed flag is set after the dots are drawn, so the row opened now still shows
            // its dot on this call and hides it on the next. For example, index 1 with a new front
            // general shows the front dot and marks it viewed. Any index other than 1 or 2 changes
            // no flag.
            switch (index)
            {
                case 1:
                    frontDotNewSprFlag = true;
                    break;
                case 2:
                    backDotNewSprFlag = true;
                    break;
            }
        }

        /// <summary>
        /// 开启的dot记录查看过
        /// </summary>
        public void OpenNewDotFlag(bool fBool, bool bBool)
        {
            // This only ever clears a flag. Passing false resets that row to unviewed; passing
            // true leaves its flag unchanged.
            if (!fBool)
            {
                frontDotNewSprFlag = fBool;
            }
            if (!bBool)
            {
                backDotNewSprFlag = bBool;
            }
        }

        public bool GetOpenDotFlag()
        { 
            // True when any of the three new dots is currently shown.
            return NGUITools.GetActive(generalFrontNewSpr) || NGUITools.GetActive(generalBackNewSpr) || NGUITools.GetActive(generalChipNewSpr);
        }

        /// <summary>
        /// 滚动回到顶部
        /// </summary>
        public void ScrollBarToTop()
        {
            // Animates the general list's vertical scroll bar value toward 0, writing each step
            // back to the bar.
            UITweenValue.Begin(gameObject, 0.5f, heroBagContainer.scrollView.verticalScrollBar.value, 0, delegate(float value) 
            {
                heroBagContainer.scrollView.verticalScrollBar.value = value;
            });
        }

        public Vector3 GetGeneralScrollValue()
        {
            return heroBagContainer.GetScrollValue();
        }

        public void SetData(ArrayList data, PropItemVO selectCardChip)
        {
            // In the chip view the shared drag area scrolls the chip list. The capacity widget is
            // hidden because chips show only a count.
            dragScrollView.scrollView = soulBagContainer.scrollView;
            totalCount = data.Count;
            NGUITools.SetActive(soulBagContainer.gameObject, true);
            NGUITools.SetActive(heroBagContainer.gameObject, false);
            NGUITools.SetActive(bagNumObj, false);

            topLeftLabel.text = LanguageMgr.languageData.generalBag_soulDes;

            emptyTopLabel.text = LanguageMgr.languageData.generalBag_noGeneralSoul;
            emptyBottomLabel.text = LanguageMgr.languageData.generalBag_getGeneralSoulTip;

            NGUITools.SetActive(emptyTipGo.gameObject, data.Count == 0);
            // Shows the plain chip count, for example 12, with no limit.
            numLabel.text = totalCount.ToString();
            // The click handler is wired and the initial selection runs before the chip items are
            // filled in.
            soulBagContainer.onClickItemHandler = OnSelectGeneralCardChip;
            OnSelectGeneralCardChip(selectCardChip);
            curSelectPropItemVO = selectCardChip;
            soulBagContainer.SetGameItemData(data);
        }
        void OnSelectGeneralCardChip(object o)
        {
            // The selection is stored before any state is assigned, because SetState reads its
            // counts for the chip states.
            PropItemVO vo = o as PropItemVO;
            curSelectPropItemVO = vo;
            GeneralsCardVO cardVo = null;
            if (vo != null)
            {
                // A chip below its compose count shows where to get more. For example, 3 of 10
                // gives cardChipFallInfo, while 10 or 12 of 10 gives cardChipCompose.
                if (vo.mCount < vo.mComposeCount)
                {
                    this.state = State.cardChipFallInfo;
                }
                else
                {
                    this.state = State.cardChipCompose;
                }
                // The outside handler resolves the card this chip belongs to. A null result leaves
                // the model view empty and skips the click hook, highlight and notification below.
                cardVo = onGetGeneralChipByVoHandler(vo);
            }
            else
            {
                this.state = State.none;
            }
            if (cardVo != null && state != State.card)
            {
                NGUITools.AddWidgetCollider(modelItem.gameObject);
                // The click listener is replaced on each selection. It captures this chip and
                // checks the state at click time, so clicks do nothing once the window is in the
                // card or none state.
                UIEventListener.Get(modelItem.gameObject).onClick = delegate(GameObject go) 
                {
                    if(onOpenChipInfoHandler != null)
                    {
                        if (state != State.card && state != BagWindow.State.none)
                        {
                            onOpenChipInfoHandler(vo);
                        }
                    }
                };
                soulBagContainer.SetItemsSelect(vo);
                if (onSelectGeneralCardChipHandler != null)
                {
                    onSelectGeneralCardChipHandler(vo);
                }
            }
            // The model view is always updated, and gets null when no chip or card was found.
            modelItem.SetData(cardVo, isChip: true);
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        void SetState()
        {
            // The enum name, for example cardChipCompose, is handed to windowState as its style
            // state. BagWindowState declares BagWindow.State as its state type.
            windowState.styleState = mState.ToString();
            switch (mState)
            {
                case State.card:
                    {
                        infoLabel.text = LanguageMgr.languageData.com_info;
                        break;
                    }
                case State.cardChipCompose:
                    {
                        infoLabel.text = LanguageMgr.languageData.com_soulCompose;
                        chipNumLabel.text = curSelectPropItemVO.mCount + "/" + curSelectPropItemVO.mComposeCount;
                        break;
                    }
                case State.cardChipFallInfo:
                    {
                        infoLabel.text = LanguageMgr.languageData.com_lookFall; 
                        // The NGUI color markup shows the current amount in red while it is below
                        // the compose count, for example a red 3 in 3/10.
                        chipNumLabel.text = "[ff2400]" + curSelectPropItemVO.mCount + "[-]/" + curSelectPropItemVO.mComposeCount;
                        break;
                    }
                // none leaves both labels as they were.
                default:
                    break;
            }
        }

        /// <summary>
        /// 设置出售的按钮可不可用
        /// </summary>
        /// <param name="active"></param>
        public void SetSaleButton(bool active)
        {
            NGUITools.SetActive(saleBt.gameObject, active);
        }

        public void SetBagCapacity(int packageCapacity)
        {
            // Uses the totalCount from the last SetData call, so a call made before either SetData
            // shows 0 before the slash; for example, 37 stored with a capacity of 250 shows
            // 37/250.
            numLabel.text = totalCount + "/" + packageCapacity;
        }
    }
}
