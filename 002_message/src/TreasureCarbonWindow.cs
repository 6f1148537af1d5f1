/*
 * Treasure composition pane. It shows a formula list in a scrollable container and a compose panel
 * with the chips of the selected formula around the treasure they make. The compose buttons are
 * enabled only when every chip is owned. A protection countdown hides its panel once the time has
 * passed. The compose effect plays one effect object for 1.5 seconds, then calls
 * OnComposeSucceedCB and switches to the other.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class TreasureCarbonWindow : UIBasePane
{

    public UISelectOneComp menuComp;
    public TreasureCarbonContainer container;

    #region 碎片展示面板
    public GameObject mCompoundPanel;
    public GameObject picecItem_Prefab;
    public UIPrefabPool itemPool;
    Transform pieceGroup;
    /// <summary>
    /// Piece layouts by chip count, with index 0 for 3 chips up to index 3 for 6;
    /// SetTreasureAndPieceItems picks one as length - 3.
    /// </summary>
    public Transform[] mPieceGroups = new Transform[4];
    List<TreasurePieceComposeItem> pieceCells = new List<TreasurePieceComposeItem>();
    public UIButton mRefuseBattleBtn;
    public UITimeCountDownLabel timeCountLabel;
    public GameObject timeCountPanel;
    public UIButton mReportBtn;

    public UILabel mTreasureNameLabel;
    EquipCardHeadItem treasureItem;
    public CardHeadTexture cardHeadTexture;
    public UIButton mComposeBtn;
    public UIButton mComposeAllBtn;
    public UIButton ruleButton;

    public UISprite headIconBg;

    #endregion
    OnClickTreasureTemplateHandler mOnClickHeadItemHandler;



    #region 特效容器
    public GameObject EffectObj;
    public GameObject EffectObj2;
    public OnComposeSucceedHandler OnComposeSucceedCB;
    public Vector3 defatultVec=new Vector3(0,0,0);
    #endregion

    public delegate void OnClickTreasureTemplateHandler(TreasureTemplate temp);

    public void SetData(List<TreasureFormula> formulaList, TreasureFormulaItem.OnClickItemHandler onClickItemHandler,object o )
    {
        container.onClickItemHandler = onClickItemHandler;
        container.SetGameItemData(new ArrayList(formulaList));

        // o carries a saved drag position as a boxed Vector3 and only its x and y are used; null
        // scrolls back to 0,0.
        if (o != null)
        {
            var temppos = (Vector3)o;
            container.SetDragAmount(temppos.x, temppos.y, false);
        }
        else
        {
            container.SetDragAmount(0f, 0f, false);
        }     
    }

    public void SetSelected(TreasureFormula item)
    {
        container.SetCellSelect(item);
    }

    public void SetTreasureAndPieceItems(TreasureFormula formula,TreasurePieceComposeItem.OnClickTemplate mOnClickPieceHandler, OnClickTreasureTemplateHandler onClickTreasureHandler)
    {
        mOnClickHeadItemHandler = onClickTreasureHandler;

        NGUITools.SetActive(mCompoundPanel, true);
        // Hides the layout shown for the previous formula so that only one group is visible.
        if (pieceGroup != null)
        {
            NGUITools.SetActive(pieceGroup.gameObject, false);
        }
        List<TreasureItem> list = formula.mChipList;
        int length = list.Count;
        pieceGroup = mPieceGroups[length - 3];
        NGUITools.SetActive(pieceGroup.gameObject, true);

        int num = pieceGroup.childCount;
        // Makes one cell per slot in the group, moves each into its slot and sets it at the slot's
        // origin. Slot i shows list[i], so the chip list needs at least as many entries as the
        // group has children.
        itemPool.SetSpawnCount<TreasurePieceComposeItem>(num, ref pieceCells);
        for (int i = 0; i < num; i++)
        {
            pieceCells[i].transform.parent = pieceGroup.GetChild(i);
            pieceCells[i].transform.localPosition = new Vector3();
            var needCell = pieceCells[i];
            needCell.onClickTemplate = mOnClickPieceHandler;
            needCell.SetData(list[i], list[i].mCount);
        }

        // The lambda captures this formula, so a click on the head reports the treasure of the
        // formula drawn last.
        UIEventListener.Get(cardHeadTexture.gameObject).onClick = (go2) =>
        {
            mOnClickHeadItemHandler(formula.mComposeTreasure);
        };

        headIconBg.spriteName = CardUtil.GetTreasureHeadIconBg(formula.mComposeTreasure.mQua);
        cardHeadTexture.SetData(formula.mComposeTreasure.mHead, CardHeadUtil.ConvertTypeToPath(ResourceType.RT_TREASURE_PIECES),3);
        mTreasureNameLabel.text = formula.mComposeTreasure.mName;
        mTreasureNameLabel.color = CardUtil.GetICardTextColor(formula.mComposeTreasure.mQua, CardType.CT_Treasure);

        // Compose and compose-all are enabled only if no chip has a count of zero.
        bool has = true;
        for (int i = 0; i < length; i++)
        {
            if (list[i].mCount == 0)
            {
                has = false;
                break;
            }
        }
        mComposeBtn.isEnabled = has;
        mComposeAllBtn.isEnabled = has;
    }

    public void ForbiddenTreasureAndPieceItems()
    {
        NGUITools.SetActive(mCompoundPanel, false);
    }

    public void StartTimeCountDown(int happenTime)
    {
        // Between local midnight and 10:00 the end time is raised to at least today's 10:00,
        // converted to UTC before it is turned into an int and compared with happenTime. For
        // example, at 07:00 with happenTime at 08:00, the countdown runs to 10:00, which is three
        // hours.
        DateTime start = DateTime.Today;
        DateTime end = start.AddHours(10);
        if (DateTime.Now>=start&&DateTime.Now<end)
        {
            var endTime = end.ToUniversalTime();
            var endInt = TimeUtil.ConvertDateTimeInt(endTime);
            if (endInt>happenTime)
            {
                happenTime = endInt;
            }
        }
        int second = happenTime - TimeUtil.GetNowUnixTicks();
        if (second<=0)
        {
            FreshTime();
        }
        else
        {
            NGUITools.SetActive(timeCountPanel.gameObject, true);
            timeCountLabel.SetValue(second);
            timeCountLabel.onCountFinishHandler = () => {
                FreshTime();
            };
        }
    }

    /// <summary>
    /// Shared end of the countdown: hides the timer panel and turns off the refuse-battle button's
    /// drag highlight.
    /// </summary>
    void FreshTime()
    {
        NGUITools.SetActive(timeCountPanel.gameObject, false);
        mRefuseBattleBtn.dragHighlight = false;
    }

    public void Dispose(TreasureFormulaItem.OnClickItemHandler onClickItemHandler,TreasurePieceComposeItem.OnClickTemplate mOnClickPieceHandler, OnClickTreasureTemplateHandler onClickTreasureHandler)
    {
        container.onClickItemHandler -= onClickItemHandler;
    }

    #region 特效方法

    public delegate void OnComposeSucceedHandler();

    /// <summary>
    /// 根据bool值控制特效
    /// </summary>
    public void ShowEffect(bool show) {
        NGUITools.SetActive(EffectObj2, show);
    }

    public void ShowEffect()
    {
        NGUITools.SetActive(EffectObj, true);
        NGUITools.SetActive(EffectObj2, false);
       
        // EffectObj plays alone for 1.5 seconds of scaled game time, then the callback runs and
        // EffectObj2 takes its place.
        StartCoroutine(WaitForSucceed());
    }
    IEnumerator WaitForSucceed()
    {

        yield return new WaitForSeconds(1.5f);
        if (OnComposeSucceedCB!=null)
        {
            OnComposeSucceedCB();
        }
        NGUITools.SetActive(EffectObj2, true);
        NGUITools.SetActive(EffectObj, false);


    }
    #endregion
}
