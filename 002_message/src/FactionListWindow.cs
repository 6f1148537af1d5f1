/*
 * Holds the faction list view's controls; SetData shows the empty tip for an empty list and hands
 * the rows and apply handler to the scroll container, while Dispose detaches that handler again.
 */
using System.Collections;
using UnityEngine;

public class FactionListWindow : UIBasePane
{
    public UIButton btnCreate;
    public UIButton btnSearch;
    public UIInput nameInput;
    public FactionListItemContainer factionItemContainer;
    public GameObject emptyTipGo;

    public void SetData(ArrayList data, FactionListItem.OnFactionApplyHandler onFactionApplyHandler)
    {
        NGUITools.SetActive(emptyTipGo.gameObject, data.Count == 0);
        factionItemContainer.onFactionApplyHandler = onFactionApplyHandler;
        factionItemContainer.SetGameItemData(data);
    }

    public void Dispose(FactionListItem.OnFactionApplyHandler onFactionApplyHandler)
    {
        factionItemContainer.onFactionApplyHandler -= onFactionApplyHandler;
    }
}
