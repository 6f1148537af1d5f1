/// <summary>
/// Plain data holders: match parameters naming formula, chip, target and target type, and the
/// level, experience and silver changes from one match.
/// </summary>
public class SnatchTreasureMatchParam
{
    public int mFormulaId;
    public int mChipId;
    public long mTargetId;
    public SnatchTreasureTargetType mType;
}

public class MatchOnceAddInfo
{
    public int mBeginLevel;
    public float mBeginExpPort;
    public int mEndLevel;
    public float mEndExpPort;
    public int mEndExp;
    public int mEndUpgradeExp;
    public int mAddSilver;
    public int mAddExp;
}
