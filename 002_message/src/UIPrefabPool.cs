/*
 * Keeps a pool of game_Prefab copies as children of this object, each named by its spawn index,
 * and shows only as many as a caller asks for, hiding the rest. The list methods fill a caller's
 * list with component T from the visible copies, either in one call or spread over frames from a
 * coroutine. The single-object method keeps one visible copy in spawnOneObject, and the list
 * methods fold that copy back into the pool before resizing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


public class UIPrefabPool : MonoBehaviour {
    public GameObject game_Prefab;

    private List<GameObject> spawnObjects;

    private GameObject spawnOneObject;

    public void SetSpawnCount<T>(int count,ref List<T> spawnList) where T:Component{

		spawnList.Clear();
        if (spawnObjects == null)
        {
            spawnObjects = new List<GameObject>();
        }

        if (null != spawnOneObject && !spawnObjects.Contains(spawnOneObject))
        {
            spawnObjects.Add(spawnOneObject);
        }

        int listCount = spawnObjects.Count;
        // This is negative when the pool is short, e.g. 2 pooled and count 5 gives -3, so three
        // copies named 2, 3 and 4 are added. Zero or positive adds none.
        var min = listCount - count;
        for (int i = 0; i < -min; i++)
        {
            spawnObjects.Add(SpawnOneObject(listCount + i));
        }

        int len = spawnObjects.Count;
        for(var i = 0;i < len;i++)
        {
            var go = spawnObjects[i];
            // The first count copies are shown and returned in order and every later one is
            // hidden, so count 0 hides the whole pool.
            if(i < count)
            {
                spawnList.Add(go.GetComponent(typeof(T)) as T);
                NGUITools.SetActive(go, true);
            }
            else
            {
                NGUITools.SetActive(go, false);
            }
        }
    }

    public delegate void SpawnCallback(int index, bool finishAll);

    public IEnumerator<T> SetSpawnCountAsync<T>(int count, List<T> spawnList, float unitPerFrame, SpawnCallback cb = null) where T : Component
    {
        if (unitPerFrame <= 0f) unitPerFrame = 1f;

        // When the list is the same size as last time, the objects are left untouched and the
        // callback still runs for each index, with finishAll true only on the last. Nothing runs
        // for a count of zero.
        if (count == spawnList.Count)
        {
            if (cb != null)
            {
                for (int i = 0; i < count; ++i)
                {
                    cb(i, i == count - 1);
                }
            }
            yield break;
        }
        spawnList.Clear();

        if (spawnObjects == null)
        {
            spawnObjects = new List<GameObject>();
        }

        if (null != spawnOneObject && !spawnObjects.Contains(spawnOneObject))
        {
            spawnObjects.Add(spawnOneObject);
        }

        // One frame passes before any copy is shown.
        yield return null;
        float currentMaxUnit = unitPerFrame;

        // Surplus copies from a larger earlier count are hidden before the first count copies are visited.
        for (int j = count; j < spawnObjects.Count; j++)
        {
            NGUITools.SetActive(spawnObjects[j], false);
        }
        for (int i = 0; i < count; )
        {
            if (i >= spawnObjects.Count)
            {
                spawnObjects.Add(SpawnOneObject(i));
            }
            GameObject spawnGo = spawnObjects[i];
            if (i < count)
            {
                spawnList.Add(spawnGo.GetComponent(typeof(T)) as T);
                NGUITools.SetActive(spawnGo, true);
            }
            else
            {
                NGUITools.SetActive(spawnGo, false);
            }

            if (cb != null)
            {
                cb(i, i + 1 >= count);
            }

            if (i + 1 < count)
            {
                // currentMaxUnit is how many items may be done by now, so below it the next item
                // runs in the same frame.
                if (i + 1 < currentMaxUnit)
                {
                    ++i;
                    continue;
                }
                else
                {
                    float delta = 0f;
                    // Frames are skipped, each adding unitPerFrame, until the whole-number budget
                    // rises, e.g. unitPerFrame 2 gives two items per frame and 0.5 gives one item
                    // every two frames.
                    while (Mathf.FloorToInt(currentMaxUnit + delta) <= Mathf.FloorToInt(currentMaxUnit))
                    {
                        yield return null;
                        delta += unitPerFrame;
                    }
                    currentMaxUnit += delta;
                    ++i;
                }
            }
            else
            {
                ++i;
            }
        }
    }

    public T SetSpawnCount<T>() where T : Component
    {
        // If the pool was never built, the existing single copy is reused, or else one named 0 is
        // created.
        if (spawnObjects == null)
        {
            if (null != spawnOneObject)
            {
                return spawnOneObject.GetComponent<T>();
            }
            spawnOneObject = SpawnOneObject(0);
            return spawnOneObject.GetComponent<T>();
        }

        int listCount = spawnObjects.Count;

        if(listCount == 0)
        {
            spawnOneObject = SpawnOneObject(0);
            return spawnOneObject.GetComponent<T>();
        }

        // The first pooled copy becomes the single visible one and the rest are hidden.
        for (var i = 0; i < listCount; i++)
        {
            var go = spawnObjects[i];
            if (i < 1)
            {
                spawnOneObject = go;
                NGUITools.SetActive(go, true);
            }
            else
            {
                NGUITools.SetActive(go, false);
            }
        }
        return spawnOneObject.GetComponent<T>();
    }

    private GameObject SpawnOneObject(int index)
    {
        GameObject go = NGUITools.AddChild(this.gameObject, game_Prefab);
        go.name = index.ToString();
        return go;
    }

	public void GetAllSpawnList<T>(ref List<T> allSpawnList) where T:Component{
		if (spawnObjects == null)
			return;
		
		int listCount = spawnObjects.Count;

		// The list is rebuilt only when its count differs, and inactive copies are included.
		if(allSpawnList.Count == listCount)
			return;
		allSpawnList.Clear ();

		for (int i = 0; i < listCount; i++) {
			allSpawnList.Add (spawnObjects[i].GetComponent(typeof(T)) as T);
		}
	}

	[ContextMenu("Load To Edit This Prefab")]
	public GameObject LoadPrefab(){
		return null;
	}
}
