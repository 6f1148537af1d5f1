/*
 * Editor helper that places copies of an object as children of this one at each position stored in
 * a position asset, run from the component's context menu.
 */
using UnityEngine;

public class PosSerializerHelper : MonoBehaviour {

    public Vec3List _posAsset;

    public GameObject _ObjectToInstantiate;

    [ContextMenu("Create Objects As Children")]
    void CreateObjectAtPos()
    {
        if (_ObjectToInstantiate == null || _posAsset == null)
            return;

        for(int i=0; i< _posAsset.data.Count; i++)
        {
            GameObject obj = NGUITools.AddChild(this.gameObject, _ObjectToInstantiate);
            obj.transform.localPosition = _posAsset.data[i];
            // Appends the list index to the name, so each copy's name tells which position it came
            // from.
            obj.name = obj.name + i;
        }
    }
}
