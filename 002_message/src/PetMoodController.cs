/*
 * Drives the pet mood screen. Opening subscribes to shop-query and add-mood results from the game
 * modules and wires the window's close and shop buttons, and closing undoes each of these steps.
 * The pet must be supplied through CurPet before opening, because the window is filled from it at
 * once. Picking a gift checks the mood cap, may ask for confirmation, then sends an add-mood
 * request. The reply refreshes the window and reports the amount gained.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PetMoodController : GameUIController
{
    public UIVoidDelegate onCloseHandler;

    /// <summary>
    /// Can only be set from outside. FreshData, the gift checks and DoGiveGift all read it, so it
    /// must be set before the view opens.
    /// </summary>
    private Pet mPet;
    
    public Pet CurPet
    {
        set { mPet = value; }
    }

    /// <summary>
    /// Mood value at the last refresh, kept so OnPetAddMoodCB can report how much a gift changed
    /// it.
    /// </summary>
    private int mMoodValueRecode=0;

    #region implemented abstract members of GameUIController

    protected override void OnCloseView()
    {
        // Each step here reverses the matching step in OnOpenView, so the module events stop
        // calling into a closed view.
        CoverMask(false);
        IShop iShop = GetGameModule<IShop>();
        iShop.mOnQueryShopInfoCB -= OnSccessQueryShopInfoHanlder;

        IPet ipet = GetGameModule<IPet>();
        ipet.mOnPetAddMoodCB -= OnPetAddMoodCB;

        PetMoodWindow petMoodWindow = GameView<PetMoodWindow>();
        EventDelegate.Remove(petMoodWindow.mForceCloseBtn.onClick,
            new EventDelegate.Callback(CloseThis));
        EventDelegate.Remove(petMoodWindow.mGoShopBtn.onClick,
            new EventDelegate.Callback(OnClickGoShopBtnHandler));
        petMoodWindow.Dispose();
    }

    protected override void OnOpenView()
    {
        CoverMask(true);
        IShop iShop = GetGameModule<IShop>();
        iShop.mOnQueryShopInfoCB += OnSccessQueryShopInfoHanlder;

        IPet ipet = GetGameModule<IPet>();
        ipet.mOnPetAddMoodCB += OnPetAddMoodCB;

        PetMoodWindow petMoodWindow = GameView<PetMoodWindow>();
        EventDelegate.Set(petMoodWindow.mForceCloseBtn.onClick,
            new EventDelegate.Callback(CloseThis));
        EventDelegate.Set(petMoodWindow.mGoShopBtn.onClick,
            new EventDelegate.Callback(OnClickGoShopBtnHandler));
        FreshData();
    }

    #endregion

    private void FreshData()
    {
        PetMoodWindow petMoodWindow = GameView<PetMoodWindow>();
        // Passes OnClickGiftBtnHandler down so every gift slot calls back here. The gift list is
        // the player's items of the pet-mood type.
        petMoodWindow.SetData(mPet, GetGameModule<IPet>().mMoodList,
            GetGameModule<IItem>().GetItemListByType(ItemType.IT_PetMood),
            OnClickGiftBtnHandler);
        // Baseline for the next add-mood reply, read after SetData so it matches what the window
        // shows.
        mMoodValueRecode = mPet.mMoodValue;
    }
    
    private void OnPetAddMoodCB(int retCode, Pet p)
    {
        if (retCode == (int)ErrorCode.OperateSucess)
        {
            // Shows the absolute change since the last refresh, e.g. baseline 40 and new value 55
            // display 15. The refresh that follows then moves the baseline to 55.
            ShowMessageTip(string.Format(LanguageMgr.languageData.petMood_Value,
                Math.Abs(p.mMoodValue - mMoodValueRecode)));
            FreshData();
        }
        else
        {
            // Any other code goes to the shared error handling, and the window is not refreshed.
            ProcessErrorCode(retCode);
        }
    }

    private void OnClickGiftBtnHandler(Item item)
    {
        // The AddUp entry's mMaxMoodValue serves as the cap. At or above it, only an acknowledge
        // box is shown and no request is sent.
        if (mPet.mMoodValue >= GetGameModule<IPet>().mMoodList[(int) PetMoodLevel.PML_AddUp].mMaxMoodValue)
        {
            MessageBox(" ",string.Format(ConfirmStrFormatUtil.GetBaseFormatStr(LanguageMgr.languageData.petMood_upperLimit),
                ConfirmStrFormatUtil.GetImportantText(GetGameModule<IPet>().mMoodList[(int)PetMoodLevel.PML_AddUp].mName)),
                () => 
                { 
                    CloseMessageBox();
                }, false, null, LanguageMgr.languageData.pveRewardBox_known);
        }
        else
        {
            NormalItem it = item as NormalItem;
            // The item's mParam1 is treated as the mood it adds. If it would pass the cap, the
            // player is asked first: e.g. mood 90, mParam1 20 and cap 100 show an excess of 10 and
            // the cap 100, and the request is sent only on confirm.
            if (mPet.mMoodValue+it.mParam1 > GetGameModule<IPet>().mMoodList[(int)PetMoodLevel.PML_AddUp].mMaxMoodValue)
            {
                MessageBox(" ",string.Format(ConfirmStrFormatUtil.GetBaseFormatStr(LanguageMgr.languageData.petMood_upperTips),
                    ConfirmStrFormatUtil.GetImportantText(GetGameModule<IPet>().mMoodList[(int)PetMoodLevel.PML_AddUp].mName),
                    mPet.mMoodValue + it.mParam1-
                    GetGameModule<IPet>().mMoodList[(int)PetMoodLevel.PML_AddUp].mMaxMoodValue,
                    ConfirmStrFormatUtil.GetImportantText(GetGameModule<IPet>().mMoodList[(int)PetMoodLevel.PML_AddUp].mMaxMoodValue.ToString())),
                    () =>
                    {
                        CloseMessageBox();
                        DoGiveGift(item);
                    }, true);
            }
            else
            {
                DoGiveGift(item);
            }
        }
    }

    private void DoGiveGift(Item item)
    {
        // Sends the pet and item ids. The result arrives through mOnPetAddMoodCB and is handled by
        // OnPetAddMoodCB.
        GetGameModule<IPet>().SendPetAddMoodRequest(mPet.mId, item.mId);
    }

    private void OnClickGoShopBtnHandler()
    {
        // Only requests the item shop's data. The response comes to OnSccessQueryShopInfoHanlder.
        GetGameModule<IShop>().SendQueryShopBuyInfoRequest(ShopType.ST_Item);
        GetController<LobbyMenuController>(GameViewTag.lobbyMenu).queryShopInfoState =
            LobbyMenuController.QueryShopInfoState.normal;
    }

    private void OnSccessQueryShopInfoHanlder(int errCode, ShopType type) 
    {
        // Reacts only to a successful item-shop query; other results and shop types are ignored.
        if (errCode == (int) ErrorCode.OperateSucess && type == ShopType.ST_Item)
        {
            var shopController = GetController<PropShopController>(GameViewTag.propItemShop);
            (shopController).onCloseHandler = () =>
            {
                GetController<PetNestController>(GameViewTag.petNest)
                    .SetViewActive(true);
                SetViewActive(true);
            };
        }
    }

    private void CloseThis()
    {
        // Hides the view rather than closing it, then lets the owner react through onCloseHandler
        // if one is set.
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
        }
    }
}
