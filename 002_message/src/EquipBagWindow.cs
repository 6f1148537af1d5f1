/*
 * Drives the equipment bag pane of the character screen: the right side shows either an equipment
 * card list or an equipment chip container, and the left side shows equipment or treasure details.
 * The two SetData overloads pick the right-hand view and store the item count that SetBagCapacity
 * reuses. Chip clicks flow through OnSelectGeneralCardChip, which records the chip, notifies
 * onSetSelectChipItem, picks a State and fills the left panel. Every state assignment runs
 * SetState to restyle the window.
 */
using System.Collections;
using UnityEngine;
using Logic;

/// <summary>
/// 角色界面 装备包裹界面
/// </summary>
public class EquipBagWindow : UIBasePane
{
    public delegate void OnSetSelectChipItem(PropItemVO vo);

    public enum State
    {
        card,
        cardChipCompose,
        cardChipFallInfo,
        none
    }

    private State mState = State.card;

    /// <summary>
    /// The setter always runs SetState, so assigning a chip state needs curSelectPropItemVO set
    /// first.
    /// </summary>
    public State state { get { return mState; } set { mState = value; SetState(); } }

    public GeneralEquipListPanel mgeneralEquipListPanel;
    public BagWindowState windowState;
    public UISelectOneComp menuComp;
    public GeneralEquipChipContainer equipChipContainer;
    public UIButton saleBt;

    public UILabel numNameLabel;
    public UILabel numLabel;
    public GameObject emptyTipGo;
    public UIButton mAddBtn;
    public UIDragScrollView inerSpriteDragScorll;
    public GameObject leftTreasure;
    public GameObject haveNoTreasure;
    public UIPrefabPool treasureInfoPool;
    private TreasureInfoItem treasureInfo;
    public GameObject leftEquip;
    public GameObject haveNoEquip;
    public UIPrefabPool equipInfoPool;
    private EquipCardInfoItem equipInfo;
    private int curItenCount;

    /// <summary>
    /// Shows the card list instead of the chip container and points the inner drag area at the
    /// list's scroll view. It then resets to State.card.
    /// </summary>
    public void SetData(ArrayList dataSource,string name,int index,int inBattleCount,GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItem,int totalCount,int maxGeneBagCount,BaseEquipType equipType)
    {
        numNameLabel.text = name + LanguageMgr.languageData.propItemBag_itemNum;
        curItenCount = totalCount;
        numLabel.text = totalCount +"/"+maxGeneBagCount;
        NGUITools.SetActive(emptyTipGo, false);
        NGUITools.SetActive(equipChipContainer.gameObject,false);
        NGUITools.SetActive(mgeneralEquipListPanel.gameObject,true);
        mgeneralEquipListPanel.SetData(dataSource,inBattleCount,onClickEquipItem,totalCount,true, equipType);
        inerSpriteDragScorll.scrollView = mgeneralEquipListPanel.generalEquipContainer.GetComponent<UIScrollView>();
        state = State.card;
    }

    public UIButton chipsButton;
    public UILabel infoLabel;
    public UILabel chipNumLabel;
    private PropItemVO curSelectPropItemVO;

    public GameObject equipNewSpr;
    public GameObject equipChipNewSpr;
    public GameObject treasureNewSpr;

    public OnSetSelectChipItem onSetSelectChipItem;

