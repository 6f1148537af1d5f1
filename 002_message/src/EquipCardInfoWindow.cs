/*
 * Popup that spawns one EquipCardInfoItem and configures it for one of two states. Any other state
 * leaves the spawned item unfilled.
 */
using UnityEngine;

public class EquipCardInfoWindow : UIBasePane
{
    public UIPrefabPool cardInfoPrefabPool;
    private EquipCardInfoItem equipInfo;
    public GameObject effObj;
    public UIButton closeBt;

    public void SetData(EquipCardVO itemVo, EquipCardInfoState infoState, bool isChip)
    {
        equipInfo = cardInfoPrefabPool.SetSpawnCount<EquipCardInfoItem>();
        switch (infoState)
        {
            // Compose view: no close button, effect shown, no action buttons. isChip is ignored
            // here, so the header uses the normal level display.
            case EquipCardInfoState.EquipCompose_State:
                {
                    NGUITools.SetActive(closeBt.gameObject, false);
                    NGUITools.SetActive(effObj.gameObject, true);
                    equipInfo.scrollDepth = 31;
                    equipInfo.SetData(itemVo, false, false, false);
                }
                break;

            // Drop view: close button shown, effect hidden, isChip passed through.
            case EquipCardInfoState.EquipCardInfo_DropState:
                {
                    NGUITools.SetActive(closeBt.gameObject, true);
                    NGUITools.SetActive(effObj.gameObject, false);
                    equipInfo.scrollDepth = 31;
                    equipInfo.SetData(itemVo, false, false, false, isChip);
                }
                break;
        }
    }
}
