/*
 * One row of the charge list. SetData fills its labels and icon, shows either the description or a
 * total-coins line depending on isCoinBox, toggles the recommend, first-extra and extra-coin
 * markers, and ties its drag handler to the given scroll view. A click reports the stored id
 * through the callback passed in.
 */
using System;
using UnityEngine;

public class ChargeItem : MonoBehaviour
{
    public UILabel lableTitle;

    public UISprite imgIcon;

    public UIRichText richTxtDecribe;

    public UILabel labelPrice;

    public UIEventListener itemClickListener;

    public UIDragScrollView dragSV;

    public GameObject ojRecommend;

    public GameObject ojFirstExtra;

    public GameObject ojExtraCoins;

    public GameObject ojTotal;
    public UIRichText richTxtTotal;
    public UILabel labelExtraCoins;

    private int id;

    private Action<int> onClick;

    /// <summary>
    /// Safe to call again on a reused row, since every marker and both text blocks are switched
    /// explicitly. An extraCoins of 0 or the default -1 hides the extra-coins marker.
    /// </summary>
    public void SetData(int id, string title, string iconName,
                        string describe, string price, Action<int> onClick,
                        UIScrollView scrollView, bool isRecommend, bool isFirstExtra,
                        int extraCoins = -1, bool isCoinBox = false, int totalCoins = 0)
    {
        itemClickListener.onClick = OnItemClick;
        lableTitle.text = title;
        imgIcon.spriteName = iconName;
        imgIcon.MakePixelPerfect();
        NGUITools.SetActive(richTxtDecribe.gameObject, !isCoinBox);
        NGUITools.SetActive(ojTotal, isCoinBox);
        if (!isCoinBox) {
            richTxtDecribe.text = describe;
        } else {
            richTxtTotal.text = string.Format(LanguageMgr.languageData.charge_total_get_gold, totalCoins);
        }
        labelPrice.text = price;

        this.id = id;
        this.onClick = onClick;
        this.dragSV.scrollView = scrollView;

        NGUITools.SetActive(ojRecommend, isRecommend);
        NGUITools.SetActive(ojFirstExtra, isFirstExtra);

        NGUITools.SetActive(ojExtraCoins, extraCoins > 0);
        if (extraCoins > 0) {
            labelExtraCoins.text = extraCoins.ToString();
        }
    }

    private void OnItemClick(GameObject go)
    {
        // Without a callback the click does nothing.
        if (onClick != null)
        {
            onClick(id);
        }
    }
}
