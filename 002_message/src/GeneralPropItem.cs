/*
 * Fills a general's stat labels from one of three sources. A live card shows its level against a
 * max level plus its computed stats. A VO shows level 1 against its max level plus stored values.
 * Awake info fills only the hp, attack and two defense labels and leaves the other labels
 * unchanged.
 */
using UnityEngine;

public class GeneralPropItem : MonoBehaviour
{
    public UILabel levelLabel;
    public UILabel forceLabel;
    public UILabel magicLabel;
    public UILabel captainLabel;
    public UILabel hpLabel;
    public UILabel attackLabel;
    public UILabel phyDefLabel;
    public UILabel magicDefLabel;
    public UILabel attackSpLabel;

    public void SetData(GeneralsCard generalCard, int maxLevel = -1)
    {
		// A maxLevel of -1 means the card's own GetMaxLevel is used. Example: level 20, maxLevel
		// -1 and a card max of 60 show 20/60.
		levelLabel.text = generalCard.mLevel + "/" + (maxLevel == -1 ? generalCard.GetMaxLevel() : maxLevel);
        forceLabel.text = generalCard.GetForceValue().ToString();
        magicLabel.text = generalCard.GetMagicValue().ToString();
        captainLabel.text = generalCard.GetCaptainValue().ToString();
        hpLabel.text = generalCard.GetHpValue().ToString();
        attackLabel.text = generalCard.GetAttackValue().ToString();
        phyDefLabel.text = generalCard.GetPhyDefValue().ToString();
        magicDefLabel.text = generalCard.GetMagicDefValue().ToString();
        // Attack speed is read from a field, while the other stats come from getter methods.
        attackSpLabel.text = generalCard.mAttackSpeed.ToString();
    }
    
    public void SetData(GeneralsCardVO generalsVO)
    {
        // The level is always shown as 1 against the VO's max level.
        levelLabel.text = 1 + "/" + generalsVO.mMaxLevel;
        forceLabel.text = generalsVO.mForceValue.ToString();
        magicLabel.text = generalsVO.mMagicValue.ToString();
        captainLabel.text = generalsVO.mCaptainValue.ToString();
        hpLabel.text = generalsVO.mHpValue.ToString();
        attackLabel.text = generalsVO.mAttackValue.ToString();
        phyDefLabel.text = generalsVO.mPhyDefValue.ToString();
        magicDefLabel.text = generalsVO.mMagicDefValue.ToString();
        attackSpLabel.text = generalsVO.mAttackSpeedValue.ToString();
    }

    public void SetData(GeneralAwakeInfo awakeInfo)
    {
        // Awake bonuses are cast to int, which truncates toward zero, so 12.7 shows as 12.
        hpLabel.text = ((int)awakeInfo.GetAwakeEffectAttr(GeneralsEffectType.GET_AddHp)).ToString();
        attackLabel.text = ((int)awakeInfo.GetAwakeEffectAttr(GeneralsEffectType.GET_AddAttack)).ToString();
        phyDefLabel.text = ((int)awakeInfo.GetAwakeEffectAttr(GeneralsEffectType.GET_AddPhyDef)).ToString();
        magicDefLabel.text = ((int)awakeInfo.GetAwakeEffectAttr(GeneralsEffectType.GET_AddMagicDef)).ToString();
    }

}
