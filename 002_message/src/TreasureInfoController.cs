/*
 * Shows the detail view for either an owned Treasure or a TreasureTemplate, whichever SetViewData
 * set last, because each overload clears the other field. The fetter and refine callbacks given to
 * the window read the same fields, so the data must be set before the view opens. The source
 * button hides this view and hands the template and jump lists to TreasureFallInfoController,
 * which can hand them back in card-map mode.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 宝物详情
/// </summary>
public class TreasureInfoController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    private Treasure mTreasure;
    private TreasureTemplate mTreasureTemplate;
    private bool mIsCardMap;

    private List<PveJumpInfo> jumpInfoList = new List<PveJumpInfo>();
    private List<int> sysJumInfoList = new List<int>();

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        TreasureInfoWindow win = GameView<TreasureInfoWindow>();
        ITreasure treasureModule = GetGameModule<ITreasure>();

        // At most one of the two SetData calls runs, because each SetViewData overload nulls the
        // field the other one sets.
        if (mTreasure != null)
            win.SetData(mTreasure, OnGetFetterInfoHandler, OnGetRefineShowAttr, mIsCardMap);

        if (mTreasureTemplate != null)
            win.SetData(mTreasureTemplate, OnGetFetterInfoHandler, OnGetRefineShowAttrTemplate, mIsCardMap);

        // EventDelegate.Set replaces any earlier listeners; OnCloseView removes both of them.
        EventDelegate.Set(win.closeBtn.onClick, this.CloseThis);
        EventDelegate.Set(win.fallInfoBtn.onClick, ShowFallInfoHandler);
        base.OnOpenView();
    }

    protected override void OnCloseView()
    {
        CoverMask(false, null);
        TreasureInfoWindow win = GameView<TreasureInfoWindow>();
        EventDelegate.Remove(win.closeBtn.onClick, this.CloseThis);
        EventDelegate.Remove(win.fallInfoBtn.onClick, ShowFallInfoHandler);
        base.OnCloseView();
    }

    void ShowFallInfoHandler()
    {
        // 跳转到获取界面去
        SetViewActive(false);
        TreasureFallInfoController fallInfoController = GetController<TreasureFallInfoController>(GameViewTag.treasureFallInfo);
        // The lists are empty when the template overload is called without them, since the
        // fall-info view reads their Count without a check.
        fallInfoController.SetShowList(mTreasureTemplate,jumpInfoList,sysJumInfoList);
        fallInfoController.SetViewActive(true);
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    void CloseThis()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            // onCloseHandler is cleared after it fires, so it runs once each time it is assigned.
            onCloseHandler();
            onCloseHandler = null;
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetViewData(Treasure tre)
    {
        mTreasure = tre;
        mTreasureTemplate = null;
        // Owned treasures are never shown in card-map mode. The jump lists keep whatever an
        // earlier template call stored.
        mIsCardMap = false;
    }

    public void SetViewData(TreasureTemplate tt, bool isCardMap = false, List<PveJumpInfo> jList = null, List<int> sysList = null)
    {
        
        mTreasureTemplate = tt;
        mTreasure = null;
        mIsCardMap = isCardMap;
        this.jumpInfoList = jList ?? new List<PveJumpInfo>();
        this.sysJumInfoList = sysList ?? new List<int>();
    }

    public List<FatterShowInfo> OnGetFetterInfoHandler()
    {
        ITreasure treasureModult = GetGameModule<ITreasure>();

        if (mTreasure != null)
            return treasureModult.GetTypeFetterInfo(mTreasure);

        if (mTreasureTemplate != null)
            return treasureModult.GetTypeFetterInfo(mTreasureTemplate);

        // Returns null when neither SetViewData overload has supplied a non-null treasure or
        // template.
        return null;
    }

    public List<EquipShowAttrValue> OnGetRefineShowAttr(Treasure card)
    {
        ITreasure treasureModult = GetGameModule<ITreasure>();
        List<EquipShowAttrValue> refineList = treasureModult.GetRefineShowAttr(card);

        return refineList;
    }

    /// 获取重炼区神器精炼发生变化
    public List<EquipShowAttrValue> OnGetRefineShowAttrTemplate(TreasureTemplate template)
    {
        ITreasure treasureModult = GetGameModule<ITreasure>();
        List<EquipShowAttrValue> refineList = treasureModult.GetRefineShowAttr(template);

        return refineList;
    }
}
