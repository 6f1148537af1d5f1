/*
 * Runs the decompose dialog for one awakening equipment. The caller assigns awakeEquip, then
 * OnOpenView fills the window and wires the quantity selector, the buttons and the server's
 * decompose callback; OnCloseView removes them again. Changing the quantity updates the reward
 * preview to quantity times the per-item yield. Pressing decompose stores the expected reward in
 * addValue before sending the request, so the success tip can show it when the callback reports
 * code zero.
 */
using UnityEngine;
using ArtSharedDll;
using System.Collections.Generic;
using UnityExtension;

public class AwakeEquipDecomposeController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    private AwakeEquip mAwakeEquip;

    public AwakeEquip awakeEquip
    {
        set { mAwakeEquip = value; }
    }
    protected override void OnOpenView()
    {
        CoverMask(true);
        AwakeEquipDecomposeWindow window = GameView<AwakeEquipDecomposeWindow>();
        window.SetData(mAwakeEquip);
        window.addAndSubItem.onChangeHandler = OnChangeHandler;
        EventDelegate.Set(window.closedBt.onClick, OnCloseThis);
        EventDelegate.Set(window.decomposeBt.onClick, OnDecomposeHandler);
        var generalsVo = GetGameModule<IGeneralsAwake>();
        generalsVo.mOnDecomposeAwakeEquipCb += OnDecomposeAwakeEquipCb;
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        AwakeEquipDecomposeWindow window = GameView<AwakeEquipDecomposeWindow>();
        EventDelegate.Remove(window.closedBt.onClick, OnCloseThis);
        EventDelegate.Remove(window.decomposeBt.onClick, OnDecomposeHandler);
        window.addAndSubItem.onChangeHandler -= OnChangeHandler;
        var generalsVo = GetGameModule<IGeneralsAwake>();
        generalsVo.mOnDecomposeAwakeEquipCb -= OnDecomposeAwakeEquipCb;
    }

    void OnCloseThis()
    {
        SetViewActive(false);
        if (null != onCloseHandler)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }

    void OnChangeHandler(int value)
    {
        AwakeEquipDecomposeWindow window = GameView<AwakeEquipDecomposeWindow>();
        // For example, 3 selected with a per-item yield of 5 shows 15.
        window.FreshRes(value*mAwakeEquip.GetOneDecomposeGetGodSoul());
    }

    void OnDecomposeHandler()
    {
        AwakeEquipDecomposeWindow window = GameView<AwakeEquipDecomposeWindow>();
        // The value is stored now because the callback only receives a result code; the success
        // tip shows this local figure.
        addValue = window.addAndSubItem.value * mAwakeEquip.GetOneDecomposeGetGodSoul();
        GetGameModule<IGeneralsAwake>().SendDecomposeAwakeEquipRequest(mAwakeEquip.mTemplateId, window.addAndSubItem.value);
    }

    void OnDecomposeAwakeEquipCb(int resCode)
    {
        if (resCode == 0)
        {
            SoundManager.PlayUISound(UISound.Trigger_DaoJu);
            // Closing here also runs onCloseHandler, if one was assigned.
            OnCloseThis();
            ShowMessageTip(string.Format(LanguageMgr.languageData.cardAwake_decompose, addValue));
        }
        else
        {
            ProcessErrorCode(resCode, ShowMessageType.messageTip);
        }
    }

    private int addValue;
    public override void IndirectCloseView()
    {
        OnCloseThis();
    }
}
