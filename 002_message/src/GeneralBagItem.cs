/*
 * Shows one general in the bag list. SetData takes a single tall card from the UIPrefabPool on
 * this object, passes it the click handler and the card, then sets the position sprite, the suit
 * marker and the "+N" advance label. SetSelect and the card property both work through that
 * spawned card, so SetData must run first.
 */
using Spark;
using UnityEngine;

/// <summary>
/// 位置，当前等级，上阵与否，整体星级，国家
/// </summary>
public class GeneralBagItem : MonoBehaviour
{
    private UIPrefabPool baseTallCardItemPool;
    
    public UISprite generalPosSpr;
    public UISprite suitSpr;
    public UILabel advenceLabel;
    
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;
    private GeneralBaseTallCardItem mBaseItem;

    public GeneralsCard card
    {
        // Only valid after SetData, because mBaseItem is only assigned there.
        get { return mBaseItem.card as GeneralsCard; }
    }

    public void SetData(GeneralsCard c)
    {
        if (null == baseTallCardItemPool)
        {
            baseTallCardItemPool = GetComponent<UIPrefabPool>();
        }

        mBaseItem = baseTallCardItemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        mBaseItem.onClickItemHandler = onClickItemHandler;
		mBaseItem.SetData(c);
        generalPosSpr.spriteName = CardUtil.GetCardPosString(c.mPos);
        NGUITools.SetActive(suitSpr.gameObject, c.mHasPutSuit);
        // An advanced level of 0 hides the label, but it still gets its text; for example, level 3
        // shows "+3".
        NGUITools.SetActive(advenceLabel.gameObject, c.mAdvancedLevel != 0);
        advenceLabel.text = "+" + (c.mAdvancedLevel);
    }

    public void SetSelect(bool select)
    {
        mBaseItem.state = select ? UISelectItem.State.selected : UISelectItem.State.normal;
    }
}
