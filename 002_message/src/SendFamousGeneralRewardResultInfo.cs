using System.Collections.Generic;

/// <summary>
/// The result of feeding a famous general: exp and levels gained, the crit count and the
/// achievements reached for the first time.
/// </summary>
public class SendFamousGeneralRewardResultInfo
{
    public SendFamousGeneralRewardResultInfo()
    {
        mNewAchievement = new List<FamousGeneralAchievement>();
    }

    public int mAddExp { get; set; }
    public int mAddLevel { get; set; }
    public int mMultiCount { get; set; }
    public List<FamousGeneralAchievement> mNewAchievement { get; private set; }
}
