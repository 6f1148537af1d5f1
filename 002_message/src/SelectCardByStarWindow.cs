/*
 * Shows a set of star-level toggles with select-all and cancel-all buttons, and reports changes
 * through two delegates. SetData must run first: it collects the child StarSelectItem components,
 * wires each one to OnSelectItemHandler with its index, and binds both buttons. Every toggle or
 * bulk action rewrites item states, notifies the owner and recomputes which of the two buttons is
 * visible. Dispose resets all items to normal without notifying anyone.
 */
using UnityEngine;

public class SelectCardByStarWindow : UIBasePane
{
    private StarSelectItem[] selectItems;
    public UIButton selectAllbt, closeBt, cancleAllBt, confirmBt;
    public UILabel titleLabel,desLabel;

    public UIGridPlusComp btnGrid;
    public delegate void OnSelectStarHandler(int star, bool select);
    public OnSelectStarHandler onSelectStarHandler;
    public delegate void OnSelectOrCancleAllHanlder(bool allSelect);
    public OnSelectOrCancleAllHanlder onSelectOrCancleAllHanlder;

    public void SetData(string selectItemTypeName, string operTypeName) 
    {
        // Child items are looked up only once; later SetData calls reuse the cached array.
        if (selectItems == null)
        {
           selectItems =  GetComponentsInChildren<StarSelectItem>();
        }
        int count = selectItems.Length;

        // Refreshes button visibility from whatever states the items already hold, before any
        // handlers are wired.
        OnSelectItemsCountChange();
        for (int i = 0; i < count; i++)
        {
            selectItems[i].selectItemHandler = OnSelectItemHandler;
            // The index doubles as the star value: OnSelectItemHandler reports index + 1, so the
            // first child is star 1.
            selectItems[i].itemIndex = i;
        }

        // EventDelegate.Set replaces earlier listeners, so calling SetData again does not stack
        // click handlers.
        EventDelegate.Set(selectAllbt.onClick, delegate ()
        {
            int length = selectItems.Length;
            for (int i = 0; i < length; i++)
            {
                selectItems[i].state = UISelectItem.State.selected;
            }
            if (onSelectOrCancleAllHanlder != null)
            {
                onSelectOrCancleAllHanlder(true);
            }
            NGUITools.SetActive(cancleAllBt.gameObject, true);
            NGUITools.SetActive(selectAllbt.gameObject, false);
            // Button visibility changed, so the grid is told to lay out its buttons again.
            btnGrid.repositionNow = true;
        }
       );
        EventDelegate.Set(cancleAllBt.onClick, delegate ()
        {
            int length = selectItems.Length;
            for (int i = 0; i < length; i++)
            {
                selectItems[i].state = UISelectItem.State.normal;
            }
            if (onSelectOrCancleAllHanlder != null)
            {
                onSelectOrCancleAllHanlder(false);
            }
            NGUITools.SetActive(cancleAllBt.gameObject, false);
            NGUITools.SetActive(selectAllbt.gameObject, true);
            btnGrid.repositionNow = true;
        }
        );
        titleLabel.text = string.Format(LanguageMgr.languageData.selectByStar_Title, operTypeName);
        desLabel.text = string.Format(LanguageMgr.languageData.selectByStar_Tip, operTypeName,selectItemTypeName);
    }

    private void OnSelectItemHandler(int index)
    {
        bool select = false;
        // Flips normal to selected and selected to normal; an item in any other state keeps that
        // state but is still reported with select set to false.
        if (selectItems[index].state == UISelectItem.State.normal)
        {
            select = true;
            selectItems[index].state = UISelectItem.State.selected;
        }
        else if (selectItems[index].state == UISelectItem.State.selected)
        {
            select = false;
            selectItems[index].state = UISelectItem.State.normal;
        }
        if (onSelectStarHandler != null)
        {
            onSelectStarHandler(index + 1, select);
        }
        OnSelectItemsCountChange();
    }

    private void OnSelectItemsCountChange()
    {
        int length = selectItems.Length;
        int count = 0;
        for (int i =0; i< length;i++)
        {
            if (selectItems[i].state == UISelectItem.State.selected)
            {
                count++;
            }
        }
        // Cancel-all is shown only when exactly 4 items are selected; with 3 selected, for
        // example, select-all is shown instead.
        NGUITools.SetActive(cancleAllBt.gameObject, count == (int)StarSelectItem.StarNum.four);
        NGUITools.SetActive(selectAllbt.gameObject, !(count == (int)StarSelectItem.StarNum.four));
    }

    public void Dispose()
    {
        int length = selectItems.Length;
        for (int i = 0; i < length; i++)
        {
            selectItems[i].state = UISelectItem.State.normal;
        }
        OnSelectItemsCountChange();
    }

}
