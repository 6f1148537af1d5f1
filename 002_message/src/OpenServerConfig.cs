/*
 * Holds the list of day templates taken from the game configuration data.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpenServerConfig
{
    public List<DayOpenServerTemplate> mInfos{get;private set;}

    public OpenServerConfig()
    {
    }

    public void Init(GameConfigData config)
    {
        mInfos = config.open_server.mDays;
    }
}
