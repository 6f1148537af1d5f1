/*
 * Holds the filtered, sorted server list and splits it into zones for a two-pane picker, with zone
 * names on the left and servers on the right. SetServerList has to run before the view opens,
 * because it fills serverList, LastLoginServer and the zone lists that OnOpenView shows at once. A
 * tap on a server calls selectServerCb, set by the opener, and closes the view; closing clears
 * that callback. ServerZoneSort orders the servers inside each numbered zone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoginServerListController : GameUIController
{
    public Action<PluginMgr.GameServerInfo, ServerState> selectServerCb;
    /// <summary>
    /// 服务器列表
    /// </summary>
    List<PluginMgr.GameServerInfo> serverList = new List<PluginMgr.GameServerInfo>();

    /// <summary>
    /// One entry of the left pane. zoneServerList is null only for the first, "my server" entry,
    /// which the window reads as the signal to show the last-login and recommended slots instead of
    /// a list.
    /// </summary>
    struct ZoneIndex
    {
        public int index;
        public string name;
        public List<PluginMgr.GameServerInfo> zoneServerList;
    }

    int mSelectIndex = 0;
    List<ZoneIndex> zoneIndexList = new List<ZoneIndex>();
    List<string> zoneNameList = new List<string>();
    /// <summary>
    /// 服务器列表
    /// </summary>
    public List<PluginMgr.GameServerInfo> ServerList
    {
        get { return serverList; }
    }
    /// <summary>
    /// 推荐服务器
    /// </summary>
    public PluginMgr.GameServerInfo RecommendServer
    {
        // The first entry after sorting, which is the server with the latest parsable start time.
        get { return serverList.Count <= 0 ? null : serverList[0]; }
    }
    /// <summary>
    /// 最近登陆服务器
    /// </summary>
    public PluginMgr.GameServerInfo LastLoginServer
    {
        get;
        private set;
    }

    /// <summary>
    /// 设置服务器列表
    /// </summary>
    public void SetServerList(List<PluginMgr.GameServerInfo> servers)
    {
        serverList.Clear();
        if (servers != null)
        {
            serverList.AddRange(servers);
        }
        // Drops servers whose status is "3" and servers whose name starts with h or H; each name
        // is read at index 0, so names need at least one character.
        serverList.RemoveAll((serverItem) =>
        {
            return (serverItem.serverStatus == "3" || serverItem.serverName[0] == 'h' || serverItem.serverName[0] == 'H');
        });
        //排序
        serverList.Sort((s1, s2) =>
        {
            DateTime dateTimeS1;
            long st1 = DateTime.TryParse(s1.serverStartTime, out dateTimeS1) ? dateTimeS1.Ticks : 0;
            DateTime dateTimeS2;
            long st2 = DateTime.TryParse(s2.serverStartTime, out dateTimeS2) ? dateTimeS2.Ticks : 0;
            if (st1 == st2)
            {
                return 0;
            }
            else
            {
                return st1 > st2 ? -1 : 1;
            }
        });
        //上次登录
        LastLoginServer = null;
        // The loop first looks for the stored last server id. Until it finds it, it keeps the
        // initialized server with the highest lastLoginTime. Example: with A (initialized, time
        // 50) before B (id match), A is taken, then B replaces it and the loop stops. A stored id
        // of 0 or less never matches.
        long lastTime = long.MinValue;
        for (int i = 0; i < serverList.Count; i++)
        {
            if (GameLocalSetting.lastLoginServerId > 0 && serverList[i].regionId == GameLocalSetting.lastLoginServerId.ToString())
            {
                LastLoginServer = serverList[i];
                LogWrapper.LogInfo("last login server is " + LastLoginServer.regionId);
                break;
            }

            bool hasLogin = serverList[i].hasInitialized;

            if (hasLogin)
            {
                long thisTime = Convert.ToInt64(serverList[i].lastLoginTime);

                if (thisTime > lastTime)
                {
                    lastTime = thisTime;
                    LastLoginServer = serverList[i];
                }
            }
        }

        //分区
        GetZoneInformation();

    }


    /// <summary>
    /// Rebuilds zoneIndexList and zoneNameList from serverList, with the "my server" entry always
    /// at position 0. A server joins a numbered zone when its name has a space and its first word
    /// is s or S followed by an integer. The highest such number, rounded up to a multiple of ten,
    /// sets how many ten-wide zones are made, highest range first. Servers not placed go into a
    /// trailing "other" zone, which is built only if there are any.
    /// </summary>
    void GetZoneInformation()
    {
        zoneIndexList.Clear();
        int serverCount = serverList.Count;
        // addRecordList[j] marks serverList[j] as placed in a numbered zone.
        List<bool> addRecordList = new List<bool>();
        for (int i = 0; i < serverCount; i++)
        {
            addRecordList.Add(false);
        }

        ZoneIndex myServerZoneIndex;
        myServerZoneIndex.index = 0;
        myServerZoneIndex.name = LanguageMgr.languageData.login_myServer;
        myServerZoneIndex.zoneServerList = null;
        zoneIndexList.Add(myServerZoneIndex);

        int maxZoneNum = int.MinValue;
        int serverNum;
        PluginMgr.GameServerInfo serverInfo;
        for (int i = 0; i < serverCount; i++)
        {
            serverInfo = serverList[i];
            string[] s3 = serverInfo.serverName.Split(' ');
            if (s3.Length > 1)
            {
                if (s3[0][0] == 's' || s3[0][0] == 'S')
                {
                    if (int.TryParse(s3[0].Remove(0, 1), out serverNum))
                    {
                        if (serverNum > maxZoneNum)
                        {
                            maxZoneNum = serverNum;
                        }
                    }
                }
            }
        }
        int index = 1;
        if (maxZoneNum != int.MinValue)
        {
            // Example: a highest number of 23 gives 23 % 10 = 3, so it rounds up to 30 and the
            // loop makes 21-30, 11-20 and 1-10. A highest of 20 stays at 20. A highest of 0 or
            // below makes no numbered zone.
            int tempNum = maxZoneNum % 10;
            if (tempNum >= 1 && tempNum <= 9)
            {
                maxZoneNum = maxZoneNum + (10 - tempNum);
            }

            for (int i = maxZoneNum; i >= 10; i -= 10)
            {
                myServerZoneIndex = new ZoneIndex();
                myServerZoneIndex.index = index;

                int num1 = i - 9;
                int num2 = i;
                myServerZoneIndex.name = string.Format(LanguageMgr.languageData.login_zoneName, num1, num2);
                myServerZoneIndex.zoneServerList = new List<PluginMgr.GameServerInfo>();

                for (int j = 0; j < serverCount; j++)
                {
                    serverInfo = serverList[j];
                    string[] s3 = serverInfo.serverName.Split(' ');
                    if (s3.Length > 1)
                    {
                        if (s3[0][0] == 's' || s3[0][0] == 'S')
                        {
                            if (int.TryParse(s3[0].Remove(0, 1), out serverNum))
                            {
                                if (serverNum >= num1 && serverNum <= num2)
                                {
                                    myServerZoneIndex.zoneServerList.Add(serverInfo);
                                    addRecordList[j] = true;
                                }
                            }
                        }
                    }
                }
                // Empty ranges are skipped, but index still advances, so an entry's index can run
                // ahead of its position in the list; the left pane selects by position.
                if (myServerZoneIndex.zoneServerList.Count > 0)
                {
                    zoneIndexList.Add(myServerZoneIndex);
                    // Sorting after the add still changes the stored entry, because the copied
                    // struct refers to the same list object.
                    myServerZoneIndex.zoneServerList.Sort(new ServerZoneSort());
                }
                index++;
            }
        }
        //其他分区
        if (addRecordList.Exists((item) => { return !item; }))
        {
            myServerZoneIndex = new ZoneIndex();
            myServerZoneIndex.index = index;
            myServerZoneIndex.name = LanguageMgr.languageData.login_otherZone;
            myServerZoneIndex.zoneServerList = new List<PluginMgr.GameServerInfo>();

            for (int i = 0; i < serverCount; i++)
            {
                serverInfo = serverList[i];
                // The h/H check repeats the filter already applied in SetServerList.
                if (!addRecordList[i] && serverInfo.serverName[0] != 'h' && serverInfo.serverName[0] != 'H')
                {
                    myServerZoneIndex.zoneServerList.Add(serverInfo);
                }
            }
            zoneIndexList.Add(myServerZoneIndex);
        }

        // zoneNameList mirrors zoneIndexList entry for entry, so one left-pane index picks both
        // the name and the server list.
        zoneNameList.Clear();
        for (int i = 0; i < zoneIndexList.Count; i++)
        {
            string name = zoneIndexList[i].name;
            zoneNameList.Add(name);
        }

    }

    protected override void OnOpenView()
    {
        base.OnOpenView();
        // The cover mask goes up on open and comes down in OnCloseView.
        CoverMask(true);
        LoginServerListWindow window = GameView<LoginServerListWindow>();
        EventDelegate.Set(window.closeBtn.onClick, OnClickCloseViews);
        window.leftSelectOne.onSeletItemTriggerHandler = OnSelectItemTriggetHandler;
        // Selecting zone 0 shows the "my server" slots as soon as the view opens.
        OnSelectItemTriggetHandler(0);
    }

    protected override void OnCloseView()
    {
        LoginServerListWindow window = GameView<LoginServerListWindow>();
        EventDelegate.Remove(window.closeBtn.onClick, OnClickCloseViews);
        window.leftSelectOne.onSeletItemTriggerHandler -= OnSelectItemTriggetHandler;
        window.Dispose(OnClickItemHandler);
        selectServerCb = null;
        CoverMask(false);
        base.OnCloseView();
    }

    /// <summary>
    /// The parameter, not the field of the same name, picks the zone. The server0 argument is the
    /// same entry as RecommendServer.
    /// </summary>
    void OnSelectItemTriggetHandler(int mSelectIndex)
    {
        LoginServerListWindow window = GameView<LoginServerListWindow>();
        window.SetData(mSelectIndex, zoneNameList, zoneIndexList[mSelectIndex].zoneServerList, LastLoginServer, RecommendServer, serverList.Count <= 0 ? null : serverList[0], OnClickItemHandler);
    }

    /// <summary>
    /// A null server comes from an empty last-login or recommended slot; it is ignored and the view
    /// stays open.
    /// </summary>
    void OnClickItemHandler(PluginMgr.GameServerInfo serverInfo, ServerState serverState)
    {
        if (serverInfo == null)
        {
            return;
        }
        selectServerCb(serverInfo, serverState);
        SetViewActive(false);
    }

    void OnClickCloseViews()
    {
        SetViewActive(false);
    }
}

public class ServerZoneSort : IComparer<PluginMgr.GameServerInfo>
{
    #region IComparer 成员

    /// <summary>
    /// Orders servers by the integer after the first character of the first word, highest first, so
    /// "S12 A" comes before "S3 B". GetZoneInformation puts only names of that shape into numbered
    /// zones, and Int32.Parse throws on any other shape.
    /// </summary>
    public int Compare(PluginMgr.GameServerInfo x, PluginMgr.GameServerInfo y)
    {
        String[] s0 = x.serverName.Split(' ');
        int xNum = Int32.Parse(s0[0].Remove(0, 1));
        String[] s1 = y.serverName.Split(' ');
        int yNum = Int32.Parse(s1[0].Remove(0, 1));
        int r = xNum.CompareTo(yNum);
        return -r;
    }

    #endregion
}
