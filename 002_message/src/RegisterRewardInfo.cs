/*
 * Pairs a register reward template with its claim status and picks which reward list to show.
 */
using System.Collections.Generic;
 
public class RegisterRewardInfo
{
    private RegisterRewardTemplate mTemplate;
    private ICreatePlayer mCreatePlayerModule;

    public int mRegisterNum { get { return mTemplate.mRegisterNum; } }
    public RegisterRewardStatus mHasRecived { get; set; }

    public List<ResourceRewardInfo> mRewards
    {
        get
        {
            // Decided on each read, so the fans-server flag is checked at that moment rather than
            // at construction.
            if (mCreatePlayerModule.mIsFansActivityServer)
            {
                return mTemplate.mFansRewards;
            }
            else
            {
                return mTemplate.mRewards;
            }
        } 
    }

    public RegisterRewardInfo(RegisterRewardTemplate t, ICreatePlayer fans)
    {
        mTemplate = t;
        // Every entry starts as RRS_CannotRecive until a caller sets its status.
        mHasRecived = RegisterRewardStatus.RRS_CannotRecive;
        mCreatePlayerModule = fans;
    }
}
