/*
 * On click, drops the box sprite to depth 0 and shows the selected-box object.
 */
using UnityEngine;

public class BoxSelected : MonoBehaviour {
    public GameObject selectedBox;
    public UISprite box;
    public void IsClick()
    {
        box.depth = 0;
        NGUITools.SetActive(selectedBox, true);
    }
}
