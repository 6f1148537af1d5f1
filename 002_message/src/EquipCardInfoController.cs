/*
 * Opens an equipment card detail window for a state chosen beforehand through one of the
 * SetShowCardIdList overloads. OnOpenView builds the card VO for that state and hands it to the
 * window. Closing through the button, or through the mask in compose state, runs CloseThis, which
 * fires onCloseHandler once.
 */
using System.Collections;

public class EquipCardInfoController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;

    private ArrayList mEquipItemVoList;

    private PropItemVO mEquipItemVo;

    private int mId;

    private EquipCardInfoState mState;

    private bool mIsChip;

    protected override void OnCloseView()
    {
        CoverMask(false,null);
        EquipCardInfoWindow window = GameView<EquipCardInfoWindow>();
        EventDelegate.Remove(window.closeBt.onClick,CloseThis);
        base.OnCloseView();
    }

    protected override void OnOpenView()
    {
        EquipCardInfoWindow window = GameView<EquipCardInfoWindow>();
        ArrayList list = null;
        EquipCardVO cardVo = null;
        // Drop state builds the card from the template plus how many chips of that template are
        // held, and the mask gets no close callback. States not handled here pass a null card to
        // the window.
        if (mState == EquipCardInfoState.EquipCardInfo_DropState)
        {
            CoverMask(true,null);
            IEquip equipModule = GetGameModule<IEquip>();
            EquipTemplate template = equipModule.GetEquipTemplate(mId);
            cardVo = EquipCardUtil.CreateEquipCard(template, GetController<CardLogicController>(GameViewTag.cardLogic).GetCardChipsCountByTemplateId(ItemType.IT_EquipChip, template.mTemplateId));
            list = new ArrayList();
            list.Add(cardVo);
        }
        else if (mState == EquipCardInfoState.EquipCompose_State)
        {
            CoverMask(true,CloseThis);
            IEquip equipModule = GetGameModule<IEquip>();
            Equip equip = equipModule.GetEquipById(mId);
            cardVo = EquipCardUtil.CreateEquipCard(equip);
            list = new ArrayList();
            list.Add(cardVo);
        }
        // Set replaces any earlier listener, so reopening does not stack close callbacks.
        EventDelegate.Set(window.closeBt.onClick, CloseThis);
        window.SetData(cardVo,mState,mIsChip);
    }

    /// <summary>
    /// The handler is cleared after running, so it fires at most once per assignment.
    /// </summary>
    private void CloseThis()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }

    /// <summary>
    /// 设置多个碎片显示
    /// </summary>
    public void SetShowCardIdList(PropItemVO itemVo, ArrayList itemVoList)
    {
        mEquipItemVo = itemVo;
        mEquipItemVoList = itemVoList;
        mState = EquipCardInfoState.EquipPriceInfoMuti_State;
    }
    /// <summary>
    /// 设置显示装备卡牌
    /// </summary>
    public void SetShowCardIdList(int id,EquipCardInfoState state,bool isChip = false)
    {
        mId = id;
        mState = state;
        mIsChip = isChip;
    }
    /// <summary>
    /// 设置
    /// </summary>
    public void SetShowCardIdList(PropItemVO itemVO)
    {
        mEquipItemVo = itemVO;
        mState = EquipCardInfoState.EquipPriceInfo_SaleState;
    }
    /// <summary>
    /// Converts each entry to an equipment card VO, in order. Entries that are not PropItemVO reach
    /// CreateEquipCard as null.
    /// </summary>
    private ArrayList GetEquipCardVOList(ArrayList proItemVoList)
    {
        ArrayList list = new ArrayList();
        for (int i = 0; i < proItemVoList.Count; i++)
        {
            list.Add(EquipCardUtil.CreateEquipCard(proItemVoList[i] as PropItemVO));
        }
        return list;
    }
}
