/*
 * Assembles an ordered list of transforms for UIAnimationWidgets to play: fixed front widgets,
 * then one pooled attribute item per non-zero value, then fixed back widgets. The
 * UIAnimationWidgets and UIPrefabPool components are fetched from this object on first use.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameAnimationShowAttr : MonoBehaviour
{

    private UIAnimationWidgets mAniWidgets = null;
    private UIPrefabPool mPrefabPool = null;

    List<AttributeAniItem> attsItem = new List<AttributeAniItem>();
    List<Transform> frontFixShowWidgets = new List<Transform>();
    List<Transform> backFixShowWidgets = new List<Transform>();
    List<Transform> showWidgets = new List<Transform>();

    /// <summary>
    /// Only clears the lists and destroys nothing; Unity also calls Reset in the editor when the
    /// component is added or reset.
    /// </summary>
    public void Reset()
    {
        attsItem.Clear();
        frontFixShowWidgets.Clear();
        backFixShowWidgets.Clear();
        showWidgets.Clear();
    }

    public enum ShowInListPosition
    {
        front,
        back,
    }

    public void AddOtherShow(Transform t, ShowInListPosition showInListPostion = ShowInListPosition.front, bool autoPlay = false)
    {
        switch (showInListPostion)
        {
            case ShowInListPosition.back:
                backFixShowWidgets.Add(t);
                break;
            case ShowInListPosition.front:
                frontFixShowWidgets.Add(t);
                break;
        }

        // Reparents the widget to this object at its local origin.
        t.parent = transform;
        t.localPosition = Vector3.zero;

        // Rebuilds showWidgets from the fixed lists alone, so attribute items from an earlier
        // AddAttrShow are dropped from this play.
        if (autoPlay)
        {
            showWidgets.Clear();
            int frontCount = frontFixShowWidgets.Count;
            for (int i = 0; i < frontCount; ++i)
            {
                showWidgets.Add(frontFixShowWidgets[i]);
            }
            int backCount = backFixShowWidgets.Count;
            for (int i = 0; i < backCount; ++i)
            {
                showWidgets.Add(backFixShowWidgets[i]);
            }
            Play();
        }

    }

    public void Play()
    {
        // A non-empty showWidgets is replayed as it stands; only an empty one is rebuilt from the
        // fixed lists.
        if (showWidgets.Count == 0)
        {
            int frontCount = frontFixShowWidgets.Count;
            for (int i = 0; i < frontCount; ++i)
            {
                showWidgets.Add(frontFixShowWidgets[i]);
            }
            int backCount = backFixShowWidgets.Count;
            for (int i = 0; i < backCount; ++i)
            {
                showWidgets.Add(backFixShowWidgets[i]);
            }
        }

        if (null == mAniWidgets)
        {
            mAniWidgets = GetComponent<UIAnimationWidgets>();
        }

        mAniWidgets.Play(showWidgets);
    }


    public void AddAttrShow(List<AttrShowAddValue> addValues, bool autoPlay = true)
    {
        showWidgets.Clear();

        if (null == mPrefabPool)
        {
            mPrefabPool = GetComponent<UIPrefabPool>();
        }

        int frontCount = frontFixShowWidgets.Count;
        for (int i = 0; i < frontCount; ++i)
        {
            showWidgets.Add(frontFixShowWidgets[i]);
        }

        // Removes zero entries from the caller's own list. For example, [+10, 0, -5] gives two
        // items, the first flagged as positive and the second not.
        addValues.RemoveAll(p => p.mAddValue == 0f);

        int realAddValueCount = addValues.Count;
        mPrefabPool.SetSpawnCount(realAddValueCount, ref attsItem);
        AttrShowAddValue value;
        AttributeAniItem item;
        for (int i = 0; i < realAddValueCount; ++i)
        {
            value = addValues[i];
            item = attsItem[i];
            item.SetData(ModuleUtility.GetGeneralEffectNameShowStr(value.mAttrType), ModuleUtility.GetGeneralEffectValueShowStr(value.mAttrType, value.mAddValue, true), value.mAddValue > 0);
            showWidgets.Add(item.transform);
        }

        int backCount = backFixShowWidgets.Count;
        for (int i = 0; i < backCount; ++i)
        {
            showWidgets.Add(backFixShowWidgets[i]);
        }

        if (autoPlay)
        {
            Play();
        }
    }
}
