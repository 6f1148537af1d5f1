/*
 * Shows the logged-in account and the chosen server, with rich-text markup for the server's state;
 * the select-server controller fills it through SetData and SetServer.
 */
using UnityEngine;

public class LoginSelectServerWindow : UIBasePane
{
    public UILabel accountLabel;
    public UIRichText serverRichText;
    public UIButton changeAccountBtn;
    public UIButton changeServerBtn;
    public GameObject content;
    public UIButton startGameBtn;

    public void SetData(string account)
    {
        this.accountLabel.text = account;
    }

    /// <summary>
    /// Every call enables the server change button, even with no server, in which case the select
    /// prompt is shown.
    /// </summary>
    public void SetServer(PluginMgr.GameServerInfo serverInfo, ServerState serverState)
    {
        changeServerBtn.isEnabled = true;
        if (serverInfo == null)
        {
            this.serverRichText.text = LanguageMgr.languageData.login_selectServerStr;
        }
        else
        {
            string serverName = serverInfo.serverName;
            // A fans server name has its last three characters cut off before display.
            if (serverName.Contains(LanguageMgr.languageData.login_fans))
            {
                serverName = serverName.Substring(0, serverName.Length - 3);
            }

            // Normal shows the bare name, and the other listed states append the localized state
            // label in styled markup. A state not listed here leaves the text unchanged.
            switch (serverState)
            {
                case ServerState.normalServer:                
                    this.serverRichText.text = serverName;
                    break;
                case ServerState.newServer:
                    this.serverRichText.text = serverName + string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><gradient topColor='#efd651' bottomColor='#843607'><effect style='outline' color='#0000007f' x='2' y='2'> {0}</effect></gradient></font>", LanguageMgr.languageData.login_ServerStateNew);
                    break;
                case ServerState.recommendServer:
                    this.serverRichText.text = serverName + string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><gradient topColor='#9daa2f' bottomColor='#434f09'><effect style='outline' color='#0000007f' x='2' y='2'> {0}</effect></gradient></font>", LanguageMgr.languageData.login_ServerStateRecommend);
                    break;
                case ServerState.fullServer:
                    this.serverRichText.text = serverName + string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><gradient topColor='#ff3600' bottomColor='#7b1500'><effect style='outline' color='#0000007f' x='2' y='2'> {0}</effect></gradient></font>", LanguageMgr.languageData.login_ServerStateFull);
                    break;
                case ServerState.fansServer:
                    this.serverRichText.text = serverName + string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#ffffff'><gradient topColor='#ff4a76' bottomColor='#ffffff'><effect style='outline' color='#0000007f' x='2' y='2'> {0}</effect></gradient></font>", LanguageMgr.languageData.login_ServerStateFans);
                    break;
            }


        }
    }
}
