/*
 * Draws one server entry. With no server it shows placeholder text. Otherwise it shows a number
 * and a name split from the server name, plus a badge chosen by the server's state, with a marker
 * for names that carry the fans text. The info and state given to SetData are kept and passed back
 * through onClickItemHandler on click.
 */
using UnityEngine;

public class ServerItem : MonoBehaviour
{
    public delegate void OnClickItemHandler(PluginMgr.GameServerInfo mServerInfo, ServerState serverState);

    /// <summary>
    /// Background tint, applied only to the empty placeholder.
    /// </summary>
    public Color bgColor = new Color(128f / 255f, 128f / 255f, 128f / 255f);
    public UISprite bgSprite;
    public GameObject contentObj;
    public UISprite spriteLeft;
    public UISprite spriteRight;
    public UILabel numberLabel;
    public UILabel nameLabel;
    public UILabel stateLabel;
    public GameObject fansServerObj;
    public UILabel momentNoLabel;

    PluginMgr.GameServerInfo mServerInfo;
    ServerState mServerState;

    public OnClickItemHandler onClickItemHandler;

    public void SetData(PluginMgr.GameServerInfo serverInfo, ServerState serverState)
    {
        // contentObj and the placeholder label are never shown together.
        NGUITools.SetActive(contentObj, serverInfo != null);
        NGUITools.SetActive(momentNoLabel.gameObject, serverInfo == null);

        mServerInfo = serverInfo;
        mServerState = serverState;

        if (serverInfo == null)
        {
            momentNoLabel.text = LanguageMgr.languageData.login_MomentNoLabel;
            bgSprite.color = bgColor;

        }
        else
        {
            if (serverInfo.serverName == null)
            {
                numberLabel.text = string.Empty;
                nameLabel.text = LanguageMgr.languageData.login_userEmpty;
                LogWrapper.LogInfo("serverInfo.serverName=null");
            }
            else
            {

                string serverName = serverInfo.serverName;
                // When the name contains the localized fans text, its last three characters are
                // cut before splitting, and the fans marker is shown further down.
                bool containsFan = serverName.Contains(LanguageMgr.languageData.login_fans);
                if (containsFan)
                {
                    serverName = serverInfo.serverName.Substring(0, serverInfo.serverName.Length - 3);
                }
                // "S5 Name" gives the number "S5" and the name "Name". Words after the second are
                // not shown, and a name with no space goes wholly into the name label.
                string[] strArr = serverName.Split(' ');
                if (strArr.Length > 1)
                {
                    numberLabel.text = strArr[0];
                    nameLabel.text = strArr[1];
                }
                else
                {
                    numberLabel.text = string.Empty;
                    nameLabel.text = serverName;
                }

                // All three badge parts are switched on first, so each state only has to hide or
                // retitle them; normal hides them all. A state outside the four cases leaves them
                // on with their previous sprites and text.
                NGUITools.SetActive(spriteLeft.gameObject, true);
                NGUITools.SetActive(spriteRight.gameObject, true);
                NGUITools.SetActive(stateLabel.gameObject, true);
                switch (serverState)
                {
                    case ServerState.normalServer:
                        NGUITools.SetActive(spriteLeft.gameObject, false);
                        NGUITools.SetActive(spriteRight.gameObject, false);
                        NGUITools.SetActive(stateLabel.gameObject, false);
                        break;
                    case ServerState.newServer:
                        spriteLeft.spriteName = "huang";
                        spriteRight.spriteName = "xinkai";
                        stateLabel.text = LanguageMgr.languageData.login_ServerStateNew;
                        break;
                    case ServerState.recommendServer:
                        spriteLeft.spriteName = "lv";
                        spriteRight.spriteName = "tuijian";
                        stateLabel.text = LanguageMgr.languageData.login_ServerStateRecommend;
                        break;
                    case ServerState.fullServer:
                        spriteLeft.spriteName = "hong";
                        spriteRight.spriteName = "baoman";
                        stateLabel.text = LanguageMgr.languageData.login_ServerStateFull;
                        break;
                }

                NGUITools.SetActive(fansServerObj, containsFan);
                // The fans marker overrides the state badge: only the left sprite stays visible,
                // set to the same sprite as the recommended state.
                if (containsFan)
                {
                    NGUITools.SetActive(spriteLeft.gameObject, true);
                    NGUITools.SetActive(spriteRight.gameObject, false);
                    NGUITools.SetActive(stateLabel.gameObject, false);
                    spriteLeft.spriteName = "lv";
                }
            }
        }
    }

    /// <summary>
    /// Called by NGUI's click message. It passes back the stored info, which is null for an empty
    /// slot.
    /// </summary>
    void OnClick()
    {
        if (onClickItemHandler != null)
        {
            onClickItemHandler(mServerInfo, mServerState);
        }
    }
}
