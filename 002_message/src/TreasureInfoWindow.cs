/// <summary>
/// Opens a treasure detail pane from either a live Treasure or a TreasureTemplate: it spawns one
/// TreasureInfoItem from infoPool and fills it with no action buttons, then uses the fetter handler
/// to pick the pane's style state. An empty fetter list selects an info-only state; otherwise a
/// normal state is chosen and a TreasureFetterItem is spawned and fed the treasure's quality.
/// isCardMap switches between the card variant of each state and the plain one, so the four
/// TreasureInfoState values cover every combination; both overloads follow the same steps.
/// </summary>
public class TreasureInfoWindow : UIBasePane
{
    public UIPrefabPool infoPool;
    TreasureInfoItem infoItem;

    public UIPrefabPool fetterPool;
    TreasureFetterItem fetterItem;

    public UIButton closeBtn;
    public TreasureInfoWindowState mwState;

    public UIButton fallInfoBtn;                        //掉落信息

    public void SetData(Treasure treaCard, TreasureFetterItem.GetFetterInfoHandler onGetFetterInfoHandler, TreasureInfoItem.OnGetRefineShowAttrHandler onGetRefineShowAttrHandler,bool isCardMap)
    {
        // All button flags are false, so FreshCheckBtn never calls the item's fetter handler,
        // which this pane does not assign.
        infoItem = infoPool.SetSpawnCount<TreasureInfoItem>();
        infoItem.onGetRefineShowAttrHandler = onGetRefineShowAttrHandler;
        infoItem.SetData(treaCard, false, false, false, false);


        // The handler is called here and again inside the fetter item, so it must give the same
        // list on both calls.
        if (onGetFetterInfoHandler().Count == 0)
        {
            if (isCardMap)
            {
                mwState.styleState = TreasureInfoState.card_only_info_state.ToString();
            }
            else
            {
                mwState.styleState = TreasureInfoState.only_info_state.ToString();
            }
        }
        else
        {
            if (isCardMap)
            {
                mwState.styleState = TreasureInfoState.card_normal_state.ToString();
            }
            else
            {
                mwState.styleState = TreasureInfoState.normal_state.ToString();
            }

            fetterItem = fetterPool.SetSpawnCount<TreasureFetterItem>();
            fetterItem.onGetFetterInfoHandler = onGetFetterInfoHandler;
            fetterItem.SetData(treaCard.mQua);
        }

    }


    public void SetData(TreasureTemplate template, TreasureFetterItem.GetFetterInfoHandler onGetFetterInfoHandler, TreasureInfoItem.OnGetRefineShowAttrTemplateHandler onGetRefineShowAttrHandler, bool isCardMap)
    {
        infoItem = infoPool.SetSpawnCount<TreasureInfoItem>();
        infoItem.onGetRefineShowAttrTemplateHandler = onGetRefineShowAttrHandler;
        infoItem.SetData(template);

        if (onGetFetterInfoHandler().Count == 0)
        {
            if (isCardMap)
            {
                mwState.styleState = TreasureInfoState.card_only_info_state.ToString();
            }
            else
            {
                mwState.styleState = TreasureInfoState.only_info_state.ToString();
            }
        }
        else
        {
            if (isCardMap)
            {
                mwState.styleState = TreasureInfoState.card_normal_state.ToString();
            }
            else
            {
                mwState.styleState = TreasureInfoState.normal_state.ToString();
            }

            fetterItem = fetterPool.SetSpawnCount<TreasureFetterItem>();
            fetterItem.onGetFetterInfoHandler = onGetFetterInfoHandler;
            fetterItem.SetData(template.mQua);
        }
    }
}

/// <summary>
/// Exposes TreasureInfoState as the enum whose names styleState accepts.
/// </summary>
public class TreasureInfoWindowState : UIStyleStateItem
{
    protected override System.Type stateType
    {
        get { return typeof(TreasureInfoState); }
    }
}
