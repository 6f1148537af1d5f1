/*
 * Preview panel with five tab labels, a description and a scrolling drop list. SetData relabels
 * only the selected tab with the template's name, colored by cultivation level. It then sets the
 * description and passes the click handler and drops to the container. Dispose detaches a click
 * handler from the container.
 */
using UnityEngine;
using System.Collections;

public class SpiritualityGainPreviewWindow : UIBasePane
{
    public UISelectOneComp menuComp;

    public UILabel menuLabel1;
    public UILabel menuLabel2;
    public UILabel menuLabel3;
    public UILabel menuLabel4;
    public UILabel menuLabel5;
    public SpiritualityGainPreviewContainer previewContainer;
    public UIRichText descText;
    public UIButton closeBtn;
    public void SetData(int tabIndex,CultivationTemplate template, System.Collections.Generic.List<FightSpiritTemplate> drops,FightSpiritItem.OnClickItemHandler onClickItemHandler)
    {
        SelectMenuIndex(tabIndex, template);
        previewContainer.onClickItemHandler = onClickItemHandler;
        // The container takes an ArrayList, so the typed drop list is copied into one.
        previewContainer.SetGameItemData(new ArrayList(drops));
    }
    /// <summary>
    /// The description is always replaced. An index outside 0 to 4 changes no tab label, and labels
    /// of other tabs keep whatever text they had.
    /// </summary>
    void SelectMenuIndex(int index, CultivationTemplate template)
    {
        descText.text = template.mDesc;
        switch (index)
        {
            case 0:
                menuLabel1.text = template.mName;
                menuLabel1.color = CardUtil.GetGetCultTemplateNameTextColor(template.mCultivationLevel);
                break;
            case 1:
                menuLabel2.text = template.mName;
                menuLabel2.color = CardUtil.GetGetCultTemplateNameTextColor(template.mCultivationLevel);
                break;
            case 2:
                menuLabel3.text = template.mName;
                menuLabel3.color = CardUtil.GetGetCultTemplateNameTextColor(template.mCultivationLevel);
                break;
            case 3:
                menuLabel4.text = template.mName;
                menuLabel4.color = CardUtil.GetGetCultTemplateNameTextColor(template.mCultivationLevel);
                break;
            case 4:
                menuLabel5.text = template.mName;
                menuLabel5.color = CardUtil.GetGetCultTemplateNameTextColor(template.mCultivationLevel);
                break;

        }
    }
    /// <summary>
    /// Removes only the given handler from the container's click delegate.
    /// </summary>
    public void Dispose(FightSpiritItem.OnClickItemHandler onClickItemHandler)
    {
        previewContainer.onClickItemHandler -= onClickItemHandler;
    }
}
