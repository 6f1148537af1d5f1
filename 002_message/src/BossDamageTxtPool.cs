/*
 * Pools GameObjects cloned from a single prefab. Create takes the first free object, or makes a
 * new child of the pool, then sets its local position and records it as in use. Recycle and
 * RecycleAll move objects back to the free list, and DestroyAll destroys everything in both lists.
 * The pool never shows or hides objects; callers do that.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BossDamageTxtPool : MonoBehaviour
{
    public GameObject prefab;
    public List<GameObject> usebleList; //可用的UIPoolItem
    public List<GameObject> usingList;  //正在使用的UIPoolItem


    /// <summary>
    /// 在池子里面创建一个新的对象出来
    /// </summary>
    public T Create<T>(Vector3 pos) where T :MonoBehaviour
    {
        GameObject go = Create(pos);
        return go.GetComponent<T>();
    }

    public GameObject Create(Vector3 pos)
    {
        GameObject go;
        if (usebleList.Count == 0)
        {
            // With no free object and no prefab, null is returned and nothing is recorded.
            if (prefab == null)
            {
                return null;
            }
            go = Instantiate(prefab) as GameObject;
            // New clones are parented to the pool, so the local position set below is relative to
            // it.
            go.transform.parent = transform;
        }
        else
        {
            // Free objects are reused from the front of the list.
            go = usebleList[0];
            usebleList.RemoveAt(0);
        }
        go.transform.localPosition = pos;
        usingList.Add(go);
        return go;
    }

    //回收某一个
    public void Recycle(GameObject oj)
    {
        // A null object is ignored.
        if (oj == null)
        {
            return;
        }
        usingList.Remove(oj);
        usebleList.Add(oj);
    }

    /// <summary>
    /// 全部回收
    /// </summary>
    public void RecycleAll(Action<GameObject> action)
    {
        // Walks backwards so that RemoveAt does not shift the items still to be visited. The
        // action runs on each object before it moves to the free list.
        for (int i = usingList.Count - 1; i >= 0; --i)
        {
            GameObject go = usingList[i];
            if(action != null)
                action(go);
            usebleList.Add(go);
            usingList.RemoveAt(i);
        }
    }

    /// <summary>
    /// 将所有
    /// </summary>
    public void DestroyAll()
    {
        for (int i = 0; i < usebleList.Count; ++i)
        {
            Destroy(usebleList[i]);
        }
        for (int i = 0; i < usingList.Count; ++i)
        {
            Destroy(usingList[i]);
        }
        usingList.Clear();
        usebleList.Clear();
    }
}
