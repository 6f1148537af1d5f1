/*
 * Pick-list entry that stores a floor number in mFloorNum, which the window reads back, and shows
 * it on its label.
 */
using UnityEngine;

public class SweepFloorItem : MonoBehaviour
{
    public UILabel floorNumLabel;

    public int mFloorNum;

    public void SetData(int floorNum)
    {
        mFloorNum = floorNum;

        floorNumLabel.text = floorNum.ToString();
    }
}
