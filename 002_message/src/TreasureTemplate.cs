/// <summary>
/// Holds the static treasure definition from config. Effect lists are applied by each Treasure
/// instance: force effects scale with level, refine effects scale with refine level, and unlock
/// effects add a flat value once a threshold is reached.
/// </summary>
[System.Serializable]
public class TreasureTemplate
{
    public int mTemplateId;
	public TreasureType mTreasureType;
    public string mName;
    public string mDesc;
    public string mCardIndex;
    public string mHead;
    public int mStar;
    public int mQua;
	public int mBaseExp;
	public bool mCanRefine;
	public bool mCanSell;
	public int mSellPrice;
	public bool mCanDecompose;

	/// <summary>
	/// Value is mBaseValue plus mAddValue times the level.
	/// </summary>
	public System.Collections.Generic.List<EquipEffect> mForceEffect = new System.Collections.Generic.List<EquipEffect>();
	/// <summary>
	/// Value is mBaseValue plus mAddValue times the refine level.
	/// </summary>
	public System.Collections.Generic.List<EquipEffect> mRefineEffect = new System.Collections.Generic.List<EquipEffect>();
	public System.Collections.Generic.List<TreasureLevelAttr> mLevelOpenEffect = new System.Collections.Generic.List<TreasureLevelAttr>();

	/// <summary>
	/// Builds a fresh list on every access, with every entry closed, since a template has no level
	/// of its own.
	/// </summary>
	public System.Collections.Generic.List<TreasureLevelOpen> mLevelOpenList
	{
		get
		{
			System.Collections.Generic.List<TreasureLevelOpen> infos = new System.Collections.Generic.List<TreasureLevelOpen>();
			foreach (var item in mLevelOpenEffect)
			{
				var info = new TreasureLevelOpen(item);
				infos.Add(info);
			}

			return infos;
		}
	}

	#region extern function

	/// <summary>
	/// Shows only the base values, which are what a level 0 treasure would apply.
	/// </summary>
	public System.Collections.Generic.List<AttrShowAddValue> GetTreasureTemplateCurShowAttrInfo()
	{
		var attrInfos = new System.Collections.Generic.List<AttrShowAddValue>();
		foreach (var strenth in mForceEffect)
		{
			AttrShowAddValue info = new AttrShowAddValue();
			info.mAttrType = strenth.mEffectType;
			info.mAddValue = strenth.mBaseValue;

			attrInfos.Add(info);
		}

		return attrInfos;
	}
	#endregion
}

[System.Serializable]
public class TreasureLevelAttr
{
	/// <summary>
	/// The effect opens when the level is at or above this value.
	/// </summary>
	public int	mOpenLevel;
	public GeneralsEffectType mEffectType;
	public float	mValue;
}
