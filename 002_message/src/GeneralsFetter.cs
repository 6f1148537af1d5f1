/// <summary>
/// 卡牌羁绊实例
/// </summary>
public class GeneralsFetter
{
	/// <summary>
	/// 脚本层实例，构造
	/// </summary>
	/// <param name="template"></param>
    public GeneralsFetter(FetterInfo template)
	{
		mFetterTemplate = template;
		mOpen = false;
	}

	/// <summary>
	/// 羁绊模板
	/// </summary>
	public FetterInfo mFetterTemplate
	{
		get;
		private set;
	}

	/// <summary>
	/// 是否开启
	/// </summary>
	public bool mOpen
	{
		get;
		set;
	}

    /// <summary>
    /// 是否开启的条件是一张武将
    /// </summary>
    /// <returns></returns>
    public bool IsOpenReasonGeneral(int general_template_id)
    {
		// A closed bond never counts as being opened by a card.
		if( !mOpen )
			return false;
        // Only bonds whose condition type is a card are matched, against any template id in their
        // parameters.
        if (mFetterTemplate.mType == FetterFinishCond.FFC_InWithGenerals)
        {
            foreach (int id in mFetterTemplate.mParams)
            {
                if (id == general_template_id)
                    return true;
            }
        }
        return false;
    }
}
