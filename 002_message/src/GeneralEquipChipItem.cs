/*
 * Renders one equipment-chip cell from a PropItemVO. It spawns a tall card from the attached pool
 * and fills it. The cell also sets the type icon and writes an owned/needed count that uses
 * different tags depending on whether the count reaches the compose amount.
 */
using Spark;
using UnityEngine;
using Logic;


public class GeneralEquipChipItem : MonoBehaviour
{   
    private UIPrefabPool bagCardItemPool = null;

    public UISprite equipTypeSpr = null;
    public UILabel numLabel = null;

    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;

    private PropItemVO mPropItemVO = null;
    private GeneralBaseTallCardItem mBaseItem = null;

    public PropItemVO propItemVO
    {
        get
        {
            return this.mPropItemVO;
        }
    }

    public void SetData(PropItemVO propItemVO)
    {
        if (null == this.bagCardItemPool) {
            this.bagCardItemPool = base.GetComponent<UIPrefabPool>();
        }
        // The pool lookup is cached on first use, and each SetData takes the card from
        // SetSpawnCount.
        this.mBaseItem = this.bagCardItemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        this.mBaseItem.onClickItemHandler = this.onClickItemHandler;
        this.mBaseItem.SetData(propItemVO, propItemVO.mName, propItemVO.mStar, propItemVO.mQuality, propItemVO.mHeadUrl, CardHeadUtil.ConvertTypeToPath(propItemVO.mItemType), propItemVO.isNew, -1, true, true, CardType.CT_EquipChip);
        this.mBaseItem.SetPadWidget(this.numLabel);
        this.equipTypeSpr.spriteName = CardUtil.GetEquipTypeIcon(propItemVO.equipType);

        // For example, 3 owned against 5 needed uses the unsatisfied tags and gives "3/5". With 5
        // or more owned, both parts use the satisfied tag.
        bool isSatisfy = (propItemVO.mCount >= propItemVO.mComposeCount) ? true : false;
        numLabel.text = (isSatisfy ? "[aeff00]" : "[d53a3a]") + propItemVO.mCount + @"[-]" + (isSatisfy ? "[aeff00]" : "[d8cb84]") +"/" + propItemVO.mComposeCount;

        this.mPropItemVO = propItemVO;
    }

    public void SetSelect(bool select)
    {
        // Needs a prior SetData, because mBaseItem is only created there.
        this.mBaseItem.state = (select ? UISelectItem.State.selected : UISelectItem.State.normal);
    }
}
