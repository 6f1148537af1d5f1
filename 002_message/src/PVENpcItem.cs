/*
 * Shows one PVE NPC as a selectable icon. SetData sizes the border, background and head by NPC
 * type. It shows the head when unlocked or askSpr when locked, fills the star control from the
 * level count and earned stars, and marks locked NPCs as disabled. The selection override scales
 * and lifts the icon with tweens and toggles the effect. Clicks on enabled items pass the
 * transform to onClickStationItemHandler.
 */
using System;

using UnityEngine;
using Logic;

/// <summary>
/// pve npc对象说明.
/// </summary>
public class PVENpcItem : UISelectItem
{
    private PveNpc mNpc;

    public CardHeadTexture npcIcon;
  
    public UISprite bgSpr;

    public UISprite askSpr;

    public UISprite bgBorder;

    public PVENpcStarValueItem starValueItem;


    public delegate void OnClickStatationItemHandler(Transform t);
    public OnClickStatationItemHandler onClickStationItemHandler;

    public Transform scaleObject;

    public GameObject effectObje;


    public bool showAni
    {
        get;
        set;
    }

    public void SetData(PveNpc npc , bool locked)
    {
        mNpc = npc;
        // A type other than these three keeps the previous sprite and sizes.
        switch(npc.mType)
        {
            case PveNpcType.PNT_Boss:
                bgBorder.spriteName = "putongfuben_fenbendengjikuang_boss";
                bgBorder.width = 150;
                bgBorder.height = 137;
                npcIcon.headTexture.width = 110;
                bgSpr.width = 110;
                bgSpr.height = 110;
                break;

            case PveNpcType.PNT_Elite:
                bgBorder.spriteName = "putongfuben_fenbendengjikuang_putong";
                bgBorder.width = 140;
                bgBorder.height = 142;
                npcIcon.headTexture.width = 120;
                bgSpr.width = 120;
                bgSpr.height = 120;
                break;

            case PveNpcType.PNT_Normal:
                bgBorder.spriteName = "putongfuben_fenbendengjikuang_jiandan";
                bgBorder.width = 137;
                bgBorder.height = 139;
                npcIcon.headTexture.width = 120;
                bgSpr.width = 120;
                bgSpr.height = 120;
                break;    
        }
        NGUITools.SetActive(npcIcon.gameObject, !npc.mLocked);
        NGUITools.SetActive(askSpr.gameObject, npc.mLocked);
        if(!npc.mLocked)
        {
            npcIcon.SetData(npc.mHead,"UI/HeadIcon/",3);
        }
        // The star count shown is the number of levels; the filled count is the stars earned.
        starValueItem.SetData(npc.mLevels.Count,npc.GetNpcSatrCount());
        if(npc.mLocked)
        {
            state = UISelectItem.State.disable;
        }
        else
        {
            state = State.normal;
        }
        // The effect shows for every enabled item, not only a selected one.
        NGUITools.SetActive(effectObje, state!= State.disable);
    }

    protected override void OnSelecedHandler(bool select)
    {
        // showAni picks a visible 0.1 second tween or a near-instant 0.001 second one. A selected,
        // enabled item goes to full scale; anything else shrinks to 0.7.
        TweenScale.Begin(scaleObject.gameObject, showAni ? 0.1f : 0.001f, select && state!= UISelectItem.State.disable ?new Vector3(1.0f,1.0f,1.0f):new Vector3(0.7f,0.7f,1.0f));

		// A selected, enabled item is raised 28 units; anything else returns to the origin.
		TweenPosition.Begin(scaleObject.gameObject, showAni? 0.1f : 0.001f, select && state != State.disable ?new Vector3(0f,28f,0f):Vector3.zero);

        NGUITools.SetActive(effectObje, select && state!= UISelectItem.State.disable);
    }

    protected override void OnDisableHandler()
    {
        // Gives a disabled item the same look as the locked branch of SetData.
        NGUITools.SetActive(askSpr.gameObject, true);
        NGUITools.SetActive(npcIcon.gameObject,false);
    }

    protected override void OnClick()
    {	
        // Disabled items ignore clicks entirely.
        if(state == State.disable)
		    {
		    	return;
		    }
        if(onClickStationItemHandler!=null)
        {      
            onClickStationItemHandler(transform);
        }
    }
}
