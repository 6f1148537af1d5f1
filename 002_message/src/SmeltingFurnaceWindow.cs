/*
 * Drives the furnace screen in two modes: smelting, with several card slots, and rebirth, with a
 * single slot. A caller passes SetData the menu tab, refine type, chosen cards and callbacks.
 * SetData stores the handlers, switches the mode (which builds or rewires the slot items), fills
 * the slots and loads the 3D furnace scene on first use. PlaySmeltEffect and PlayRebitrhEffect
 * then run timed coroutines and report completion through the stored callbacks. Dispose detaches
 * the given handlers, releases the slot items and destroys the scene.
 */
using ArtSharedDll;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;

public class SmeltingFurnaceWindow : UIBasePane
{
    public UISelectOneComp menuComp;
    public UISelectOneComp menuBatchComp;

    public UIButton rulesBtn;
    public UIButton goShoppBtn;

    public GameObject smeltingItem_Prefab;

    public Transform smeltingGroup;
    List<SmeltingItemSub> smeltingCells = new List<SmeltingItemSub>();
    SmeltingItemSub rebirthItem;
    public GameObject rebirthContainer;

    public OnClickItem onClickItemHandler;
    public UILabel quickAddHeroLabel;
    public UILabel quickAddEquipLabel;
    public UILabel quickAddTreasureLabel;
    public UILabel quickAddMagicWeaponLabel;

    public GameObject costBox;
    public UILabel costNumLabel;

    public float rebirthEffectTime = 2.4f;

    public UIButton doBtn;
    public UILabel doBtnLabel;
    public UILabel richTextLabel;

    public Transform leftAnchor;
    public Transform rightAchor;

    public GameObject stopWidgetObj;

    SmeltingFurnaceState mSmeltingState;
    RefineType mRefineType;

    SmeltingItemSub.OnClickItem mOnClickItemHandler;
    SmeltingItemSub.OnIncreaseSelectCardHandler onIncreaseSelectCardHandler;

    public delegate void OnClickItem(ICard card);
    public delegate void EffectCall();

    public EffectCall onRebirthEffectOver;
    public EffectCall onSmeltEffectOver;
    public enum SmeltingFurnaceState
    {
        smelting,
        rebirth,
    };

    GameObject model;

    private void SetSmeltingType(SmeltingFurnaceState s, RefineType t)
    {
        mSmeltingState = s;
        mRefineType = t;
        SetState();
    }

    SmeltFurnaceEffectData mSmeltEffect;

    public SmeltFurnaceEffectData SmeltEffect
    {
        get { return mSmeltEffect; }
    }

    public float timeOfSmeltingEffect 
    {
        get;
        private set;
    }

    public void SetData(int selectMenuIndex, RefineType t, List<ICard> cards, SmeltingItemSub.OnClickItem clickItemHandler, EffectCall smeltEffectOver, EffectCall rebirthEffectOver, SmeltingItemSub.OnIncreaseSelectCardHandler onIncreaseSelectCardHandler)
    {
        // The handlers must be stored before SetSmeltingType runs below, because SetState copies
        // them into the slot items it creates or rewires.
        mOnClickItemHandler = clickItemHandler;
        this.onIncreaseSelectCardHandler = onIncreaseSelectCardHandler;
        menuComp.selectIndex = selectMenuIndex;

        bool isCardCnt = cards.Count > 0;
        // This is set before SetSmeltingType because GetDesc reads doBtn.isEnabled to pick the
        // hint text. With an empty card list the button is disabled and the generic prompt shows.
        doBtn.isEnabled = isCardCnt;

        int cnt = 0;
        int len = 0;
        SmeltingItemSub sSubItem;
        // Menu index 0 means smelting, and any other index means rebirth.
        if (selectMenuIndex == 0)//熔炼
        {
            SetSmeltingType(SmeltingFurnaceState.smelting, t);
            cnt = smeltingCells.Count;
            cardCount = cards.Count;
            // Each slot takes the card at its own index, or null if there are fewer cards. With 3
            // cards and 5 slots, slots 0–2 are filled and slots 3–4 show the add marker. Cards
            // beyond the slot count are not shown.
            for (len = 0; len < cnt; len++)
            {
                sSubItem = smeltingCells[len];
                sSubItem.SetData(len < cardCount ? cards[len] : null, t);
            }
        }
        else//重生
        {
            SetSmeltingType(SmeltingFurnaceState.rebirth, t);
            // Rebirth uses only the first card in the list.
            rebirthItem.SetData(cards.Count > 0 ? cards[0] : null, t);
        }

        // The furnace scene loads only on the first call, and it must exist before PlaySmeltEffect
        // reads mSmeltEffect.
        AddScene();

        // These assignments replace any callbacks set by an earlier SetData call.
        onRebirthEffectOver = rebirthEffectOver;
        onSmeltEffectOver = smeltEffectOver;
    }

