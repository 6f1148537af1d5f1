/*
 * Controls the prop detail popup. A caller sets either an owned item or a shop item, which also
 * picks the state the window is filled from, and then opens the view. propDetailState chooses
 * between a single confirm button and a close plus go-give pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropInfoController : GameUIController
{
	public ControllerVoidDelegate onGoGiveHandler;

    PropItemVO mPropItemVO;
    PropShopItemVO mPropShopItemVO;

    enum PropInfoState
    { 
        normal,
        shop,
    }

    PropInfoState state;

    public enum PropDetailState 
    { 
        know,
        goGive,
    }

    public PropDetailState propDetailState;

    /// <summary>
    /// Setting either item switches state, so the last one set before opening decides what is
    /// shown.
    /// </summary>
    public PropItemVO propItemVO { 
        set {
            mPropItemVO = value;
            state = PropInfoState.normal;
        }
    }
    public PropShopItemVO propShopItemVO { 
        set {
            mPropShopItemVO = value;
            state = PropInfoState.shop;
        }
    }

	public PropInfoController()
	{

	}

	protected override void OnOpenView()
	{
		CoverMask(true);
        PropInfoWindow mView = GameView<PropInfoWindow>();
        switch (state)
        {
            case PropInfoState.normal:
                mView.SetData(mPropItemVO);
                break;
            case PropInfoState.shop:
                mView.SetData(mPropShopItemVO);
                break;
        }
       
        // The default is confirm only; goGive hides confirm and shows close and go-give.
        // propDetailState is not reset here, so it carries over to later openings.
        NGUITools.SetActive(mView.confirmBt.gameObject, true);
        NGUITools.SetActive(mView.closedBt.gameObject, false);
        NGUITools.SetActive(mView.goGiveBt.gameObject, false);
        if (propDetailState == PropDetailState.goGive)
        {
            NGUITools.SetActive(mView.confirmBt.gameObject, false);
            NGUITools.SetActive(mView.closedBt.gameObject, true);
            NGUITools.SetActive(mView.goGiveBt.gameObject, true);
        }
        EventDelegate.Set(mView.confirmBt.onClick, OnCloseThis); 
		EventDelegate.Set(mView.closedBt.onClick, OnCloseThis); 
		EventDelegate.Set(mView.goGiveBt.onClick, OnGoGiveItem); 
	}

	protected override void OnCloseView()
	{
		CoverMask(false);
        PropInfoWindow mView = GameView<PropInfoWindow>();
		EventDelegate.Remove(mView.confirmBt.onClick, OnCloseThis);
		EventDelegate.Remove(mView.closedBt.onClick, OnCloseThis);
		EventDelegate.Remove(mView.goGiveBt.onClick, OnGoGiveItem);
    }

    void OnCloseThis()
    {
        SetViewActive(false);
    }

	void OnGoGiveItem()
	{
		// The handler runs at most once and is then cleared, so later clicks do nothing until a
		// caller assigns it again; the popup itself stays open.
		if (onGoGiveHandler != null)
		{
			onGoGiveHandler();
			onGoGiveHandler = null;
		}
	}
}
