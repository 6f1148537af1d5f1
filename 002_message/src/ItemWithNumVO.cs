/*
 * Plain data holder for one cost entry: needed and owned counts, star, icon, template id, name and
 * two integer lists.
 */
using System.Collections.Generic;

public class ItemWithNumVO
{
    public PetAvancedCostItemType mPetAvancedType;
    public bool mPetAdvancedShowItem;
    public AdvancedCostResourceType mType;
    public int mNeedNum;
    public int mHaveNum;
    public int mStar;
    public string mHeadUrl;
    public int mTemplateId;
    public string mName;
    public List<int> mIdList = new List<int>();
    public List<int> mSubCountList = new List<int>();
}
