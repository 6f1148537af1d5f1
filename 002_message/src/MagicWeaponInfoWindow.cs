/*
 * Displays one magic-weapon info item with three ways to set it up. The owned-weapon overload and
 * the four-argument template overload hide the close button, close on a click on the mask, hide
 * the intensify button and show the effect object. The three-argument template overload wires the
 * close button and hides the effect. Every close path ends in OnCloseBtn, which invokes
 * onCloseHandler when it is set.
 */
using Match;
using UnityEngine;

public class MagicWeaponInfoWindow : UIBasePane {
    public delegate void OnCloseHandler();
    public WeaponInfoItem mWeaponItem;
    public UIButton closeBtn;
    public OnCloseHandler onCloseHandler;
    public GameObject maskColider;
    public GameObject effectObj;

    public void SetData(MagicWeapon weapon, WeaponInfoItem.GetBuffInfoHandler getBuffHandler) {
        mWeaponItem.IsShowIntensifyBtn = false;
        // Every call to this overload adds OnClose to the mask's listener with +=.
        UIEventListener.Get(maskColider).onClick += OnClose;
        mWeaponItem.SetData(weapon, getBuffHandler, false, false);
        NGUITools.SetActive(closeBtn.gameObject, false);
        NGUITools.SetActive(effectObj, true);
    }

    public void SetData(MagicWeaponTemplate weapon, WeaponInfoItem.GetBuffInfoHandler getBuffHandler, WeaponInfoItem.GetMagicWeaponSkillInfoHandler getInfoHandler,int i) {
        mWeaponItem.IsShowIntensifyBtn = false;
        UIEventListener.Get(maskColider).onClick += OnClose;
        mWeaponItem.SetData(weapon, getInfoHandler, getBuffHandler, false, false);
        NGUITools.SetActive(closeBtn.gameObject, false);
        NGUITools.SetActive(effectObj, true);
    }

    public void SetData(MagicWeaponTemplate template, WeaponInfoItem.GetMagicWeaponSkillInfoHandler getInfoHandler, WeaponInfoItem.GetBuffInfoHandler getBuffHandler) {
        // In NGUI, EventDelegate.Set replaces any listeners already on the button, so repeated
        // calls leave a single OnCloseBtn.
        EventDelegate.Set(closeBtn.onClick, OnCloseBtn);
        mWeaponItem.SetData(template, getInfoHandler, getBuffHandler, false, true);
        NGUITools.SetActive(effectObj, false);
    }

    public void OnCloseBtn() {
        if (onCloseHandler != null) {
            onCloseHandler();
        }
    }

    /// <summary>
    /// Lets the mask's UIEventListener click, which passes a GameObject, share the button's close
    /// path.
    /// </summary>
    public void OnClose(GameObject go) {
        OnCloseBtn();
    }
}
