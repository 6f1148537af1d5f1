/*
 * Covers account setup: platform login fields, random names, and the get-key, create-character and
 * activity-code requests with their callbacks. It also covers guide-step saving and game notices
 * taken in as Activity_notice messages.
 */
using System.Collections.Generic;
using message;
public interface ICreatePlayer
{
    #region 得到角色属性
    bool mIsFansActivityServer { get; }                                          //是否是粉丝屋活动服务器--用于创建角色
    GeneralsTemplate mMaleTemplate { get; }				                        //男性披风主角的武将
    GeneralsTemplate mFemaleTemplate { get; }				                        //女性披风主角的武将

    #endregion
    #region 平台参数
    /// <summary>
    /// These have public setters, unlike the template properties above, so outside code can fill in
    /// the platform identity.
    /// </summary>
    string mPlatform { get; set; }
    string mKlsso { get; set; }
    int mPlatformUId { get; set; }
    #endregion
    #region 得到随机名字
    string GetRandName(bool male);
    #endregion
    #region 得到已经预下载的数据信息
    PreDownLoadDescInfo mPreDownLoadInfo { get; }
    #endregion

    #region 获取key
    void SendGetKeyRequest();
    /// <summary>
    /// Takes a gender flag and a name. GetRandName takes the same bool and returns a string, so a
    /// generated name can be passed here directly.
    /// </summary>
    void SendCreatePlayerRequest(bool male, string name);
    void SendActivityAccountRequest(string activity_code);
    OnCreatePlayerCb mOnCreatePlayerCb { get; set; }                                 //创建角色返回
    OnGetKeyCb mOnGetKeyCb { get; set; }                                             //获取key返回
    OnActivityAccountCb mOnActivityAccountCb { get; set; }                           //领取活动返回
    #endregion
    #region 保存引导步骤
    void SendSaveGuidStepRequest(int step);
    OnSaveGuidStepCb mOnSaveGuidStepCb { get; set; }                                  //引导步骤返回
    #endregion
    #region 游戏公告
    List<GameNotice> mGameNotice { get; }
    void ProcessGameNotice(List<Activity_notice> info);
    #endregion
}
