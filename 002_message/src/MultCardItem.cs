/// <summary>
/// A flippable card slot that shows a covered back until an animation reveals a general card. Every
/// write to the private pState setter runs SetState, which toggles the selection sprite, the back
/// sprite and the lazily created card for that state. Play starts the animation and enters
/// tranFront, OnAnimationPlayToMid switches to tranBack, and OnAnimationPlayToEnd sets open and
/// reports itemIndex to the finish handler. The card face exists only after SetData has run at
/// least once.
/// </summary>
public class MultCardItem : UISelectItem
{

    public UISprite selectSpr;
    public UISprite bgSpr;
    public UnityEngine.Animation animation;
    public UnityEngine.GameObject smallHeadItem_Prefab;
    public UnityEngine.GameObject smallHeadItemContainer;
    private RefreshGeneralCardItem mRefreshGeneralCardItem;

    public enum perflopState
    {
        unopen,
        tranFront,
        tranBack,
        open,
    }


    /// <summary>
    /// This is public, but assigning it directly does not refresh the sprites; only the pState
    /// setter does that.
    /// </summary>
    public perflopState mpState;

    /// <summary>
    /// Stored by Play and read only in the open state to decide whether the selection sprite shows.
    /// </summary>
    bool isSelectPerflop;

    /// <summary>
    /// This is setter-only, and every assignment immediately reapplies the visuals through
    /// SetState.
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
    /// unopen and tranFront look the same, with the back shown and the card hidden. tranBack and
    /// open both show the card face, and only open may show the selection sprite. The card is
    /// null-checked because it is created only in SetData.
    /// </summary>
    void SetState()
    {
        switch (mpState)
        {
            case perflopState.unopen:
                NGUITools.SetActive(selectSpr.gameObject, false);
                NGUITools.SetActive(bgSpr.gameObject, true);
                if (null != mRefreshGeneralCardItem)
                {
                    NGUITools.SetActive(mRefreshGeneralCardItem.gameObject, false);
                }
                break;
            case perflopState.tranFront:
                NGUITools.SetActive(selectSpr.gameObject, false);
                NGUITools.SetActive(bgSpr.gameObject, true);
                if (null != mRefreshGeneralCardItem)
                {
                    NGUITools.SetActive(mRefreshGeneralCardItem.gameObject, false); 
                }
                break;
            case perflopState.tranBack:
                NGUITools.SetActive(selectSpr.gameObject, false);
                NGUITools.SetActive(bgSpr.gameObject, false);
                if (null != mRefreshGeneralCardItem)
                {
                    NGUITools.SetActive(mRefreshGeneralCardItem.gameObject, true);
                }
                break;
            case perflopState.open:
                NGUITools.SetActive(selectSpr.gameObject, isSelectPerflop);
                NGUITools.SetActive(bgSpr.gameObject, false);
                if (null != mRefreshGeneralCardItem)
                {
                    NGUITools.SetActive(mRefreshGeneralCardItem.gameObject, true);
                }
                break;
        }
    }

    public void Init()
    {
        pState = perflopState.unopen;
    }

    public void InitOpen()
    {
        pState = perflopState.open;
    }

    public void SetData(GeneralsTemplate gt, bool autoToPlay = false)
    {
        if (null == mRefreshGeneralCardItem)
        {
            // The card is created once and reused, so later SetData calls only refresh the same
            // child.
            UnityEngine.GameObject gengerCard = NGUITools.AddChild(gameObject, smallHeadItem_Prefab);
            mRefreshGeneralCardItem = gengerCard.GetComponent<RefreshGeneralCardItem>();
        }

        mRefreshGeneralCardItem.SetData(gt, false, true);
        // The card is hidden even if the slot is already open, and it reappears only when a later
        // state change runs SetState.
        NGUITools.SetActive(mRefreshGeneralCardItem.gameObject, false);
        if (autoToPlay)
        {
            Play(true);
        }
    }

    public void Play(bool isSelectOne = false)
    {
        // This is stored before the state change because the open state reads it to show or hide
        // the selection sprite.
        isSelectPerflop = isSelectOne;
        animation.Play();
        pState = perflopState.tranFront;
    }

    void OnAnimationPlayToMid()
    {
        pState = perflopState.tranBack;
    }

    void OnAnimationPlayToEnd()
    {
        pState = perflopState.open;
        if (onPerflopItemAnimationFinishHandler != null)
        {
            // itemIndex is not declared here, so it comes from the UISelectItem base.
            onPerflopItemAnimationFinishHandler(itemIndex);
        }
    }

    public delegate void OnPerflopItemAnimationFinishHandler(int index);
    public OnPerflopItemAnimationFinishHandler onPerflopItemAnimationFinishHandler;
}
