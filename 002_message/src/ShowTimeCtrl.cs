using UnityEngine;
using System;

/// <summary>
/// Show Time Control.This is a timer which could hide gameobject when timer finished
/// </summary>
public class ShowTimeCtrl : MonoBehaviour {

    /// <summary>
    /// call the Func when timer finish.
    /// </summary>
    public Func<GameObject,bool> callback;
    /// <summary>
    /// timer interval
    /// </summary>
    public float showTime = 1f;

    /// <summary>
    /// accumilated time
    /// </summary>
    public float accumulatedTime; 


    /// <summary>
    /// pause timer flag prop
    /// </summary>
    /// <value><c>true</c> if is pause; otherwise, <c>false</c>.</value>
    public bool IsPause { get; set;}

    /// <summary>
    /// The timer hides the object, calls callback, then restarts from zero; the callback's return
    /// value is ignored.
    /// </summary>
    void Update() {
        // return if flag is true
        if (IsPause)
            return;
        
        // Time counts while the object stays active, so re-enabling it starts the next period from
        // zero.
        if(showTime <= accumulatedTime)
        {
            //show time end,the logic goes here
            NGUITools.SetActive(transform.gameObject, false);// default hide the gameObject when timer finsihed
            if (callback != null)
            {
                callback(transform.gameObject);
            }
            accumulatedTime = 0;
        }
        else
        {   
            //record dt
            accumulatedTime += Time.deltaTime;
        }
    }
}
