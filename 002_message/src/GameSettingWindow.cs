/*
 * Fills the settings window with six rows in a fixed order (background music, sound effects,
 * picture quality, announcement, exchange code, language) and tears them down again. Each row does
 * its own rendering and event wiring.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameSettingWindow : UIBasePane
{
    private const int ITEM_COUNT = 6;

    public UIButton closeBtn;

    public UIGridPlusComp grid;

    public UIPrefabPool prefabPool;

    private List<GameSettingItem> settingItems = new List<GameSettingItem>();

    public void SetData(GameSettingItem.OnButtonClickHandler onButtonClickHanlder, bool bgMusic, bool gameMusicEffct, ResolutionSetting.ResolutionMode mode, GameSettingPQ.OnSetResolution setResolution
        , bool openTranfer, LanguageType lanType, GameSettingLanguage.OnSetLanguage setLanguage)
    {
        // The lines below use indexes 0 to 5, so after this call the list must hold at least
        // ITEM_COUNT rows. The index fixes each row's role.
        prefabPool.SetSpawnCount(ITEM_COUNT, ref settingItems);
        // Each audio row receives its own flag. The other flag is passed as true, and SetState
        // does not read it for that row type.
        settingItems[0].SetData(SettingItemType.BgMusic, onButtonClickHanlder, bgMusic, true);
        settingItems[1].SetData(SettingItemType.GameMusicEffect, onButtonClickHanlder, true, gameMusicEffct);
        settingItems[2].SetData(mode, setResolution);
        settingItems[3].SetData(SettingItemType.Announcement, onButtonClickHanlder);
        settingItems[4].SetData(SettingItemType.ExchangeCode, onButtonClickHanlder);
        settingItems[5].SetData(lanType, setLanguage);
        // The exchange-code row is hidden when openTranfer is false, and the grid is then flagged
        // to lay out its rows again.
        NGUITools.SetActive(settingItems[4].gameObject, openTranfer);
        grid.repositionNow = true;
    }

    public void Dispose(GameSettingItem.OnButtonClickHandler onButtonClickHanlder, GameSettingPQ.OnSetResolution setResolution, GameSettingLanguage.OnSetLanguage setLanguage)
    {
        // Passes the same three handlers to every row, and each row removes whichever of them it
        // holds. Calling this before SetData has filled the list fails on the index.
        for (int i = 0; i < ITEM_COUNT; i++)
        {
            settingItems[i].Dispose(onButtonClickHanlder, setResolution, setLanguage);
        }
    }
}
