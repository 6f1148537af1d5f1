/// <summary>
/// 卡牌属性改变
/// </summary>
public class CardChangeAttr
{
    /// <summary>
    /// 生命
    /// </summary>
    public int hp;

    /// <summary>
    /// 攻击
    /// </summary>
    public int attack;

    /// <summary>
    /// 物防
    /// </summary>
    public int phyDef;

    /// <summary>
    /// 术防
    /// </summary>
    public int magicDef;

    /// <summary>
    /// 最终伤害
    /// </summary>
    public int finalDamage;

    /// <summary>
    /// 最终回避伤害
    /// </summary>
    public int finalAvoidDamage;
}
