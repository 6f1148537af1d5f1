/*
 * An internal interface with getters for the player, formula, match and shake config objects, plus
 * a settable match damage record.
 */
using Match;


interface IMatch
{
    PlayerInfoConfig GetPlayerConfig();

    FormulaConfig GetFormulaConfig();

    MatchConfig GetMatchConfig();

    ShakeInfoConfig GetShakeInfo();

    MatchDamageInfo mDanageCount { get; set; }
}
