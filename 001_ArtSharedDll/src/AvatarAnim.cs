/// <summary>
/// Fifteen avatar animation states numbered 0–14; Total (15) equals their count.
/// </summary>
public enum AvatarAnim
{
    Idle = 0,
    Dizzy = 1,
    Hit = 2,
    Die = 3,
    Attack = 4,
    Skill = 5,
    Run = 6,
    Dazhao = 7,
    Enter = 8,
    Idle_yuanchu = 9,
    Idle_yuandi = 10,
    Zouchu = 11,
    Zouhui = 12,
    Into = 13,
    Biaoyan = 14,
    Total = 15,
}