    int cardCount = 0;
    public void SetCardSmeltEffect(bool isShow)
    {
        for (int i = 0; i < smeltingCells.Count; i++)
        {
            // Only slots whose head texture is active, meaning they hold a card, get the effect
            // turned on.
            smeltingCells[i].SetFeiEffect(isShow && smeltingCells[i].headTexture.gameObject.activeInHierarchy);
        }
    }

    public bool[] GetNumberOfCard()
    {
        // Holds one flag per slot, true when that slot shows a card. The array length is fixed at
        // five, and entries with no matching slot stay false.
        bool[] result = new bool[5];
        for (int i = 0; i < smeltingCells.Count; i++)
        {
            result[i] = smeltingCells[i].headTexture.gameObject.activeInHierarchy;
        }
        return result;
    }
    public void PlaySmeltEffect()
    {
        bool[] numberOfCard = GetNumberOfCard();

        // The wait is the sum of the effect data's timings minus 0.35 s. For example, parts
        // summing to 3.0 s give a 2.65 s wait before onSmeltEffectOver fires.
        timeOfSmeltingEffect = mSmeltEffect.time_card 
                                + mSmeltEffect.FeiEffectTime(numberOfCard)
                                + mSmeltEffect.time_kq_01
                                + mSmeltEffect.time_kq_02
                                + mSmeltEffect.time_kq_03
                                - 0.35f;

        // The coroutine is started by name so that StopCoroutine with the same name in
        // StopPlaySmeltEffect can end it. Unity stops a coroutine by name only if it was started
        // by name.
        StartCoroutine("SmeltintEffect", numberOfCard);
    }

    IEnumerator SmeltintEffect(bool[] numberOfCard)
    {
        // The overlay stays active for the whole effect and is switched off both on normal finish
        // and when the effect is stopped.
        NGUITools.SetActive(stopWidgetObj, true);
        SetCardSmeltEffect(true);
        mSmeltEffect.PlayEffect(numberOfCard);
      

        yield return new WaitForSeconds(timeOfSmeltingEffect);

        NGUITools.SetActive(stopWidgetObj, false);

        if (onSmeltEffectOver != null)
        {
            onSmeltEffectOver();
        }
    }

    public void StopPlaySmeltEffect()
    {
        // Stopping early also calls onSmeltEffectOver, so the callback runs whether the effect
        // finishes or is cut short.
        StopCoroutine("SmeltintEffect");

        mSmeltEffect.StopEffect();
        SetCardSmeltEffect(false);

        NGUITools.SetActive(stopWidgetObj, false);

        if (onSmeltEffectOver != null)
        {
            onSmeltEffectOver();
        }
    }

    public void PlayRebitrhEffect()
    {
        StartCoroutine(RebirthEffect());
    }
    IEnumerator RebirthEffect()
    {
        // Shows the slot's rebirth effect for rebirthEffectTime seconds, then hides it and calls
        // the rebirth callback.
        rebirthItem.SetChongshengEffect(true);
        yield return new WaitForSeconds(rebirthEffectTime);
        rebirthItem.SetChongshengEffect(false);
        onRebirthEffectOver();
    }

    void AddScene()
    {
        // The scene is instantiated once and kept until Dispose destroys it. Later SetData calls
        // reuse it.
        if (model == null)
        {
            model = ResourceManager.InstantiateGameObject("Scene/lianhualu");
            model.GetComponent<MatchSceneData>().ActivateLightmapSetting(true);

            // PlaySmeltEffect depends on this component, taken from the loaded scene.
            mSmeltEffect = model.GetComponent<SmeltFurnaceEffectData>();

            Camera cam = model.GetComponentInChildren<Camera>();
            cam.transform.localPosition = new Vector3 (-0.21f, 0, 50f);
            SetViewPortToCamera(cam);
        }


    }


    private void SetViewPortToCamera(Camera ca)
    {
        // AddMissingComponent reuses a viewport that is already on the camera. The scene camera's
        // viewport then follows the rectangle between the two anchors.
        UISceneViewport uiscene = NGUITools.AddMissingComponent<UISceneViewport>(ca.gameObject);
        uiscene.topLeft = leftAnchor;
        uiscene.bottomRight = rightAchor;
    }

