/*
 * Re-lays out the UITable on this object each time a tab is selected, after the base selection
 * handling.
 */
using UnityEngine;

[RequireComponent(typeof(UITable))]
public class UIGroupTabComp : UISelectOneComp
{
    private UITable table;

    public override void SelectHandler(int itemIndex)
    {
        base.SelectHandler(itemIndex);
        if (null == table)
        {
            table = GetComponent<UITable>();
        }
        table.repositionNow = true;
    }

}
