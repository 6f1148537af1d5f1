/*
 * Collects a finished match's outcome: whether the host won, damage totals, any drop with its type
 * and id, and the replay.
 */
using Match;

//返回结果
public class MatchReturnResult
{
    public bool				host_win;
    public MatchDamageInfo	mDanageCount = new MatchDamageInfo();
    public int				mHomeTotalDamage;
    public int				mAwayTotalDamage;
	public bool				mHasDrop = false;                   //是否掉落
    public PlayerDropType	mDropType;                          //掉落的类型
    public int				mTemplateId;                        //掉落的Item/神兵ID
    public bool				mUseCatchMagicWeapon;
    public message.Match_Replay         mReplay;                        //战报
}
