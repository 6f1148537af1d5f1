/*
 * Plays a staggered slide-in for a grid's items. Play hides every item and works out a visit order
 * and a delay step for each one, then starts one SelfShowFinish coroutine per item. Each coroutine
 * waits, shows its item offset sideways by distance, and moves it back to its own local position
 * with iTween. Only the last cell's coroutine calls AnimationFinish on completion, which reports
 * false to effChangeHandle after Play reported true.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Grid 子集动画播画
/// </summary>
public class GridItemsEffComp : MonoBehaviour {

    public delegate void EffectChangeActive(bool active);
    
    /// <summary>
    /// 动画开始时传入true,动画结束时传入false
    /// </summary>
    public EffectChangeActive effChangeHandle;


    /// <summary>
    /// Eff动画类型
    /// </summary>
    public iTween.EaseType effectEaseType = iTween.EaseType.linear;

    /// <summary>
    /// 播放动画持续时间
    /// </summary>
    public float effDur = 0.4f;

    /// <summary>
    /// 动画播画的距离
    /// </summary>
    public float distance = 842f;

    /// <summary>
    /// 动画停止后的角度偏移量 
    /// </summary>
    public float rotation = 0;   

    /// <summary>
    /// 动画终止后 偏移方向量 
    /// </summary>
    public string rotationBy = "z";     
  
     

    /// <summary>
    /// Grid列数
    /// </summary>
    public int column = 5;

    /// <summary>
    /// 交错向量index  <=构成列数的值交错动画才有效
    /// </summary>
    public int interlaceIndex = 2;

    /// <summary>
    /// 交错时间 <=交错动画才有效
    /// </summary>
    public float interlaceDur = 0.08f;

    public int effctCount = 10;                 //特效个数 

    /// <summary>
    /// 播放子集动画
    /// </summary>
    /// <param name="forward">false,向里滑动 true,向外滑动</param>
    /// <param name="animationItemList">一组动画Item</param>
    public void Play(bool forward, BetterList<Transform> animationItemList)
    {
        if(effChangeHandle != null)
        {
            effChangeHandle(true);
        }
        if (interlaceIndex < 0)
        {
            throw (new Exception("interlaceIndex value must not less than zero! "));
        }
        if (null == animationItemList || 0 == animationItemList.size)
        {
            return;
        }
        int total = animationItemList.size;
        // Rows are rounded up, with at least one row kept. For example, 7 items in 5 columns give
        // (7 + 4) / 5 = 2 rows.
        int row = Mathf.Max((total + column - 1) / column, 1);

        foreach (Transform trans in animationItemList)
        {
            NGUITools.SetActive(trans.gameObject, false);
        }

        // A forward run walks every cell of the full grid, empty ones included, so each row can be
        // visited right to left.
        int totalCount = (forward == false) ? total : row * column;

        if(interlaceIndex > column)
        {
            interlaceIndex = column;
        }
        for (int i = 0; i < totalCount; i++)
        {
            int rowIndex = i / column;    
           
            // Forward runs mirror each row. With 5 columns, i = 0 gives item 4, i = 4 gives item
            // 0, and i = 5 gives item 9.
            int itemIndex = (forward == false) ? i : (rowIndex + 1) * column - i % column - 1;

            // In a forward run, empty cells of the last row are skipped; the loop goes on to the
            // remaining cells in that row.
            if(itemIndex > total - 1)
            {
                continue;
            }
            // The last visited cell always holds an item. Backward it is total - 1. Forward it is
            // the first item of the last row: with 7 items in 2 rows, i = 9 maps to item 5.
            int animLastIndex = (forward == false) ? total - 1 : row * column - 1;

            // The delay step is rowIndex * interlaceIndex plus the visit position in the row. With
            // interlaceIndex 2, the third visit of the second row waits (1 * 2 + 2) * 0.08 = 0.32
            // s.
            if(i == animLastIndex)
            {
                //最后一组动画播放完毕后 修改相关状态 
                StartCoroutine(SelfShowFinish(animationItemList[itemIndex], rowIndex * interlaceIndex + i % column,forward, new EventDelegate.Callback(AnimationFinish)));
            }
            else
            {
                StartCoroutine(SelfShowFinish(animationItemList[itemIndex], rowIndex * interlaceIndex + i % column,forward));
            }
           
        }
    }

    private void AnimationFinish()
    {
        if(effChangeHandle != null)
        {
            effChangeHandle(false);
        }
    }


    /// <summary>
    /// Puts the item distance away and uses NGUI tweens to move it back to its original local
    /// position after interlaceDur * i.
    /// </summary>
    private void TweenItemsHandler(Transform t ,int i ,bool forward,bool callComp)
    {
        Vector3 vector = t.transform.localPosition;
        t.transform.localPosition = new Vector3(vector.x + (forward == false ? distance : -distance), vector.y, vector.z);
        
        if (callComp)
        {
            TweenPosition tp = TweenMethod.TweenPanelPosition(t, effDur, new Vector3(vector.x + (forward == false ? distance : -distance), vector.y, vector.z), vector, AnimationFinish);
            tp.delay = interlaceDur * i;
        }
        else
        {
            TweenPosition tp = TweenMethod.TweenPanelPosition(t, effDur, new Vector3(vector.x + (forward == false ? distance : -distance), vector.y, vector.z), vector);
            tp.delay = interlaceDur * i;
        }
        
    }
    /// <summary>
    /// 单个完成的动画 之后会执行回调
    /// </summary>
    System.Collections.IEnumerator SelfShowFinish(Transform t, int i,bool forward, EventDelegate.Callback finCall = null)
    {
        // The item stays hidden until its turn, then appears at the offset position.
        yield return new WaitForSeconds(interlaceDur * i);
        NGUITools.SetActive(t.gameObject, true);
        
        Vector3 vector = t.transform.localPosition;
        t.transform.localPosition = new Vector3(vector.x + (forward == false ? distance : -distance), vector.y, vector.z);
        if (finCall != null)
        {
            // iTween sends the oncomplete name as a message to this component's object, which is
            // how AnimationFinish is reached. finCall is only tested for null.
            iTween.MoveTo(t.gameObject, iTween.Hash("position", vector, "islocal", true, "time", effDur, "easetype", effectEaseType, "oncomplete", "AnimationFinish", "oncompletetarget", gameObject));
        }
        else
        {
            iTween.MoveTo(t.gameObject, iTween.Hash("position", vector, "islocal", true, "time", effDur, "easetype", effectEaseType));
        }

       
        if (rotation != 0)
        {
            // RotateFrom turns the item from the given angle on the rotationBy axis back to its
            // current rotation, with the sign reversed for backward runs.
            iTween.RotateFrom(t.gameObject, iTween.Hash(rotationBy, forward == false ? -rotation : rotation, "time", effDur, "easetype", effectEaseType));
        }
        
    }
  
}
