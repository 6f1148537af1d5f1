/*
 * Shows a station entry that wraps a PVENpcItem. The first SetData call creates the inner item
 * from the prefab under the container, and later calls reuse it. Each call refreshes the name, the
 * inner item, the background, the disabled state for locked NPCs and the stars. Selection hides
 * this entry's stars, name and inner item and makes its background transparent. Clicks on enabled
 * entries report the transform.
 */
using UnityEngine;

/// <summary>
/// npc关卡项.
/// </summary>
public class PVENpcStationItem : UISelectItem
{
    public GameObject pveNpcItem_Prefab;
    public GameObject pveNpcItemContainer;

    private PVENpcItem mPveNpcItem;

    public UILabel name;

    public Color normalNameTextColor;
    public Color disableNameTextColor = Color.white;

    public UISprite bgSpr;

    public StarValueItem starValueItem;

    public delegate void OnClickStatationItemHandler(Transform t);
    public OnClickStatationItemHandler onClickStationItemHandler;

    public void SetData(PveNpc npc, bool scale = false, bool changeBg = true)
    {
        name.text = npc.mName;
        // Resets the color on every call, because OnDisableHandler switches it to the disabled
        // color.
        name.color = normalNameTextColor;
        if(null == mPveNpcItem)
        {
            var itemObj = NGUITools.AddChild(pveNpcItemContainer, pveNpcItem_Prefab);      
            // The scale applies only when the item is created; later calls ignore it.
            if(scale)
            {
               itemObj.transform.localScale = new Vector3(1.1f, 1.1f);
            }
            mPveNpcItem = itemObj.GetComponent<PVENpcItem>();
        }
        mPveNpcItem.SetData(npc , npc.mLocked);
        if(changeBg)
        {
            // With changeBg false the current sprite stays, including a disabled sprite set
            // earlier.
            bgSpr.spriteName = "npcItemsBg-normal";
        }
        state = npc.mLocked ? State.disable:State.normal;
        starValueItem.SetData(npc.mLevels.Count, npc.GetNpcSatrCount());   
    }

    protected override void OnSelecedHandler(bool select)
    {
        bgSpr.alpha = select ? 0 : 1;
        NGUITools.SetActive(starValueItem.gameObject, !select);
        NGUITools.SetActive(name.gameObject, !select);
        // mPveNpcItem exists only after SetData has run at least once.
        NGUITools.SetActive(mPveNpcItem.gameObject, !select);
    }

    protected override void OnDisableHandler()
    {
        bgSpr.spriteName = "npcItemsBg-disable";
        name.color = disableNameTextColor;
        bgSpr.MakePixelPerfect();
    }

    protected override void OnClick()
    {
        // The base click handling runs before the disabled check, so it also runs for disabled
        // entries.
        base.OnClick();
        if(state == State.disable)
        {
            return;
        }
        if(onClickStationItemHandler!=null)
        {
            onClickStationItemHandler(transform);
        }
    }
}
