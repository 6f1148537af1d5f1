using System.Collections.Generic;

/// <summary>
/// 卡牌天赋技实例
/// </summary>
public class GeneralsTalent
{

	/// <summary>
	/// 脚本层实例，构造
	/// </summary>
	/// <param name="template"></param>
    public GeneralsTalent(TalentInfo template)
	{
		mTalentTemplate = template;
		mOpen = false;
	}
	
	/// <summary>
	/// 模板数据
	/// </summary>
	public TalentInfo mTalentTemplate
	{
		get;
		private set;
	}
	
	/// <summary>
	/// 天赋技是否已开启
	/// </summary>
	public bool mOpen
	{
		get;
		set;
	}
	
	/// <summary>
	/// 增益效果
	/// </summary>
	public List<GeneralsEffect> mEffects
	{
		get { return mTalentTemplate.mEffects; }
	}
}
