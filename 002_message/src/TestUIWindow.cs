/*
 * Test panel for a hero bag and other UI checks: it shows bag data, switches among four test
 * containers, and applies typed values to the bag scroll view's momentum and friction, to a
 * sprite's height and to a scale factor. The button handlers are registered once, guarded by init,
 * while SetData may run many times.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spark;

/// <summary>
/// 测试页面
/// </summary>
public class TestUIWindow : UIBasePane
{
    public UISelectOneComp menuComp;
    public GeneralBagContainer heroBagContainer;
    public UIButton saleBt;
    public GameObject emptyTipGo;

    int totalCount;
    public UIButton clone100Bt;		//克隆100个
    public UIInput scrollAmountinput;
    public UIInput scrollfriInput;
    public UIInput norFirInput;
    public UIInput adaperInput;
    public UIButton comfirmSetToScrollView;

    public UIButton openIosDragButton;
    public UILabel openIosDragLable;
    /// <summary>
    /// This flag is only flipped by its button and shown on openIosDragLable here.
    /// </summary>
    private bool hasOpenIosDrag = true;
    public GameObject testButtonContainer;
    public GameObject testSaleHeadContainer;
    public GameObject testLabelContainer;
    public UIInput setHeightInput;
    public UISprite targetBtSpr;
    public UIButton settingBtButton;
    public UIButton openFblBt;
    public GameObject setFblObj;
    public UIButton comSetFblBt;
    public UIInput heightInput;
    public GameObject targetScaleObje;

    public GameObject scrollUseObj;

    Dictionary<string, int> dataHeightList = new Dictionary<string, int>();
    bool init;
    ArrayList munInBattleData;
    List<GeneralsCard> mInBattleData;
    public ChatDynamicScroll cdComp;
    public UILabel helpLabel;

    private void Awake() 
    {
    }

    public void SetData(ArrayList unInBattleData, List<GeneralsCard> inBattleData)
	{
        munInBattleData = unInBattleData;
        mInBattleData = inBattleData;
        // The empty tip appears only when both lists are empty, and only unInBattleData is passed
        // to the bag container.
        NGUITools.SetActive(emptyTipGo.gameObject, unInBattleData.Count + inBattleData.Count == 0);
		heroBagContainer.SetGameItemData(unInBattleData);
        openIosDragLable.text = !hasOpenIosDrag ? "关闭" : "开启";

        // Handlers are set only on the first call, so the lambdas below keep the unInBattleData
        // and inBattleData parameters of that first call, not of later ones.
        if (!init)
        {
            EventDelegate.Set(openIosDragButton.onClick, () =>
            {
                hasOpenIosDrag = !hasOpenIosDrag;
                openIosDragLable.text = !hasOpenIosDrag ? "关闭" : "开启";
            });

            EventDelegate.Set(comfirmSetToScrollView.onClick, () =>
            {
                // TryParse writes its out value even when it fails, so these defaults are not
                // kept, but each scroll setting is assigned only when its field parses, and a
                // blank or invalid field leaves that setting unchanged.
                float amount = 35;
                float frc = 9;
                float nort = 2;
                float dampre = 45;
                if (float.TryParse(scrollAmountinput.value, out amount))
                {
                    heroBagContainer.scrollView.momentumAmount = amount;
                }
                if (float.TryParse(scrollfriInput.value, out frc))
                {
                    heroBagContainer.scrollView.scrollFriction = frc;
                }
                if (float.TryParse(norFirInput.value, out nort))
                {
                    heroBagContainer.scrollView.normalFriction = nort;
                }
                if (float.TryParse(adaperInput.value, out dampre))
                {
                    heroBagContainer.scrollView.damperFriction = dampre;
                }
            });

            EventDelegate.Set(clone100Bt.onClick, ()=> 
            {
                // Appends 100 copies of the first uncommitted hero to munInBattleData, or of the
                // first in-battle card if there are no uncommitted heroes, then calls SetData
                // again to redraw the bag.
                if (unInBattleData.Count == 0 && inBattleData.Count == 0)
                { return; }

                if (unInBattleData.Count != 0)
                { for (int i = 0; i < 100; ++i ){ munInBattleData.Add(unInBattleData[0]); } }
                else if (inBattleData.Count != 0)
                { for (int i = 0; i < 100; ++i ) { munInBattleData.Add(inBattleData[0]); } }

                SetData(munInBattleData, mInBattleData);
            });

            EventDelegate.Set(settingBtButton.onClick, () =>
            {
                int height;
                // Only a valid integer changes the sprite height.
                if (int.TryParse(setHeightInput.value, out height))
                {
                    targetBtSpr.height = height;
                }
            });

            EventDelegate.Set(openFblBt.onClick, () =>
            {
                NGUITools.SetActive(setFblObj, true);
            });

            EventDelegate.Set(comSetFblBt.onClick, () =>
            {
                // The scale is the input divided by 640, so 960 gives 1.5 on x and y; the input
                // panel hides only after a valid number.
                float fbl = 640;
                if (float.TryParse(heightInput.value, out fbl))
                {
                    targetScaleObje.transform.localScale = new Vector3(fbl / 640, fbl / 640, 1f);
                    NGUITools.SetActive(setFblObj, false);
                }
            });            

            init = true;
        }
	}

    /// <summary>
    /// Index 0 shows the hero bag with its scroll settings and hides the resolution button. Indexes
    /// 1 to 3 each show one test container plus the resolution button, and any other value changes
    /// nothing.
    /// </summary>
    public void SetShowContainer(int index)
    {
        switch (index)
        {
            case 0:
                NGUITools.SetActive(heroBagContainer.gameObject, true);
                NGUITools.SetActive(testButtonContainer, false);
                NGUITools.SetActive(testSaleHeadContainer, false);
                NGUITools.SetActive(testLabelContainer, false);

                NGUITools.SetActive(scrollUseObj, true);
                NGUITools.SetActive(openFblBt.gameObject, false);

                break;

            case 1:
                NGUITools.SetActive(heroBagContainer.gameObject, false);
                NGUITools.SetActive(testButtonContainer, true);
                NGUITools.SetActive(testSaleHeadContainer, false);
                NGUITools.SetActive(testLabelContainer, false);

                NGUITools.SetActive(scrollUseObj, false);
                NGUITools.SetActive(openFblBt.gameObject, true);
                break;
            case 2:
                NGUITools.SetActive(heroBagContainer.gameObject, false);
                NGUITools.SetActive(testButtonContainer, false);
                NGUITools.SetActive(testSaleHeadContainer, true);
                NGUITools.SetActive(testLabelContainer, false);

                NGUITools.SetActive(scrollUseObj, false);
                NGUITools.SetActive(openFblBt.gameObject, true);
                break;
            case 3:
                NGUITools.SetActive(heroBagContainer.gameObject, false);
                NGUITools.SetActive(testButtonContainer, false);
                NGUITools.SetActive(testSaleHeadContainer, false);
                NGUITools.SetActive(testLabelContainer, true);

                NGUITools.SetActive(scrollUseObj, false);
                NGUITools.SetActive(openFblBt.gameObject, true);
                break;
        }
    }

    public void ScrollBarToTop()
    {
        // Tweens the vertical scroll bar from its current value to 0, the top, over 0.5 seconds.
        UITweenValue.Begin(gameObject, 0.5f, heroBagContainer.scrollView.verticalScrollBar.value, 0, (value) =>
        {
            heroBagContainer.scrollView.verticalScrollBar.value = value;
        });
    }

    public void SetSaleButton(bool active)
    {
        NGUITools.SetActive(saleBt.gameObject, active);
    }
}
