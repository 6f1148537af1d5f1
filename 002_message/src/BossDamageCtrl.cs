/*
 * Spreads floating world-boss damage texts over time. RefreshBossAttacked gives each damage entry
 * a due time within timePeriod seconds, with some random jitter. Update advances a clock and
 * spawns a pooled text for each entry that has come due, then fires onPlayDamageTxtAnim. When a
 * text's animation ends it is hidden and returned to the pool. showInfoList and showTimeList are
 * parallel lists sorted by falling due time, so the latest entry due is at the end.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BossDamageCtrl : MonoBehaviour
{
    public BossDamageTxtPool pool;
    public Vector2 posRectMin;
    public Vector2 posRectMax;
    /// <summary>
    /// Total seconds over which one batch of damage entries is spread.
    /// </summary>
    public float timePeriod = 5f;//飘字期限
    /// <summary>
    /// Seconds elapsed since the last RefreshBossAttacked; due times are compared against this.
    /// </summary>
    public float timeFlag;
    public Action<WorldBossPlayerDamageInfo> onPlayDamageTxtAnim;
    /// <summary>
    /// Same index as showTimeList; both lists are always added to and removed from together.
    /// </summary>
    List<WorldBossPlayerDamageInfo> showInfoList = new List<WorldBossPlayerDamageInfo>();
    List<float> showTimeList = new List<float>();


    public bool clickTest;
    public int testDataCount = 10;

    void Update()
    {
        // Acts as a one-shot trigger: it is cleared at once and feeds one batch of random test
        // data.
        if(clickTest)
        {
            clickTest = false;
            RefreshBossAttacked(TestData());
        }
        // The clock only runs while entries are pending, so it stops once a batch has been fully
        // shown.
        if(showTimeList.Count > 0)
        {
            timeFlag += Time.deltaTime;
            // Walks from the end because the earliest due times sit there, and removing the last
            // item keeps the lower indices valid.
            for(int i = showTimeList.Count - 1; i >= 0; --i)
            {
                if(timeFlag > showTimeList[i])
                {
                    CreateDamage(showInfoList[i]);
                    showTimeList.RemoveAt(i);
                    showInfoList.RemoveAt(i);
                }
                else
                {
                    // Every entry before this one has a later due time, so the scan can stop at
                    // the first entry that is not yet due.
                    break;
                }
            }
        }
    }

    List<WorldBossPlayerDamageInfo> TestData()
    {
        List<WorldBossPlayerDamageInfo> vectory = new List<WorldBossPlayerDamageInfo>();
        for (int i = 0; i < testDataCount; i++)
        {
            ShowUserInfo user = new ShowUserInfo(null, "玩家名字" + i);
            WorldBossPlayerDamageInfo damageInfo = new WorldBossPlayerDamageInfo(user, UnityEngine.Random.Range(100,1000), 0);
            vectory.Add(damageInfo);
        }
        return vectory;
    }

    /// <summary>
    /// Drops pending entries and hides and recycles every text on screen.
    /// </summary>
    public void Reset()
    {
        showInfoList.Clear();
        showTimeList.Clear();
        pool.RecycleAll((oj) =>
        {
            NGUITools.SetActive(oj, false);
        }
        );
    }


    public void RefreshBossAttacked(List<WorldBossPlayerDamageInfo> damageInfos)
    {
        // Example: 5 entries with timePeriod 5 gives times 1 and jitter of up to 0.4. Neighbouring
        // due times then differ by at least 0.2 s, so the list stays in order. An empty list adds
        // nothing and only clears what was pending.
        float times = timePeriod / damageInfos.Count;
        float shake = times * 0.4f;
		showInfoList.Clear ();
		showTimeList.Clear ();
       // Filling from the last entry down puts damageInfos[n-1] at index 0 with due time
       // times*(n-1), and damageInfos[0] last with due time near 0. A negative jitter can make
       // that first entry due on the very next Update.
       for (int i = damageInfos.Count -1; i >= 0; i--)
        {
            //展示时间稍微震荡
            float extraTimeValue = UnityEngine.Random.Range(-shake, shake);
            showInfoList.Add(damageInfos[i]);
            showTimeList.Add(times*i + extraTimeValue);
        }
       timeFlag = 0f;
    }


    void CreateDamage(WorldBossPlayerDamageInfo info)
    {
        var anim = pool.Create<UIBossTxtAnim>(GenPos());
        Color movGenColor = Color.blue;
        // Falls back to blue when the player has no general template; otherwise the color follows
        // the general's quality.
        if (info.mDamagePlayer.mGeneralsTemplate != null)
            movGenColor = CardUtil.GetGeneralCardTextColor(info.mDamagePlayer.mGeneralsTemplate.mQua);
        anim.SetData(info.mDamage, info.mDamagePlayer.mName, movGenColor);
        anim.gameObject.SetActive(true);
        anim.PlayAnim();
        // The end callback hides the text and returns it to the pool so it can be reused.
        anim.onAnimEnd = OnFinishTxtAnim;
        anim.transform.localScale = Vector3.one;
        if (onPlayDamageTxtAnim != null)
            onPlayDamageTxtAnim(info);
    }

    private Vector3 GenPos()
    {
       // Picks a random local position inside the rectangle between posRectMin and posRectMax, on
       // z 0.
       return new Vector3(
           UnityEngine.Random.Range(posRectMin.x, posRectMax.x),
           UnityEngine.Random.Range(posRectMin.y, posRectMax.y),
           0f);
    }

    void OnFinishTxtAnim(GameObject goTxt)
    {
        goTxt.SetActive(false);
        pool.Recycle(goTxt);
    }
}
