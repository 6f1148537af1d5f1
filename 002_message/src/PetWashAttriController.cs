/*
 * Runs the pet attribute-wash screen for the pet in mSelectPet, which must be set before the view
 * opens. OnOpenView installs replies from the pet module and the window's delegates, which
 * PetWashAttriWindow hands on to PetWashShowItem. Wash and confirm clicks come back here and go
 * out as pet module requests. The server's answers arrive through OnPetWashUICb or
 * OnReplacePetWashUICb and redraw the screen through RereshData. The up-limit button opens
 * PetWashAttriUpLimitController for the same pet, and that controller calls RereshData again after
 * a successful upgrade.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetWashAttriController : GameUIController
{
    protected override void OnCloseView()
    {
        base.OnCloseView();

        // The module callbacks are single fields that OnOpenView assigned with '=', so removing
        // this controller's method here clears them.
        IPet petModule = GetGameModule<IPet>();
        petModule.mPetWashUICb -= OnPetWashUICb;
        IPet petModule1 = GetGameModule<IPet>();
        petModule1.mReplacePetWashUICb -= OnReplacePetWashUICb;

        PetWashAttriWindow window = this.GameView<PetWashAttriWindow>();
        window.onGetWashStoneHandler -= this.OnGetWashStoneHandler;
        window.onSendWashPetHandler -= this.OnSendWashPetHandler;
        window.onSendWashPetConfirmHandler -= this.OnSendWashPetConfirmHandler;
        window.onGetMaxPetWashAttr -= this.OnGetMaxPetWashAttr;

        EventDelegate.Set(window.upLimitBtn.onClick, OnClickUpLimitHandler);

        // Dispose takes the handlers back off the show item; the window's own delegate fields were
        // cleared just above.
        window.Dispose();
    }

    protected override void OnOpenView()
    {
        // The menu's back action goes to CloseThisView, which decides where the user returns to.
        this.ShowMenu(true, new UIVoidDelegate(this.CloseThisView));
        GetGameModule<IPet>().mPetWashUICb = OnPetWashUICb;
        GetGameModule<IPet>().mReplacePetWashUICb = OnReplacePetWashUICb;
        PetWashAttriWindow window = this.GameView<PetWashAttriWindow>();
        window.onGetWashStoneHandler = this.OnGetWashStoneHandler;
        window.onSendWashPetHandler = this.OnSendWashPetHandler;
        window.onSendWashPetConfirmHandler = this.OnSendWashPetConfirmHandler;
        window.onGetMaxPetWashAttr = this.OnGetMaxPetWashAttr;
        EventDelegate.Set(window.upLimitBtn.onClick, OnClickUpLimitHandler);
        RereshData();
    }

    /// <summary>
    /// Gathers the remaining up-limit count, the diamond cost of the next up-limit and the player's
    /// diamonds, then redraws the window. playAni is only true after a wash result has been
    /// replaced.
    /// </summary>
    public void RereshData(bool playAni = false)
    {
        PetWashAttriWindow window = this.GameView<PetWashAttriWindow>();

        IPet module = GetGameModule<IPet>();
        int maxTimes = module.mMaxUpLimitTimes;
        // Example: mMaxUpLimitTimes 5 and mLimitNum 2 give 3 remaining. Mathf.Max keeps the count
        // from going below 0.
        int remainTimes = Mathf.Max(0, module.mMaxUpLimitTimes - mSelectPet.mLimitNum);

        // The next tier is mLimitNum + 1, capped at the maximum. With mLimitNum 2 this is tier 3.
        // Once the cap of 5 is reached it stays at tier 5, so a cost is still looked up while
        // remainTimes is 0.
        int currUpTimes = Mathf.Min(mSelectPet.mLimitNum + 1, module.mMaxUpLimitTimes);

        // Cached so that OnClickUpLimitHandler can check the cost against the player's diamonds
        // without another lookup.
        mNeedCoin = GetWashUpLimitData(currUpTimes).mCost;


        // Diamonds are cast to int both here and in the click check, so the two comparisons agree.
        int coin = (int)GetGameModule<IUser>().mUserInfo.mDiamond;

        window.SetData(mSelectPet, remainTimes, maxTimes, mNeedCoin, coin, playAni);
    }

    /// <summary>
    /// A one-shot callback: CloseThisView runs it and then sets it to null, so the caller must set
    /// it again before each opening.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;
    public Pet mSelectPet;
    private int mNeedCoin;

    /// <summary>
    /// The diamond check uses the cost cached by the last RereshData. When the player has too few
    /// diamonds, an error tip is shown and the up-limit view stays closed.
    /// </summary>
    private void OnClickUpLimitHandler()
    {
        if (mNeedCoin > (int)GetGameModule<IUser>().mUserInfo.mDiamond)
        {
            ProcessErrorCode(2003, ShowMessageType.messageTip);
            return;
        }

        IPet module = GetGameModule<IPet>();

        int currUpTimes = Mathf.Min(mSelectPet.mLimitNum + 1, module.mMaxUpLimitTimes);
        PetWashUpLimitTemplate data = GetWashUpLimitData(currUpTimes);
        PetWashAttriUpLimitController controller = GetController<PetWashAttriUpLimitController>(GameViewTag.petWashAttriUpLimit);
        // The up-limit controller reads mPet in its OnOpenView, so it must be assigned before
        // SetViewActive(true).
        controller.mPet = this.mSelectPet;
        controller.SetViewActive(true);
    }

    /// <summary>
    /// Adds up the counts of every wash-item stack. The show item uses this total for its stone
    /// display and for colouring the buttons red.
    /// </summary>
    private int OnGetWashStoneHandler()
    {
        List<Item> items = GetGameModule<IItem>().GetItemListByType(ItemType.IT_PetWashItem);
        int num = 0;
        for (int i = 0; i < items.Count; i++)
        {
            num += items[i].mCount;
        }
        return num;
    }

    /// <summary>
    /// count comes from the buttons: 1, 5, 10, or the pet's last wash count.
    /// </summary>
    private void OnSendWashPetHandler(int count)
    {
        List<Item> items = GetGameModule<IItem>().GetItemListByType(ItemType.IT_PetWashItem);

        if (items.Count == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.text_lackPetWashItem);
            return;
        }

        // Only the first stack is checked and its id is sent. Example: stacks of 3 and 4 with a
        // count of 5 show the shortage tip, even though OnGetWashStoneHandler reports 7.
        if (items[0].mCount >= count)
        {
            GetGameModule<IPet>().SendPetWashRequest(mSelectPet.mId, items[0].mId, count);
        }
        else
        {
            ShowMessageTip(LanguageMgr.languageData.text_lackPetWashItem);
        }
    }

    /// <summary>
    /// confirm true keeps the unsaved wash result and false discards it. The pet module answers
    /// through OnReplacePetWashUICb.
    /// </summary>
    private void OnSendWashPetConfirmHandler(bool confirm)
    {
        GetGameModule<IPet>().SendReplacePetWashAttrRequest(mSelectPet.mId, confirm);
    }

    private PetWashUpLimitTemplate GetWashUpLimitData(int num)
    {
        IPet module = GetGameModule<IPet>();
        return module.GetPetWashUpLimitByNum(num);
    }

    /// <summary>
    /// The cap comes from the current tier, mLimitNum itself without the + 1. For example,
    /// mLimitNum 2 reads tier 2. The values are returned in stored units, which the show item
    /// divides by 10000. Effect types other than the four attributes give 0.
    /// </summary>
    private int OnGetMaxPetWashAttr(Pet pet, GeneralsEffectType type)
    {
        IPet module = GetGameModule<IPet>();
        int currUpTimes = Mathf.Min(mSelectPet.mLimitNum, module.mMaxUpLimitTimes);
        PetWashUpLimitTemplate data = GetWashUpLimitData(currUpTimes);

        switch (type)
        {
            case GeneralsEffectType.GET_AddAttack:
                return data.mAttact;

            case GeneralsEffectType.GET_AddPhyDef:
                return data.mPhyDef;

            case GeneralsEffectType.GET_AddMagicDef:
                return data.mMagicDef;

            case GeneralsEffectType.GET_AddHp:
                return data.mHp;

            default:
                return 0;
        }
    }

    /// <summary>
    /// A successful wash redraws without animation; any other code is shown as an error tip.
    /// </summary>
    private void OnPetWashUICb(int retCode)
    {
        if (retCode == ErrorCode.OperateSucess)
        {
            RereshData();
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    private void OnReplacePetWashUICb(int retCode)
    {
        if (retCode == ErrorCode.OperateSucess)
        {
            // playAni true lets the show item play its attribute animation, but only if the player
            // pressed confirm.
            RereshData(true);
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// The view is hidden first. A pending onCloseHandler then runs once and is cleared; without
    /// one, the lobby main view is shown.
    /// </summary>
    private void CloseThisView()
    {
        SetViewActive(false);

        if (null != onCloseHandler)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
        else
        {
            LobbyMainController controllee = GetController<LobbyMainController>(GameViewTag.lobbyMain);
            controllee.SetViewActive(true);
        }
    }
}
