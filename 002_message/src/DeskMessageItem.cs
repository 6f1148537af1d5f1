/*
 * Toggles a message item between a folded and an unfolded position by playing a TweenPosition
 * forward or in reverse. While the tween runs, the item sits in transition, so clicks are ignored
 * until the tween's onFinished callback stores the final state.
 */
using UnityEngine;
public class DeskMessageItem : MonoBehaviour
{
    public  enum  ItemState
    {
        normal,
        transition,
        unfold,
        
    }
    /// <summary>
    /// 碰撞区域
    /// </summary>
    public Collider handlerCol;
    public TweenPosition tweenPos;


    ItemState mState;
    ItemState State
    {
        set
        {
            mState = value;
            SetState();
        }
    }
    /// <summary>
    /// EventDelegate.Set replaces any earlier onFinished callback, so only the callback for the
    /// latest direction stores its end state.
    /// </summary>
    void SetState()
    {
        switch (mState)
        {
            case ItemState.normal:
                tweenPos.PlayReverse();
                mState = ItemState.transition;
                EventDelegate.Set(tweenPos.onFinished, () =>
                {
                    mState = ItemState.normal;
                });
            
                break;
            case ItemState.unfold:
                tweenPos.PlayForward ();
                 mState = ItemState.transition;
                EventDelegate.Set(tweenPos .onFinished ,()=>
                    {
                        mState = ItemState.unfold ;
                    });
                break;
    }
}
    void Start()
    {
        mState = ItemState.normal;
        // The checks run in order: after the first branch sets unfold, SetState has already
        // changed mState to transition, so the second check fails and one click cannot undo
        // itself.
        UIEventListener.Get(handlerCol.gameObject).onClick = (GameObject go) =>
        {
            if (mState == ItemState.normal)
            {
                State = ItemState.unfold;
            }
            if (mState == ItemState.unfold)
            {
                State = ItemState.normal;
            }
    };
       
  
    }
   
    
}
