/*
 * Shows one cost entry, with an icon, star-based border and background, name and a have/need
 * count, and passes its stored data to the click handler. Icon folders and borders are chosen from
 * the entry's cost type and pet advance type.
 */
using UnityEngine;
using Logic;

public class ItemWithNumItem : MonoBehaviour
{

    public UISprite borderSprite;
    public UISprite borderBgSprite;

    public CardHeadTexture headTexture;

    public UILabel numLabel;

    public UILabel nameLabel;

    public OnClickItem onClickItemHander;

    private ItemWithNumVO itemWithNumVO;

    public delegate void OnClickItem(ItemWithNumVO vo);

    /// <summary>
    /// NGUI calls this on click; the handler receives the data from the last SetData, or null
    /// before any SetData.
    /// </summary>
    private void OnClick()
    {
        if (onClickItemHander != null)
        {
            onClickItemHander.Invoke(itemWithNumVO);
        }
    }

    public void SetData(ItemWithNumVO vo)
    {
        itemWithNumVO = vo;
        NGUITools.SetActive(borderSprite.gameObject, true);
        NGUITools.SetActive(numLabel.gameObject, true);

        borderSprite.spriteName = CardUtil.GetCardBorderName(vo.mStar);

        borderBgSprite.spriteName = CardUtil.GetCardHeadBgName(vo.mStar);

        nameLabel.text = vo.mName;

        nameLabel.color = CardUtil.GetCardTextColor(vo.mStar);

        // Picks the icon folder from the cost type. The pet switch below runs afterwards and can
        // override the icon and borders.
        switch (vo.mType)
        {
            case AdvancedCostResourceType.ACRT_General:
                headTexture.SetData(vo.mHeadUrl, "UI/HeadIcon/", 3);
                break;
            case AdvancedCostResourceType.ACRT_Item:
                headTexture.SetData(vo.mHeadUrl, "UI/ItemIcon/", 3);
                break;
            case AdvancedCostResourceType.ACT_Treasure:
                headTexture.SetData(vo.mHeadUrl, "UI/TreasureIcon/", 3);
                break;

        }

        switch (vo.mPetAvancedType)
        {
            case PetAvancedCostItemType.PACIT_AdvancedItem:
                headTexture.SetData(vo.mHeadUrl, "UI/ItemIcon/", 3);
                break;
            case PetAvancedCostItemType.PACIT_Item:
                // For pet items that are not shown as items, the pet icon folder is used and the
                // star borders are replaced with pet-specific ones.
                string pathPre = vo.mPetAdvancedShowItem ? "UI/ItemIcon/" : "UI/PetIcon/";
                headTexture.SetData(vo.mHeadUrl, pathPre, 3);
                if (!vo.mPetAdvancedShowItem)
                {
                    borderSprite.spriteName = CardUtil.GetCardBorderName(ResourceType.RT_Pet, vo.mStar, vo.mStar, 1);
                    borderBgSprite.spriteName = CardUtil.GetCardBorderBottomBgName(ResourceType.RT_Pet, vo.mStar, vo.mStar, 1);
                }
                break;

        }

        // Uses NGUI colour tags: the first colour when need exceeds have, white otherwise. For
        // example, have 3 and need 5 give "[a02d2a]3[-]/5".
        numLabel.text = (vo.mNeedNum > vo.mHaveNum ? "[a02d2a]" : "[FFFFFF]") + vo.mHaveNum + "[-]/" + vo.mNeedNum;
    }
}
