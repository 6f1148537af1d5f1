/*
 * Runs the pet selling screen. FreshData takes the module's pets, keeps only those that can be
 * sold, sorts them and shows them. Tapping a pet toggles it in selectPetList, up to Max_ChooseNum.
 * The sale button sends the selected ids, asking first if any selected pet has been washed. The
 * module's sell reply reports the income, clears the selection and reloads the list. Closing the
 * view also clears the selection.
 */
using System.Collections.Generic;
using UnityEngine;

public class SalePetBagController : GameUIController
{
    public const int Max_ChooseNum = 50;
    private List<Pet> petList;
    private Pet selectPet;
    private List<Pet> selectPetList = new List<Pet>();
    /// <summary>
    /// A one-shot callback, cleared after CloseThisView runs it.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;

    protected override void OnCloseView()
    {
        SalePetBagWindow window = this.GameView<SalePetBagWindow>();
        EventDelegate.Remove(window.mSaleBtn.onClick, OnConfirmSaleItem);

        IPet module = GetGameModule<IPet>();
        module.mOnSellPetCB -= SellPetsCardCallBack;
        window.onSelectPetCardHandler -= OnSelectPetCardHandler;
    }
    /// <summary>
	/// 出售成功之后的刷新
	/// </summary>
	private void SellPetsCardCallBack(int retCode)
    {
        if (retCode == ErrorCode.OperateSucess)
        {
            LogWrapper.LogInfo(LanguageMgr.languageData.petSale_succ);
            // The count and total are read before Clear, because the message reports the pets that
            // were just sold.
            ShowMessageTip(string.Format(LanguageMgr.languageData.petSale_income, selectPetList.Count, GetTotalPrice()));
            selectPetList.Clear();
            FreshData();
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, false, true, new UIVoidDelegate(this.CloseThisView), false);
        IPet module = GetGameModule<IPet>();
        module.mOnSellPetCB = SellPetsCardCallBack;
        SalePetBagWindow window = this.GameView<SalePetBagWindow>();
        EventDelegate.Set(window.mSaleBtn.onClick, OnConfirmSaleItem);
        window.onSelectPetCardHandler = this.OnSelectPetCardHandler;
        FreshData();
    }

    private void FreshData()
    {
        SalePetBagWindow window = this.GameView<SalePetBagWindow>();
        // petList is overwritten by the filter at once. DeleAllUnSalePet reads it from the module
        // list and returns a new list, so the module's list is not changed.
        petList = GetGameModule<IPet>().mPetList;
        petList = DeleAllUnSalePet();
        petList.Sort(new PetComparer(false));
        window.SetData(petList, OnClickSkillItemHandler);
    }

    private List<Pet> DeleAllUnSalePet()
    {
        List<Pet> childList = new List<Pet>();
        for (int i = petList.Count - 1; i >= 0; i--)
        {
            Pet pet = petList[i];
            // A pet can be sold only when it has no nest, is level 1, has advanced level 0 and is
            // not nursing.
            if (pet.mNest == null && pet.mLevel == 1 && pet.mAdvancedLevel == 0 && !pet.mIsNurse)
            {
                childList.Add(petList[i]);
                continue;
            }
        }
        return childList;
    }

    private void OnClickSkillItemHandler(Pet pet)
    {
        PetSkillController controller = GetController<PetSkillController>(GameViewTag.petSkill);
        controller.CurPet = pet;
        controller.SetViewActive(true);
    }

    private void OnConfirmSaleItem()
    {
        if (selectPetList.Count != 0)
        {
            List<int> idsList = new List<int>();
            for (int i = 0; i < selectPetList.Count; i++)
            {
                idsList.Add(selectPetList[i].mId);
            }

            // An empty tip sends the request straight away. Otherwise a message box asks first,
            // and its closure sends the same idsList.
            string confirmTips = ConfirmTips(idsList);
            if (string.IsNullOrEmpty(confirmTips))
            {
                GetGameModule<IPet>().SendSellPetRequest(idsList);
            }
            else
            {
                MessageBox(string.Empty, confirmTips, delegate()
                {
                    CloseMessageBox();
                    GetGameModule<IPet>().SendSellPetRequest(idsList);

                }, true);
            }
        }
        else
        {
            // With nothing selected, only a prompt is shown.
            MessageBox(" ", LanguageMgr.languageData.petSale_choose, CloseMessageBox, false);
        }
    }

    private string ConfirmTips(List<int> petIds)
    {
        string tips = string.Empty;
        foreach (var v in petIds)
        {
            // Ids that no longer resolve to a pet are skipped. The first washed pet found stops
            // the search.
            Pet pet = GetGameModule<IPet>().GetPetById(v);
            if (pet != null)
            {
                if (pet.mIsWashSkills || pet.mIsWashAttris)
                {
                    tips = LanguageMgr.languageData.petSale_washConfirm;
                    break;
                }
            }
        }
        return tips;
    }

    private int GetTotalPrice()
    {
        int totalPrice = 0;
        int num = selectPetList.Count;
        for (int i = 0; i < num; i++)
        {
            totalPrice += selectPetList[i].mSellValue;
        }
        return totalPrice;
    }

    private void OnSelectPetCardHandler(Pet pet)
    {
        selectPet = pet;
        // Tapping a selected pet deselects it, even when the list is full.
        if (selectPetList.IndexOf(pet) != -1)
        {
            selectPetList.Remove(pet);
        }
        else
        {
            // At 50 selected, adding another pet shows the limit message and leaves the list
            // unchanged.
            if (selectPetList.Count == Max_ChooseNum)
            {
                MessageBox(" ", string.Format(LanguageMgr.languageData.petSale_chooseNum, Max_ChooseNum), CloseMessageBox, false);
            }
            else
            {
                selectPetList.Add(pet);
            }
        }
        SalePetBagWindow window = this.GameView<SalePetBagWindow>();
        // The last argument tells the window that the limit has been reached.
        window.SetSelected(selectPetList, selectPet, GetTotalPrice(), selectPetList.Count == Max_ChooseNum);
    }

    private void CloseThisView()
    {
        SetViewActive(false);
        // Clearing here means the screen starts with no selection the next time it opens.
        selectPetList.Clear();
        if (null != onCloseHandler) 
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }
}
