/*
 * Sets up the use confirm window: the amount selector is seeded from mCanUseCount, and
 * PropUseConfirmController later reads its value as the amount to use.
 */
using UnityEngine;
using UnityEngine.UI;
using ArtSharedDll;

public class PropUseConfirmWindow : UIBasePane
{
    public AddAndSubItem addAndSubItem;
    public PropItemInfoItem propItemInfoItem;
    public UIButton cancleBt;
    public UIButton useBt;


    public void SetData(PropItemVO vo)
    {
        addAndSubItem.SetData(vo.mCanUseCount, 1, 1);
        propItemInfoItem.SetData(vo);
    }
}