    void SetState()
    {
        NGUITools.SetActive(smeltingGroup.gameObject, mSmeltingState == SmeltingFurnaceState.smelting);
        NGUITools.SetActive(rebirthContainer.gameObject, mSmeltingState != SmeltingFurnaceState.smelting);
        // The cost box is hidden on every mode switch until SetCostNum shows it again.
        NGUITools.SetActive(costBox.gameObject, false);

        NGUITools.SetActive(menuBatchComp.gameObject, mSmeltingState == SmeltingFurnaceState.smelting);

        doBtnLabel.text = mSmeltingState == SmeltingFurnaceState.smelting ? LanguageMgr.languageData.smeltFce_Smelting : LanguageMgr.languageData.smeltFce_rebirthing;
        richTextLabel.text = GetDesc();
        switch (mSmeltingState)
        {
            case SmeltingFurnaceState.smelting:
                {
                    // Smelting slots are created lazily, one per child of smeltingGroup, so the
                    // number of slots equals that child count.
                    if (smeltingCells.Count == 0)
                    {
                        int num = smeltingGroup.childCount;
                        for (int i = 0; i < num; i++)
                        {
                            GameObject cellObj = NGUITools.AddChild(smeltingGroup.GetChild(i).gameObject, smeltingItem_Prefab);
                            SmeltingItemSub itemCell = cellObj.GetComponent<SmeltingItemSub>();
                            itemCell.onClickItemHandler = mOnClickItemHandler;
                            itemCell.onIncreaseSelectCardHandler = onIncreaseSelectCardHandler;
                            smeltingCells.Add(itemCell);
                        }
                    }
                    else
                    {
                        // On later calls, the existing slots are rewired so that they use the
                        // handlers from the latest SetData.
                        for (int i = 0; i < smeltingCells.Count; i++)
                        {
                            smeltingCells[i].onClickItemHandler = mOnClickItemHandler;
                            smeltingCells[i].onIncreaseSelectCardHandler = onIncreaseSelectCardHandler;
                        }
                    }

                    break;
                }
            case SmeltingFurnaceState.rebirth:
                {
                    // The single rebirth slot is created the first time rebirth mode is entered
                    // and reused afterwards.
                    if (null == rebirthItem)
                    {
                        GameObject cellObj = NGUITools.AddChild(rebirthContainer.gameObject, smeltingItem_Prefab);
                        rebirthItem = cellObj.GetComponent<SmeltingItemSub>();
                        rebirthItem.onClickItemHandler = mOnClickItemHandler;
                        rebirthItem.onIncreaseSelectCardHandler = onIncreaseSelectCardHandler;
                    }
                    else
                    {
                        rebirthItem.onClickItemHandler = mOnClickItemHandler;
                        rebirthItem.onIncreaseSelectCardHandler = onIncreaseSelectCardHandler;
                    }
                    break;
                }
        }

      
    }

    string GetDesc()
    {
        // A disabled action button means no card is selected, so the generic prompt for the mode
        // is shown.
        if (!doBtn.isEnabled)
        {
            if (mSmeltingState == SmeltingFurnaceState.smelting)
            {
                return LanguageMgr.languageData.smeltFce_smeltLabel;
            }
            else
            {
                return LanguageMgr.languageData.smeltFce_rebirthLabel;
            }
        }
        if (mSmeltingState == SmeltingFurnaceState.smelting && mRefineType == RefineType.RT_General)
        {
            return LanguageMgr.languageData.smeltFce_smeltGeneralLabel;
        }
        else if (mSmeltingState == SmeltingFurnaceState.smelting && mRefineType == RefineType.RT_Equip)
        {
            return LanguageMgr.languageData.smeltFce_smeltEquipLabel;
        }
        else if (mSmeltingState == SmeltingFurnaceState.smelting && mRefineType == RefineType.RT_Treasure)
        {
            return LanguageMgr.languageData.smeltFce_smeltTreasureLabel;
        }
        else if (mSmeltingState == SmeltingFurnaceState.smelting && mRefineType == RefineType.RT_MagicWeapon)
        {
            return LanguageMgr.languageData.smtltFce_smeltMagicWeaponLabel;
        }
        else if (mSmeltingState == SmeltingFurnaceState.rebirth && mRefineType == RefineType.RT_General)
        {
            return LanguageMgr.languageData.smeltFce_rebirthGeneralLabel;
        }
        else if (mSmeltingState == SmeltingFurnaceState.rebirth && mRefineType == RefineType.RT_Equip)
        {
            return LanguageMgr.languageData.smeltFce_rebirthEquipLabel;
        }
        else
        {
            // This branch covers every rebirth type other than general and equip, including magic
            // weapon.
            return LanguageMgr.languageData.smeltFce_rebirthTreasureLabel;
        }

    }

    public void SetCostNum(int costNum)
    {
        // A negative cost hides the box, and the label text is updated either way.
        NGUITools.SetActive(costBox.gameObject, costNum >= 0);
        costNumLabel.text = costNum.ToString();
    }

    internal void Dispose(SmeltingItemSub.OnClickItem OnClickItemHandler, EffectCall smeltEffectOver, EffectCall rebirthEffectOver)
    {
        int num = smeltingCells.Count;
        for (int i = 0; i < num; i++)
        {
            SmeltingItemSub item = smeltingCells[i];
            // Removes the click handler the caller passes in from each slot, then lets the slot
            // unbind its increase button.
            item.onClickItemHandler -= OnClickItemHandler;
            item.Dispose();
        }
        if (null != rebirthItem)
        {
            rebirthItem.onClickItemHandler -= OnClickItemHandler;
            rebirthItem.Dispose();
        }

        GameObject.Destroy(model);

        onRebirthEffectOver -= rebirthEffectOver;
        onSmeltEffectOver -= smeltEffectOver;
    }

  
}
