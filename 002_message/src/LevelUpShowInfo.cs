/// <summary>
/// The player's level, exp and battle slot count before and after a reward, for the level-up
/// screens.
/// </summary>
public class LevelUpShowInfo
{
    public LevelUpShowInfo(int preLev, int afterLev, int preExp, int afterExp, int preInBattle, int afterInBattle, int addExp)
    {
        mPreLev = preLev;
        mAfterLev = afterLev;
        mPreExp = preExp;
        mAfterExp = afterExp;
        mPreInBattleGeneralCont = preInBattle;
        mAfterInBattleGeneralCont = afterInBattle;
        mAddExp = addExp;
    }

    public int mPreLev { get; private set; }
    public int mAfterLev { get; private set; }
    public int mPreExp { get; private set; }
    public int mAfterExp { get; private set; }
    public int mPreInBattleGeneralCont { get; private set; }
    public int mAfterInBattleGeneralCont { get; private set; }
    public int mAddExp { get; private set; }
    public int mAddEndurance { get; set; }
    public int mAddGold { get; set; }
}
