/*
 * Pairs an id with a formation index; Clone returns a new instance with both values, and Equals
 * reports two instances equal only when both fields match.
 */
using System;
using Spark;

public class GeneralFormationInfo : ICloneable, IEquatable<GeneralFormationInfo>
{
    public int mId;
    public int mFormationIndex;
    
    public GeneralFormationInfo(int id,int formationIndex)
    {
        mId = id;
        mFormationIndex = formationIndex;
    }
    
    public object Clone()
    {
        GeneralFormationInfo obj = new GeneralFormationInfo(mId, mFormationIndex);
        return obj;
    }
    
    public bool Equals(GeneralFormationInfo other)
    {
        if(other.mId == mId && other.mFormationIndex == mFormationIndex)
            return true;
        return false;
    }
}
