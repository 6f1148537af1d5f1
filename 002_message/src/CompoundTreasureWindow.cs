/*
 * Lays out the compound result: a title with the amount, one treasure info item and, only when the
 * treasure has fetters, a fetter item beside it.
 */
using UnityEngine;

public class CompoundTreasureWindow : UIBasePane {

    public UILabel obtainTreasureLabel;

    public UIPrefabPool infoPool;
    private TreasureInfoItem infoItem;

    public UIPrefabPool fetterPool;
    private TreasureFetterItem fetterItem;

    public void SetData(Treasure treaCard, int amount, TreasureFetterItem.GetFetterInfoHandler onGetFetterInfoHandler, TreasureInfoItem.OnGetRefineShowAttrHandler onGetRefineShowAttrHandler)
    {
        // An amount of 1 leaves the suffix empty; an amount of 3 puts "x3" into the localized
        // title.
        obtainTreasureLabel.text = string.Format(LanguageMgr.languageData.report_obtainTreasure,(amount != 1 ? "x" + amount.ToString() : string.Empty));
        
        infoItem = infoPool.SetSpawnCount<TreasureInfoItem>();
        infoItem.onGetRefineShowAttrHandler = onGetRefineShowAttrHandler;
        infoItem.SetData(treaCard, false,false, false,false,false);
        // The fetter callback is called here just to choose the layout: an empty list hides the
        // fetter pool and moves the info pool to x = 12, otherwise the info pool sits at about x =
        // -198 to leave room for the fetters.
        if (onGetFetterInfoHandler().Count == 0)
        {
            NGUITools.SetActive(fetterPool.gameObject, false);
            infoPool.transform.localPosition = new Vector3(12, 35.64865f, 0);
        }
        else
        {
            NGUITools.SetActive(fetterPool.gameObject, true);
            infoPool.transform.localPosition = new Vector3(-198.1904f, 35.64865f, 0);
            
            fetterItem = fetterPool.SetSpawnCount<TreasureFetterItem>();
            fetterItem.onGetFetterInfoHandler = onGetFetterInfoHandler;
            // The fetter item is given the treasure's mQua value and the same callback, so it can
            // fetch its own list.
            fetterItem.SetData(treaCard.mQua);
        }
    }

    public void Dispose()
    {
    }
}
