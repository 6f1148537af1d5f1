using UnityEngine;

/// <summary>
/// The treasure operate view: the treasure's info, the strengthen page (six material slots, the
/// silver the feed costs, the strengthen button) and the refine page (its costs and button),
/// switched by the menu (0 strengthen, 1 refine).
/// </summary>
public class TreasureOperateWindow : UIBasePane
{
    public UISelectOneComp menuComp;
    public UIPrefabPool infoPool;
    public GameObject reforcePage;
    public SelectTreasureHoleItem[] holeItems;
    public UILabel needMoneyLabel;
    public UIButton reforceBtn;
    public GameObject refinePage;
    public UILabel refineCostLabel;
    public UIButton refineBtn;
}
