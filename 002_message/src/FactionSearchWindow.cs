/*
 * Displays one faction row: the pooled item is spawned on the first SetData and reused, its apply
 * handler is replaced on each call, and Destroy detaches that handler.
 */
using UnityEngine;

public class FactionSearchWindow : UIBasePane
{
    public UIButton btnClosed;

    public UIPrefabPool factionItemPool;

    private FactionListItem factionListItem;

    public void SetData(QueryFactionInfo queryFactionInfo, bool isRankShow, FactionListItem.OnFactionApplyHandler onFactionApplyHandler)
    {
        if (factionListItem == null)
        {
            factionListItem = factionItemPool.SetSpawnCount<FactionListItem>();
        }
        // Plain assignment, so only the latest handler stays attached.
        factionListItem.onFactionApplyHandler = onFactionApplyHandler;
        factionListItem.SetData(queryFactionInfo, isRankShow);
    }

    public void Destroy(FactionListItem.OnFactionApplyHandler onFactionApplyHandler)
    {
        factionListItem.onFactionApplyHandler -= onFactionApplyHandler;
    }
}
