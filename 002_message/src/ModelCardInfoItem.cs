/*
 * A scroll-list entry that shows one general. It takes the first element of its item data as a
 * GeneralsTemplate and fills in the name, a name colour based on quality, the stars and the model.
 * Clicking the model texture plays the container's next click animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;

public class ModelCardInfoItem : UIDynamicScrollItem
{
    public UILabel generalNameLabel;
    public UIGridPlusComp starGrid;
    public UIPrefabPool starPool;
    public UITexture modelTexture;

    public CardModelContainer cardContainer;
    public CardStarsItem cardStars;

    private GeneralsTemplate mGeneralsTemplate;
	public override void SetGameItemData (ArrayList itemArr)
	{
		base.SetGameItemData (itemArr);

        // Empty data leaves the previous template and display unchanged.
        if(itemArr.Count == 0)
        {
            return;
        }

        mGeneralsTemplate = itemArr[0] as GeneralsTemplate;

        SetData();
	}

    public void SetData()
    {
        List<Transform> starItems = new List<Transform>();

        generalNameLabel.text = mGeneralsTemplate.mName;

        generalNameLabel.color = CardUtil.GetGeneralCardTextColor(mGeneralsTemplate.mQua);

        cardStars.SetData(mGeneralsTemplate.mStar, 0, true);


        cardContainer.SetData(mGeneralsTemplate.mAppearanceData);

        // Assigning with = replaces the earlier click handler, so repeated SetData calls do not
        // stack handlers.
        UIEventListener.Get(modelTexture.gameObject).onClick = (go) =>
        {
            cardContainer.PlayNextClickAnimation();
        };
    }

    
}
