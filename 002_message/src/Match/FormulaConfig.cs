/*
 * Holds the fight formula constants used by FightCalc: two fixed roll scales and tunable
 * parameters loaded from an XML string by ReadConfig. Until ReadConfig runs, every property stays
 * at zero.
 */
using System;

namespace Match
{
    public class FormulaConfig
    {
        /// <summary>
        /// Scale for the crit, parry and miss rolls, which are drawn as 0..9999.
        /// </summary>
        public const int RandBase = 10000;
        /// <summary>
        /// Scale for catch rolls, so a catch chance of 0.03 becomes 3 out of 100.
        /// </summary>
        public const int CatchBlameRandBase = 100;
        public FormulaConfig() { }
        public float mFightParam1 { get; private set; }
        public float mFightParam2 { get; private set; }
        public float mFightParam3 { get; private set; }
        public float mCritAdd { get; private set; }
        public float mParryReduce { get; private set; }
        public int mKillAddFrenzy { get; private set; }
        public int mAttackAddFrenzy { get; private set; }
        public int mBeAttackAddFrenzy { get; private set; }
        public int mFightEndAddFrenzy { get; private set; }

        /// <summary>
        /// Each child tagged params sets every property, so a later params element overwrites an
        /// earlier one. A missing attribute makes Parse throw after the earlier properties are
        /// already set, and parsing follows the current culture.
        /// </summary>
        public void ReadConfig(string cfgStr)
        {
            Mono.Xml.SecurityParser sp = new Mono.Xml.SecurityParser();
            sp.LoadXml(cfgStr);
            System.Security.SecurityElement ele = sp.ToXml();
            foreach(System.Security.SecurityElement item in ele.Children)
            {
                if (item.Tag == "params")
                {
                    mFightParam1 = float.Parse(item.Attribute("m"));
                    mFightParam2 = float.Parse(item.Attribute("n"));
                    mFightParam3 = float.Parse(item.Attribute("a"));
                    mCritAdd = float.Parse(item.Attribute("crit_add"));
                    mParryReduce = float.Parse(item.Attribute("parry_reduce"));
                    mKillAddFrenzy = int.Parse(item.Attribute("KillAddFrenzy"));
                    mAttackAddFrenzy = int.Parse(item.Attribute("AttackAddFrenzy"));
                    mBeAttackAddFrenzy = int.Parse(item.Attribute("BeAttackAddFrenzy"));
                    mFightEndAddFrenzy = int.Parse(item.Attribute("FightEndAddFrenzy"));
                }
            }
        }
    }

}
