using UnityEngine;

/// <summary>
/// A radio group over the UISelectItems below it: one item at most is selected. A click on an
/// item selects it and calls onSeletItemTriggerHandler with its index; setting selectIndex only
/// shows the selection.
/// </summary>
public class UISelectOneComp : MonoBehaviour
{
    public UISelectItem.OnSelectItemTriggerHandler onSeletItemTriggerHandler;

    [SerializeField]
    private int mSelectIndex = -1;
    private UISelectItem[] mSelectItems;

    public UISelectItem[] selectItems
    {
        get
        {
            if (mSelectItems == null)
            {
                mSelectItems = GetComponentsInChildren<UISelectItem>(true);
                for (int i = 0; i < mSelectItems.Length; i++)
                {
                    mSelectItems[i].itemIndex = i;
                    mSelectItems[i].selectItemHandler = SelectHandler;
                }
            }
            return mSelectItems;
        }
    }

    /// <summary>
    /// -1 selects nothing. Disabled items stay disabled.
    /// </summary>
    public int selectIndex
    {
        get { return mSelectIndex; }
        set
        {
            mSelectIndex = value;
            UISelectItem[] items = selectItems;
            for (int i = 0; i < items.Length; i++)
            {
                if (i == value)
                {
                    items[i].state = UISelectItem.State.selected;
                }
                else if (items[i].state != UISelectItem.State.disable)
                {
                    items[i].state = UISelectItem.State.normal;
                }
            }
        }
    }

    void Start()
    {
        if (mSelectIndex >= 0)
        {
            selectIndex = mSelectIndex;
        }
    }

    public virtual void SelectHandler(int itemIndex)
    {
        selectIndex = itemIndex;
        if (onSeletItemTriggerHandler != null)
        {
            onSeletItemTriggerHandler(itemIndex);
        }
    }

    /// <summary>
    /// Selects nothing and enables every item again.
    /// </summary>
    public void Reset()
    {
        mSelectIndex = -1;
        UISelectItem[] items = selectItems;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].state = UISelectItem.State.normal;
        }
    }
}
