/*
 * Serializable row for one PVE combatant: general template id, position, level, main flag, three
 * magic weapons with their levels, and a starting magic value.
 */
using System;

[Serializable]
public class PvePlayerTemplate
{
    public int mPlayerId; // unique row id in PlayerLevelTemplateCfg.txt
    public int mGeneralsId;
    public int mPos;
    public int mLevel;
    public bool mMain;
    public int mGodMagicWeapon;
    public int mGodMagicWeaponLevel;
    public int mBuddhaMagicWeapon;
    public int mBuddhMagicWeaponLevel;
    public int mMonsterMagicWeapon;
    public int mMonsterMagicWeaponLevel;
    public int mInitMagicValue;
}
