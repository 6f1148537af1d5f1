/*
 * Lays five cultivation items along an AnimationCurve and animates one of them to the middle. An
 * item at sample point t sits at x = xPoint·t and y = yPoint·curve(t), with scale 1 −
 * scalePoint·curve(t). The center item is at t = 0.5, and the others take fixed offsets from
 * tables chosen by how many items lie on each side. Init must run before selectShowType, because
 * it spawns the items and sets the first center.
 */
using UnityEngine;
using System.Collections.Generic;
public class SpiritualityCircleAniContainer :MonoBehaviour {

    public delegate void OnFinishCenterItemHandler();
    const int showCount = 5;

    public AnimationCurve aniCurve;
    public UIPrefabPool aniItemPrefabPool;
    public OnFinishCenterItemHandler onFinishCenterItemHandler;
    public float xPoint=100f;
    public float yPoint=100f;
    public float scalePoint=1.4f;

    int centerIndex;

    /// <summary>
    /// Each table is picked by the number of items on one side. The left side uses the values
    /// directly and the right side uses 1 minus them, mirroring around 0.5.
    /// </summary>
    float[] fourPoints = new float[]{ 0.1f,0.18f,0.27f,0.37f};
    float[] threePoints = new float[] { 0.13f, 0.22f, 0.32f };
    float[] twoPoints = new float[] { 0.18f, 0.32f };
    float[] onePoints = new float[] { 0.32f };

    List<SpirituaAniShowItem> spItems = new List<SpirituaAniShowItem>();
    public void Init(List<CultivationTemplate> tempList,CultivationLevelType type) {
        aniItemPrefabPool.SetSpawnCount(showCount, ref spItems);
        
        // For example, a type value of 2 gives centerIndex 3.
        centerIndex = showCount-(int)type;
        LogWrapper.LogInfo("centerIndex"+centerIndex);
        float samplePoint = 0f;
        SpirituaAniShowItem saItem;
        for (int i = 0; i < showCount; i++) {
            saItem = spItems[i];
            // Items show the templates in reverse, with item i getting tempList[4 − i], so
            // tempList needs at least five entries.
            saItem.SetData(i, tempList[showCount-i-1]);
            samplePoint = GetSamplePoint(i);
            saItem.transform.localPosition = new Vector3(xPoint * samplePoint, yPoint * aniCurve.Evaluate(samplePoint));
            saItem.transform.localScale = new Vector3(1f - scalePoint * aniCurve.Evaluate(samplePoint), 1f - scalePoint * aniCurve.Evaluate(samplePoint));
            saItem.samplePoint = samplePoint;
            // Runs on every pass; the states from the last pass are what remain.
            SetCenterItemState();
        }
    }

    public CultivationLevelType selectShowType {
        set {
            // When the center does not change, nothing animates but the finish handler still
            // fires.
            int index = showCount-(int)value;
            if (index != centerIndex) {
                centerIndex = index;
                CenterSomeItem();
            } else if(onFinishCenterItemHandler!=null){
                onFinishCenterItemHandler();
            }
            LogWrapper.LogInfo(value+"类型"+centerIndex);
        }
    }

    void CenterSomeItem() {
        for (int z = 0; z < showCount; z++) {
            SpirituaAniShowItem saItem = spItems[z];
            saItem.styleState = SpirituaAniShowItem.state.normal.ToString();
            float samplePoint = GetSamplePoint(z);
            // Each tween runs 0.5 seconds from the stored samplePoint. samplePoint is set to the
            // target right away, so a new call starts from the last targets, not from the
            // on-screen positions.
            UITweenValue twValue = UITweenValue.Begin(saItem.gameObject, 0.5f, saItem.samplePoint, samplePoint, delegate (float value) {
                saItem.transform.localPosition = new Vector3(xPoint * value, yPoint * aniCurve.Evaluate(value));
                saItem.transform.localScale = new Vector3(1f - scalePoint * aniCurve.Evaluate(value), 1f - scalePoint * aniCurve.Evaluate(value));
            });
            saItem.samplePoint = samplePoint;
            EventDelegate.Set(twValue.onFinished,delegate () {
                // All tweens share one duration, and only item 4's finish applies the center style
                // and fires the handler, so it fires once per call.
                if (saItem.index == (showCount-1)) {
                    SetCenterItemState();
                    if (onFinishCenterItemHandler != null) {
                        onFinishCenterItemHandler();
                    }
                }
            });
        }
    }

    /// <summary>
    /// For centerIndex 2: index 0 gives 0.18, index 3 gives 1 − twoPoints[1] = 0.68 and index 4
    /// gives 1 − 0.18 = 0.82. For centerIndex 0, index 1 gives 1 − fourPoints[3] = 0.63.
    /// </summary>
    float GetSamplePoint(int index) {
        if (index == centerIndex) {
            return 0.5f;
        }
        switch (centerIndex) {
            case 0:
                if (index > centerIndex) {
                    return 1f-fourPoints[(fourPoints.Length - index)];
                }
                break;
            case 1:
                if (index < centerIndex) {
                    return onePoints[index];
                } else {
                    return 1f-threePoints[(threePoints.Length + centerIndex-index)];
                }
            case 2:
                if (index < centerIndex) {
                    return twoPoints[index];
                } else {
                    return 1f - twoPoints[(twoPoints.Length + centerIndex - index)];
                }
            case 3:
                if (index < centerIndex) {
                    return threePoints[index];
                } else {
                    return 1f - onePoints[(onePoints.Length + centerIndex - index)];
                }
            case 4:
                if (index < centerIndex) {
                    return fourPoints[index];
                }
                    break;
        }

        // Reached for a centerIndex outside 0 to 4, which puts every item at the middle.
        return 0.5f;
    }

    /// <summary>
    /// Exactly one item gets the center style and the rest are reset to normal.
    /// </summary>
    void SetCenterItemState() {
        for (int i = 0; i < showCount; i++) {
            if (i == centerIndex) {
                spItems[i].styleState = SpirituaAniShowItem.state.center.ToString();
            } else {
                spItems[i].styleState = SpirituaAniShowItem.state.normal.ToString();

            }
        }
    }
}
