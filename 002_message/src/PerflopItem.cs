/*
 * A card that flips from its back to a head item through four states. Setting pState stores the
 * value and applies that state's visibility for the back sprite, selection sprite and head item.
 * Play starts the animation and enters tranFront. OnAnimationPlayToMid moves to tranBack, which
 * shows the head; OnAnimationPlayToEnd moves to open and reports itemIndex to the finish handler.
 * SetData must come first for the head item to show, since SetData creates it.
 */
using UnityEngine;

public class PerflopItem : UISelectItem
{
    public delegate void OnPerflopItemAnimationFinishHandler(int index);

    public UISprite selectSpr;
    public UISprite bgSpr;
    public Animation animation;
    public GameObject selectSprEffect;
    public GameObject bgSprEffect;
    public GameObject smallHeadItem_Prefab;
    public GameObject smallHeadItemContainer;
    private GameSmallHeadItem mSmallHeadItem;

    public enum perflopState {
        unopen = 0,
        tranFront = 1,
        tranBack = 2,
        open = 3,
    }

    public perflopState mpState;
    public OnPerflopItemAnimationFinishHandler onPerflopItemAnimationFinishHandler;

    /// <summary>
    /// Write-only, so every state change goes through SetState.
    /// </summary>
    private perflopState pState
    {
        set
        {
            mpState = value;
            SetState();
        }
    }

    /// <summary>
    /// Set by Play; only the open state uses it, to decide whether the selection sprite shows.
    /// </summary>
    private bool isSelectPerflop;

    private void SetState()
    {
        switch (mpState)
        {
            case perflopState.unopen:
                NGUITools.SetActive(selectSpr.gameObject,false);
                NGUITools.SetActive(bgSpr.gameObject,true);
                if (null!=mSmallHeadItem)
                { NGUITools.SetActive(mSmallHeadItem.gameObject, false); }
                break;
            case perflopState.tranFront:
                NGUITools.SetActive(selectSpr.gameObject,false);
                NGUITools.SetActive(bgSpr.gameObject,true);
                // bgSprEffect is hidden only here; no other state turns it back on.
                NGUITools.SetActive(bgSprEffect,false);
                if (null != mSmallHeadItem)
                { NGUITools.SetActive(mSmallHeadItem.gameObject, false); }
                break;
            case perflopState.tranBack:
                NGUITools.SetActive(selectSpr.gameObject,false);
                NGUITools.SetActive(bgSpr.gameObject,false);
                if (null != mSmallHeadItem)
                { NGUITools.SetActive(mSmallHeadItem.gameObject, true); }
                break;
            case perflopState.open:
                NGUITools.SetActive(selectSpr.gameObject,isSelectPerflop);
                NGUITools.SetActive(bgSpr.gameObject,false);
                if (null != mSmallHeadItem)
                { NGUITools.SetActive(mSmallHeadItem.gameObject, true); }
                break;
        }
    }
    public void Init()
    {
        pState = perflopState.unopen;
    }

    public void InitOpen() {
        pState = perflopState.open;
    }
    public void SetData(GameSmallHeadItemVO vo,bool autoToPlay = false)
    {
        // The head item is created once and reused by later calls.
        if (null == mSmallHeadItem)
        {
          GameObject go =   NGUITools.AddChild(this.gameObject,smallHeadItem_Prefab);
            mSmallHeadItem = go.GetComponent<GameSmallHeadItem>();
        }
      // Enlarged to 1.4 and kept hidden until the tranBack or open state shows it.
      mSmallHeadItem.gameObject.transform.localScale= new Vector3(1.4f, 1.4f,1.0f);
      mSmallHeadItem.SetData(vo, null);
      NGUITools.SetActive(mSmallHeadItem.gameObject,false);

        if (autoToPlay)
        {
            // autoToPlay starts the flip with this card marked as the selected one.
            Play(true);
        }
    }
    public void Play(bool isSelectOne=false)
    {
        isSelectPerflop = isSelectOne;
        animation.Play();
        // Entered after the animation starts; tranBack and open follow from the two handlers
        // below.
        pState = perflopState.tranFront;
    }

    private void OnAnimationPlayToMid()
    {
        pState = perflopState.tranBack;
    }

    private void OnAnimationPlayToEnd() {
        pState = perflopState.open;
        if (onPerflopItemAnimationFinishHandler != null)
        { onPerflopItemAnimationFinishHandler(itemIndex); }
    }
}
