/*
 * Declares register rewards. SetGameFlag takes a Common_NewNotice, and the module holds reward
 * infos and a settable can-receive flag, with take and query requests that have callbacks.
 */
using System.Collections.Generic;
using message;

public interface IRegisterReward
{
    int GetOpenLevel();

    List<RegisterRewardInfo> mRegisterInfos { get;}

    void SetGameFlag(Common_NewNotice notice);

    bool mCanReciveReward { get; set; }

    void SendTakeRegisterRewardRequest(int registerNum);
    void SendQueryGameFlagRequest();
    OnTakeRegisterRewardCB mOnTakeRegisterRewardCB { get; set; }

    OnQueryGameFlagCB mOnQueryGameFlagCB { get; set; }
}
