/*
 * A selectable pet card in the sale bag. It builds its card through a pool, shows either the sell
 * value or the exp depending on isExpModel, and toggles a new-flag and a selection mark. The
 * selection and disable hooks do nothing until SetData has given the item a pet.
 */
using UnityEngine;

public class SalePetBagItem : UISelectItem 
{
    public UISprite mNewFlag;
    public UISprite selectSignSpr;
    public UILabel expValue;
    public GameResourceItem resItem;
    private UIPrefabPool baseTallCardItemPool;

    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;
    private GeneralBaseTallCardItem mBaseItem;
    public UIPaintAllWidgets mPaitAlls;
    public Pet CurPet { get { return mPet; } }
    private Pet mPet;

    public void SetData(Pet pet, bool isExpModel = false)
    {
        mPet = pet;
        // The pool component is looked up once and cached for later SetData calls.
        if (null == baseTallCardItemPool)
        {            
            baseTallCardItemPool = GetComponent<UIPrefabPool>();
        }
        // Gets the spawned card item that the rest of this method configures.
        mBaseItem = baseTallCardItemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        mBaseItem.onClickItemHandler = onClickItemHandler;
        mBaseItem.disableWhenSelected = false;
        mBaseItem.cardState = GeneralBaseTallCardItem.CardState.pet;
        mBaseItem.SetData(pet,pet.mName, -1, pet.mQua, pet.mHead, "UI/PetIcon/",
            pet.mIsNew, pet.mLevel, true, true);
        NGUITools.SetActive(resItem.gameObject, !isExpModel);
        NGUITools.SetActive(expValue.gameObject, isExpModel);
        NGUITools.SetActive(mNewFlag.gameObject, pet.mIsNew);
        // Both the sell value and the exp are written in either mode; isExpModel only decides
        // which one is visible.
        resItem.SetData(pet.mSellValue, -1);
        expValue.text = pet.mExp.ToString();
    }

    public void SetSelect(bool select)
    {
        // Changes only the inner card's state, without the selection mark or the widget reset that
        // OnSelecedHandler applies.
        mBaseItem.state = select?State.selected:State.normal;
    }
    protected override void OnSelecedHandler(bool select)
    {
        // Without a pet, selection is ignored entirely, including the base handler.
        if (mPet == null)
        {
            return;
        }
        base.OnSelecedHandler(select);
        NGUITools.SetActive(selectSignSpr.gameObject, select);
        // Selecting clears any graying left by an earlier disable.
        mPaitAlls.ResetAllWidget();
    }

    protected override void OnDisableHandler()
    {
        if (mPet == null)
            return;
        base.OnDisableHandler();
        // Disabling grays all widgets; the next selection resets them.
        mPaitAlls.GrayAllWidgets();
    }
}
