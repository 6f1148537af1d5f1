/// <summary>
/// The catch-monster dungeon screen. Other screens with a bought challenge count (the legion
/// stages) ask it whether the buy dialog is to show; when not, it tells the player why.
/// </summary>
public class CatchMonsterCtrl : GameUIController
{
    protected override void OnOpenView()
    {
        ShowMenu(true, OnClickClose);
    }

    protected override void OnCloseView()
    {
        ShowMenu(false);
    }

    private void OnClickClose()
    {
        SetViewActive(false);
        GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }

    /// <summary>
    /// The buy button was pressed: true while buys are left today.
    /// </summary>
    public bool IsShowNoCountBuyWhenClickBuy(int maxCanBuyCount, int hasBuyCount)
    {
        if (maxCanBuyCount <= 0)
        {
            ShowMessageTip(LanguageMgr.languageData.catchMonster_cant_buy_need_vip);
            return false;
        }
        if (hasBuyCount >= maxCanBuyCount)
        {
            ShowMessageTip(LanguageMgr.languageData.catchMonster_no_buy_count);
            return false;
        }
        return true;
    }

    /// <summary>
    /// A challenge was asked for with no challenges left: true while buys are left today.
    /// </summary>
    public bool IsShowNoCountBuyWhenGoPve(int maxCanBuyCount, int hasBuyCount)
    {
        if (maxCanBuyCount <= 0)
        {
            ShowMessageTip(LanguageMgr.languageData.catchMonster_no_fight_count_up_vip);
            return false;
        }
        if (hasBuyCount >= maxCanBuyCount)
        {
            ShowMessageTip(LanguageMgr.languageData.catchMonster_no_fight_count);
            return false;
        }
        return true;
    }
}
