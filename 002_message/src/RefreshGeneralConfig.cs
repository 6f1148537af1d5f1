/*
 * Keeps the draw mode template list from the game config data; Init must run before the list is
 * read.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefreshGeneralConfig
{
	public void Init(GameConfigData config)
	{
		mRefreshGenerals = config.refresh_general.mRefreshGenerals;
	}

    public List<RefreshGeneralTemplate> mRefreshGenerals { get; private set; } 
}
