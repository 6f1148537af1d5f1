/*
 * Immutable record of one member contribution: template, name and value. FactionHallInfo keeps
 * only the latest four of these.
 */
using UnityEngine;

public class FactionMemberContributeInfo 
{
    public GeneralsTemplate mContributeTemplate { get; private set; }

    public string mName { get; private set; }

    public int mContributeValue { get; private set; }

    public FactionMemberContributeInfo(GeneralsTemplate t, string name, int contributeValue)
    {
        mContributeTemplate = t;
        mName = name;
        mContributeValue = contributeValue;
    }
}
