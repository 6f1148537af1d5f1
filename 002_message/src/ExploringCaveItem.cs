/*
 * Draws one cave tile on the exploring map. SetData shows or hides each marker from the cave's
 * state and keeps the cave, so a click can pass it to onClickExploringCaveHandler.
 */
using UnityEngine;

public class ExploringCaveItem: MonoBehaviour
{
    public GameObject gwObject;
    public GameObject overObject;
    public UIRichText factionName;
    public UIRichText name;
    public GameObject protectObject;
    public GameObject haveRobObject;
    public GameObject fightEffect;
    public GameObject bgEffect;
    public UISprite caveIcon;
    public GameObject selfNameBgSpr;
    private ExploringCave mCave;

    private Vector2 overSerfacPos = new Vector2(18f,-42f);
    private Vector2 noSerFacPos = new Vector2(0f, -42f);

    public delegate void OnClickExploringCaveHandler(ExploringCave c);
    public OnClickExploringCaveHandler onClickExploringCaveHandler;

    public void SetData(ExploringCave c, long selfId,int selfSerId)
    {
        mCave = c;

        // An ownerId of 0 shows the empty-area label. Otherwise the label shows the owner's level
        // and name, coloured by the quality of the owner's main general.
        if (c.ownerId == 0)
        {
            name.text = "<font size='22' color='#A07F69'>" + LanguageMgr.languageData.exploring_unInarea + "</font>";
        } else
        {
            name.text = string.Format("<font name='Arial' size='16' color='#ffffff'><effect style='outline' color='#3a19007f' x='1' y='1'>Lv.{0}</effect></font>{1}", 
                c.ownerLevel, c.ownerName + (selfSerId != c.serverId ? ("S" + c.serverId) : string.Empty));
            name.fontColor = CardUtil.GetGeneralCardTextColor(c.ownerMainGeneral.mQua);
        }
        
        // The background effect shows only on the cave the local player owns.
        NGUITools.SetActive(bgEffect, c.ownerId == selfId);
        NGUITools.SetActive(fightEffect, c.isInBattle);
        factionName.text = c.factionName + "<font name='Arial' size='20'>"
            + (selfSerId != c.serverId ? ("·S" + c.serverId) : string.Empty) + "</font>";
        // The faction label sits 18 units further right when isOverSer is set, and at x = 0 when
        // it is not.
        factionName.transform.localPosition = c.isOverSer ? overSerfacPos : noSerFacPos;
        // The faction name is hidden when the cave has no owner or its factionId is 0.
        NGUITools.SetActive(factionName.gameObject, (c.ownerId != 0 && c.factionId != 0));


        NGUITools.SetActive(protectObject, c.haveProtectTime > 0);
        NGUITools.SetActive(gwObject, c.cGCount > 0);
        caveIcon.spriteName = CardUtil.GetExploringCaveIcon(c.caveTemplate.exploringCaveIconType);
        caveIcon.MakePixelPerfect();
        NGUITools.SetActive(overObject, c.isOverSer);
        NGUITools.SetActive(haveRobObject, c.haveRobCDTime > 0);
    }

    /// <summary>
    /// NGUI sends OnClick to the object. Without a handler the click is ignored.
    /// </summary>
    void OnClick()
    {
        if (onClickExploringCaveHandler != null)
        {
            onClickExploringCaveHandler(mCave);
        }
    }

}