    /// <summary>
    /// Shows the chip container. The empty tip appears only for an empty list, and 3 chips with
    /// capacity 50 read 3/50. The given chip is selected before the container gets its data.
    /// </summary>
    public void SetData(ArrayList chipsData, PropItemVO selectCardChip, int maxGeneBagCount)
    {
        numNameLabel.text = LanguageMgr.languageData.equip_chipNumStr;
        curItenCount = chipsData.Count;
        NGUITools.SetActive(emptyTipGo, chipsData.Count == 0);
        NGUITools.SetActive(mgeneralEquipListPanel.gameObject, false);
        NGUITools.SetActive(equipChipContainer.gameObject, true);
        numLabel.text = chipsData.Count + "/" + maxGeneBagCount;
        equipChipContainer.onClickItemHandler = OnSelectGeneralCardChip;
        OnSelectGeneralCardChip(selectCardChip);
        equipChipContainer.SetGameItemData(chipsData);
        inerSpriteDragScorll.scrollView = equipChipContainer.GetComponent<UIScrollView>();
    }
    /// <summary>
    /// onSetSelectChipItem is invoked directly, so it must be assigned before chip data is shown. A
    /// held count below the compose count picks cardChipFallInfo, otherwise cardChipCompose: 3 of
    /// 10 chips show drop info, and 10 of 10 show compose. A null selection moves to State.none.
    /// </summary>
    private void OnSelectGeneralCardChip(object o)
    {
        PropItemVO vo = o as PropItemVO;
        onSetSelectChipItem(vo);
        // Stored before the state changes below because SetState reads it.
        curSelectPropItemVO = vo;
        EquipCardVO equipCardVo = null;
        if (vo != null)
        {
            if (vo.mCount < vo.mComposeCount)
            {
                state = State.cardChipFallInfo;
            }
            else{
                state = State.cardChipCompose;
            }
            equipCardVo = EquipCardUtil.CreateEquipCard(vo);
        }else{
            state = State.none;
        }
        // A non-null vo always leaves a chip state here, so highlighting depends only on whether a
        // card was built.
        if (equipCardVo != null && state != State.card)
        {
            equipChipContainer.SetItemsSelect(vo);
        }
        // A null card switches to State.none and shows the empty placeholder.
        SetLeftEquipData(equipCardVo, null, true);
    }
    private void SetState()
    {
        // The enum name is the style key. State.none changes only the style and leaves the labels
        // as they were.
        windowState.styleState = mState.ToString();
        switch (mState)
        {
            case State.card:
                infoLabel.text = LanguageMgr.languageData.com_info;
                break;
            case State.cardChipCompose:
                infoLabel.text = LanguageMgr.languageData.com_soulCompose;
                chipNumLabel.text = curSelectPropItemVO.mCount + "/" + curSelectPropItemVO.mComposeCount;
                break;
            case State.cardChipFallInfo:
                infoLabel.text = LanguageMgr.languageData.com_lookFall;
                // 3 of 10 chips renders as [ff2400]3[-]/10, with the held count colored by NGUI
                // markup.
                chipNumLabel.text = "[ff2400]" + curSelectPropItemVO.mCount + "[-]" + "/" + curSelectPropItemVO.mComposeCount;
                break;
        }
    }
    public void FreshNewCardDotState(bool hasNewEquip, bool haveNewChip, bool haveNewTreasure)
    {
        NGUITools.SetActive(equipNewSpr, hasNewEquip);
        NGUITools.SetActive(equipChipNewSpr, haveNewChip);
        NGUITools.SetActive(treasureNewSpr, haveNewTreasure);
    }
    public bool GetOpenDotFlag()
    {
        return NGUITools.GetActive(equipNewSpr) || NGUITools.GetActive(equipChipNewSpr) || NGUITools.GetActive(treasureNewSpr);
    }
    /// <summary>
    /// Reuses the count from the latest SetData, so 12 items with a new capacity of 60 read 12/60.
    /// </summary>
    public void SetBagCapacity(int packageCapacity)
    {
        numLabel.text = curItenCount + "/" + packageCapacity;
    }
    /// <summary>
    /// 0 shows the equipment side with its placeholder. 1 shows the treasure side with its
    /// placeholder and the info hidden. 2 shows the equipment side and leaves the placeholders
    /// alone. Other values change nothing.
    /// </summary>
    public void SetLeftActive(int index)
    {
        switch (index)
        {
            case 0:
                NGUITools.SetActive(leftEquip, true);
                NGUITools.SetActive(leftTreasure, false);
                NGUITools.SetActive(haveNoEquip, true);
                break;
            case 1:
                NGUITools.SetActive(leftEquip, false);
                NGUITools.SetActive(leftTreasure, true);
                NGUITools.SetActive(haveNoTreasure, true);
                NGUITools.SetActive(treasureInfoPool.gameObject, false);
                break;
            case 2:
                NGUITools.SetActive(leftEquip, true);
                NGUITools.SetActive(leftTreasure, false);
                break;
        }
    }
    /// <summary>
    /// Only treasure-type equipment fills the spawned detail. Each handler is assigned only while
    /// that slot on the pooled item is empty, so the first one set stays on later calls.
    /// </summary>
    public void SetLeftTreasureData(BaseEquip baseEquip,TreasureInfoItem.OnGetRefineShowAttrHandler onGetRefineShowAttrHandler,TreasureInfoItem.OnClickRefineAndReforceBtnHandler onClickRefineAndReforceBtnHandler,TreasureInfoItem.OnClickBtnHandler onCheckFetterHandler,TreasureInfoItem.GetFetterInfoHandler onGetFetterInfoHandler)
    {
        NGUITools.SetActive(haveNoTreasure,false);
        NGUITools.SetActive(treasureInfoPool.gameObject, true);
        treasureInfo = treasureInfoPool.SetSpawnCount<TreasureInfoItem>();
        BaseEquipType type = baseEquip.GetEquipType();
        if (type == BaseEquipType.BET_Treasure)
        {
            if (treasureInfo.onGetRefineShowAttrHandler == null)
            {
                treasureInfo.onGetRefineShowAttrHandler = onGetRefineShowAttrHandler;
            }
            if (treasureInfo.onClickRefineAndReforceBtnHandler == null)
            {
                treasureInfo.onClickRefineAndReforceBtnHandler = onClickRefineAndReforceBtnHandler;
            }
            if (treasureInfo.onCheckFetterHandler == null)
            {
                treasureInfo.onCheckFetterHandler = onCheckFetterHandler;
            }
            if (treasureInfo.onGetFetterInforHandler == null)
            {
                treasureInfo.onGetFetterInforHandler = onGetFetterInfoHandler;
            }
            treasureInfo.SetData(baseEquip as Treasure,true,false,false,true,false);
        }
    }
    /// <summary>
    /// Null shows the placeholder and forces State.none. Otherwise the pooled detail is filled and
    /// its handler is replaced on every call; a null handler turns off the matching flag.
    /// </summary>
    public void SetLeftEquipData(EquipCardVO equipCardVO,EquipCardInfoItem.OnClickWashAndReforceBtnHandler onClickWashAndReforceBtnHandler = null,bool isChip = false)
    {
        if (equipCardVO == null)
        {
            state = State.none;
        }
        NGUITools.SetActive(haveNoEquip, equipCardVO == null);
        NGUITools.SetActive(equipInfoPool.gameObject, !(equipCardVO == null));
        if (equipCardVO != null)
        {
            equipInfo = equipInfoPool.SetSpawnCount<EquipCardInfoItem>();
            equipInfo.onClickWashAndReforceBtnHandler = onClickWashAndReforceBtnHandler;
            equipInfo.SetData(equipCardVO, false, onClickWashAndReforceBtnHandler != null, false, isChip);
        }
    }
    public void SetRightItemSelect(BaseEquip selectBaseEquip)
    {
        mgeneralEquipListPanel.SetItemSelect(selectBaseEquip);
    }
    public void SetSaleButton(bool active)
    {
        NGUITools.SetActive(saleBt.gameObject,active);
    }
    public void Dispose(GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItem)
    {
        mgeneralEquipListPanel.Dispose(onClickEquipItem);
    }
}
