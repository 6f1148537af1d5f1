/*
 * Instantiates a prefab once under each of a set of spawn transforms and can later clear them,
 * from code or from the context menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrefabSpawner : MonoBehaviour {

    public GameObject Prefab;
    public Transform[] SpawnPos;

    /// <summary>
    /// Returns one entry per spawn point, in SpawnPos order; the entry is null where the instance
    /// has no component of type T.
    /// </summary>
    public List<T> CreatePrefabInstance<T>() where T : Component
    {
        List<T> results = new List<T>();
        List<GameObject> instances = CreatePrefabOnPos();
        for (int i = 0; i < instances.Count; i++)
        {
            results.Add(instances[i].GetComponent<T>());
        }

        return results;
    }

    [ContextMenu("Instatiate Prefab Under SpawnPos")]
    List<GameObject> CreatePrefabOnPos()
    {
        List<GameObject> instances = new List<GameObject>();
        for (int i = 0; i < SpawnPos.Length; i++)
        {
            GameObject go = Instantiate(Prefab) as GameObject;
            // Replaces the name Unity gives the copy with the prefab's own name.
            go.name = Prefab.name;
            GameHelper.AttachObjectAtOrigin(SpawnPos[i], go.transform);
            instances.Add(go);
        }

        return instances;
    }

    [ContextMenu("Remove Objests Under SpawnPos")]
    void RemoveObjectsFromPos()
    {
        for (int i = 0; i < SpawnPos.Length; i++)
        {
            // Always destroys child 0; the loop relies on each destroy removing that child at
            // once, or childCount would never drop.
            while (SpawnPos[i].childCount > 0)
                NGUITools.Destroy(SpawnPos[i].GetChild(0).gameObject);
        }
    }
}
