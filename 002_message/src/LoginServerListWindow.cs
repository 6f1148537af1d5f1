/*
 * Renders the server picker: a pooled left list of zone names, and on the right either two fixed
 * slots for the last-login and recommended servers or a pooled list of the chosen zone's servers.
 * Each server's badge comes from GetServerState, measured against server0. Every spawned item gets
 * the controller's click handler, and Dispose removes it again when the controller closes.
 */
using UnityEngine;
using System.Collections.Generic;


public class LoginServerListWindow : UIBasePane
{
    public UIGridPlusComp leftGrid;
    public UIPrefabPool leftPool;
    public UIScrollView leftScrollView;
    public UISelectOneComp leftSelectOne;
    
    public GameObject myServerObj;

    public GameObject rightObj;
    public UIGridPlusComp rightGrid;
    public UIPrefabPool rightPool;
    public UIScrollView rightScrollView;

    public UIPrefabPool lastLoginPool;
    private ServerItem lastServerItem;

    public UIPrefabPool recommendPool;
    private ServerItem recommendItem;
    

    public UIButton closeBtn;

    List<ServerZoneItem> serverZoneList = new List<ServerZoneItem>();
    List<ServerItem> serverList = new List<ServerItem>();

    public void SetData(int index, List<string> zoneNameList, List<PluginMgr.GameServerInfo> serverInfos, PluginMgr.GameServerInfo lastLoginServer, PluginMgr.GameServerInfo recommendItemServer, PluginMgr.GameServerInfo server0, ServerItem.OnClickItemHandler onClickItemHandler)
    {

        int zoneCount = zoneNameList.Count;
        LogWrapper.LogInfo("zoneNameList.Count=" + zoneCount);
        // The pool is asked for one item per zone name, with serverZoneList passed by ref, and
        // item i is labelled with name i.
        leftPool.SetSpawnCount(zoneCount, ref serverZoneList);
        for (int i = 0; i < zoneCount; i++)
        {
            serverZoneList[i].SetData(zoneNameList[i]);
        }
        leftGrid.Reposition();
        leftScrollView.ResetPosition();
        leftSelectOne.selectIndex = index;

        // A null server list means the "my server" zone. The right list is hidden and the two
        // single slots are filled; either server may be null, which ServerItem shows as an empty
        // placeholder.
        if (serverInfos == null)
        {
            NGUITools.SetActive(myServerObj, true);
            NGUITools.SetActive(rightObj, false);

            lastServerItem = lastLoginPool.SetSpawnCount<ServerItem>();
            lastServerItem.onClickItemHandler = onClickItemHandler;
            ServerState lastLoginServerState = LoginSelectServerController.GetServerState(server0, lastLoginServer);
            lastServerItem.SetData(lastLoginServer, lastLoginServerState);

            recommendItem = recommendPool.SetSpawnCount<ServerItem>();
            recommendItem.onClickItemHandler = onClickItemHandler;
            ServerState serverState = LoginSelectServerController.GetServerState(server0, recommendItemServer);
            recommendItem.SetData(recommendItemServer, serverState);
        }
        else
        {
            NGUITools.SetActive(myServerObj, false);
            NGUITools.SetActive(rightObj, true);

            // States are computed first, so serverStates[i] lines up with serverInfos[i] in the
            // loop below.
            List<ServerState> serverStates = GetServerStates(server0, serverInfos);

            int serverCount = serverInfos.Count;
            LogWrapper.LogInfo("serverInfos.Count=" + serverCount);
            rightPool.SetSpawnCount(serverCount, ref serverList);
            for (int i = 0; i < serverCount; i++)
            {
                serverList[i].onClickItemHandler = onClickItemHandler;
                serverList[i].SetData(serverInfos[i], serverStates[i]);
            }
            // Runs after filling so the grid lays out the new item count and the scroll view is
            // reset for it.
            rightGrid.Reposition();
            rightScrollView.ResetPosition();
        }

    }
    List<ServerState> GetServerStates(PluginMgr.GameServerInfo server0, List<PluginMgr.GameServerInfo> serverInfos)
    {
        List<ServerState> serverStates = new List<ServerState>();
        for (int i = 0; i < serverInfos.Count; i++)
        {
            ServerState state = ServerState.normalServer;

            state = LoginSelectServerController.GetServerState(server0, serverInfos[i]);

            serverStates.Add(state);
        }
        return serverStates;
    }

    /// <summary>
    /// Clears the click handler on every pooled server item and on both single slots. The slots
    /// exist by then, because the controller shows zone 0 when it opens.
    /// </summary>
    public void Dispose(ServerItem.OnClickItemHandler onClickItemHandler)
    {

        for (int i = 0; i < serverList.Count; i++)
        {
            serverList[i].onClickItemHandler -= onClickItemHandler;
            serverList[i].onClickItemHandler = null;
        }

        lastServerItem.onClickItemHandler -= onClickItemHandler;
        lastServerItem.onClickItemHandler = null;

        recommendItem.onClickItemHandler -= onClickItemHandler;
        recommendItem.onClickItemHandler = null;
    }
}
