/*
 * Opens the PVE ranking view. Callers set rankInfos and selfRank first. OnOpenView passes them to
 * the window together with the total section stars, the current user id and a head click handler.
 * Clicking a head sends a user-detail query through ITower. The reply reaches
 * OnSucQureryUserDetailInfoHandler, which opens the player info view on success or hands the error
 * code on. OnCloseView removes the button and click handlers and the tower callback.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// pve关卡排行控制器类，
/// </summary>
public class PVERankController : GameUIController
{
    /// <summary>
    /// 自身排名.
    /// </summary>
    /// <value>The self rank.</value>
    public int selfRank { get; set; }

    /// <summary>
    /// 排行信息列表.
    /// </summary>
    /// <value>The rank infos.</value>
    public List<PveRank> rankInfos { get; set; }

    /// <summary>
    /// 界面打开
    /// </summary>
    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);
        PVERankWindow window = GameView<PVERankWindow>();
        EventDelegate.Set(window.closeBt.onClick, OnCloseThis);
        ITower tower = this.GetGameModule<ITower>();
        // Assignment replaces any other callback on the tower while this view is open.
        tower.mOnQueryUserDetialInfoCB = OnSucQureryUserDetailInfoHandler;
        window.SetData(rankInfos, selfRank, this.GetGameModule<IPve>().GetAllSectionStar(), this.GetGameModule<IUser>().mUserInfo.mId, OnClickItemHeadandler);
    }
    /// <summary>
    /// 显示用户详细信息,显示用户信息界面
    /// </summary>
    /// <param name="errorCode">返回标识码</param>
    /// <param name="info">用户详细信息</param>
    private void OnSucQureryUserDetailInfoHandler(int errorCode, PvpTargetUserInfo info)
    {
        // An error code of 0 means the query succeeded.
        if (errorCode == 0)
        {
            PlayerInfoController controller = this.GetController<PlayerInfoController>(GameViewTag.playerInfo);
            controller.pvpTargetUserInfo = info;
            controller.SetViewActive(true);
        }
        else
        {
           
           ProcessErrorCode(errorCode);
            
        }
    }


    /// <summary>
    /// 界面关闭
    /// </summary>
    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        PVERankWindow window = GameView<PVERankWindow>();
       EventDelegate.Remove(window.closeBt.onClick, OnCloseThis);
        window.Dispose(OnClickItemHeadandler);
        ITower tower = this.GetGameModule<ITower>();
        // Unregisters the callback, so replies after closing no longer open the player info view
        // from here.
        tower.mOnQueryUserDetialInfoCB -= OnSucQureryUserDetailInfoHandler;
    }

    /// <summary>
    /// 界面关闭.
    /// </summary>
    private void OnCloseThis()
    {
        this.SetViewActive(false);
    }

    /// <summary>
    /// 点击排行item事件
    /// </summary>
    /// <param name="card">排行详细信息</param>
    private void OnClickItemHeadandler(PveRank card)
    {
        // The result arrives later through the tower callback set in OnOpenView.
        this.GetGameModule<ITower>().SendQueryUserDetialInfoRequest(card.mUserId);
    }
}
