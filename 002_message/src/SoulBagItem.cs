/*
 * Shows one soul piece entry. SetData spawns a tall card item from the prefab pool on this object
 * and fills it from the PropItemVO as a CT_GeneralChip card. It then sets the position sprite and
 * a count label showing have/needed, colored by whether there are enough pieces to compose.
 * SetSelect changes only the inner card's state.
 */
using UnityEngine;
using Logic;

/**================================
 * 武将碎片item
 *===============================*/
public class SoulBagItem : MonoBehaviour
{
    private UIPrefabPool bagCardItemPool; //id prefab，方便制作
    public UISprite posSpr;
    public UILabel numLabel;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;
    private PropItemVO mPropItemVO;
    private GeneralBaseTallCardItem mBaseItem;

    public PropItemVO propItemVO
    {
        get { return mPropItemVO; }
    }

    public void SetData(PropItemVO propItemVO)
    {
        if (null == bagCardItemPool)
        {
            bagCardItemPool = GetComponent<UIPrefabPool>();
        }

        mBaseItem = bagCardItemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        // The handler is copied at SetData time, so set onClickItemHandler before calling SetData.
        mBaseItem.onClickItemHandler = onClickItemHandler;
        mBaseItem.SetData(propItemVO, propItemVO.mName, propItemVO.mStar, propItemVO.mQuality,
              propItemVO.mHeadUrl, CardHeadUtil.ConvertTypeToPath(propItemVO.mItemType), propItemVO.isNew, -1, 
              true,true,CardType.CT_GeneralChip);
        mBaseItem.SetPadWidget(numLabel);
        posSpr.spriteName = CardUtil.GetCardPosString(propItemVO.mPos, true);
        // For example, 12 held against 10 needed counts as enough; 9 against 10 does not.
        bool isEnough = propItemVO.mCount >= propItemVO.mComposeCount;
        // NGUI color tags; the [-] closes the first color, so the slash and the needed count take
        // the second.
        numLabel.text = (isEnough ? "[aeff00]" : "[d53a3a]") + propItemVO.mCount + "[-]"+(isEnough ? "[d8cb84]" : "[aeff00]") + "/" + propItemVO.mComposeCount;
        mPropItemVO = propItemVO;
    }

    public void SetSelect(bool select)
    {
        mBaseItem.state = select ? UISelectItem.State.selected : UISelectItem.State.normal;
    }
}
