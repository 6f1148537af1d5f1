/*
 * One cell of the fight-spirit selection grid. SetData spawns a tall card from a pool, sets it up
 * for fight-spirit display and forwards its clicks, with this cell's state, to
 * onClickFightSpiritItemFunc. The selection and disable hooks toggle the mark sprite and restore
 * or gray all widgets, and they do nothing for empty cells.
 */
using UnityEngine;

public class SelectFightSpiritItem : UISelectItem {
    public delegate void OnClickFightSpiritItemHandler(FightSpirit fightSpirit, State state); 

    public UIPrefabPool baseTallCardItemPool;
    GeneralBaseTallCardItem mBaseItem;
    public UISprite selectSignSpr;
    public OnClickFightSpiritItemHandler onClickFightSpiritItemFunc;
    public UIPaintAllWidgets paitAlls;

    private FightSpirit mFightSpirit;
    public FightSpirit fightSpirit {
        get {
            return mFightSpirit;
        }
    }

    public void SetData(FightSpirit fightSpirit) {
        mFightSpirit = fightSpirit;
        // A null spirit hides the cell and keeps the earlier mBaseItem.
        NGUITools.SetActive(this.gameObject, null != mFightSpirit);
        if (mFightSpirit == null) 
            return;

        if (null == baseTallCardItemPool) {
            baseTallCardItemPool = GetComponent<UIPrefabPool>();
        }
        mBaseItem = baseTallCardItemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        mBaseItem.disableWhenDisable = false;
        mBaseItem.disableWhenSelected = false;
        mBaseItem.cardState = GeneralBaseTallCardItem.CardState.fightSpirit;
        mBaseItem.SetData(mFightSpirit, true,true);
        // The closure reads mFightSpirit and state at click time, so later SetData calls and state
        // changes are reflected.
        mBaseItem.onClickItemHandler = delegate (object o) {
            if (onClickFightSpiritItemFunc != null) {
                onClickFightSpiritItemFunc(mFightSpirit, state);
            }
        };
    }

    /// <summary>
    /// Requires an earlier SetData with a non-null spirit, since mBaseItem is assigned only there.
    /// </summary>
    public void SetSelect(bool select) {
        mBaseItem.state = select ? State.selected : State.normal;
    }

    protected override void OnSelecedHandler(bool select) {
        if (mFightSpirit == null) 
            return;
        base.OnSelecedHandler(select);
        NGUITools.SetActive(selectSignSpr.gameObject, select);
        paitAlls.ResetAllWidget();
    }
    protected override void OnDisableHandler() {
        if (mFightSpirit == null) return;
        base.OnDisableHandler();
        paitAlls.GrayAllWidgets();
    }
}
