using UnityEngine;

public class UIBossAwardItem : MonoBehaviour
{
    public UILabel labelSliver;
    public UILabel labelHonor;
    public GameSmallHeadItem item;

    public void SetData(GameSmallHeadItemVO vo,int sliver, int honor,GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        // A null vo (a kill reward without an item) hides the head.
        NGUITools.SetActive(item.gameObject, vo != null);
        if (vo != null)
        {
            item.SetData(vo,onSmallHeadItemClickHandler);
        }
        // Puts a "+" sign before each amount, e.g. 150 becomes "+150".
        labelSliver.text = "+" + sliver;
        labelHonor.text = "+" + honor;
    }
}
