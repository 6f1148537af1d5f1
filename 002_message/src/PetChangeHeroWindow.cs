/*
 * Shows one general card and one pet side by side, and lists the pet's wash attributes as text
 * labels under a grid. SetData stores both objects, fills the two head items, and then rebuilds
 * the attribute labels from the pet.
 */
using UnityEngine;

public class PetChangeHeroWindow : UIBasePane
{
    public UIButton closedBtn;
    public UIButton petWashBtn;
    public UIButton petUnloadBtn;
    public UIButton petChangeBtn;
    public PetGeneralCardHeadItem generalCardHeadItem;
    public PetCardHeadItem petCardHeadItem;
    public UIGridPlusComp attriGrid;
    public UIRichText[] attriTexts;

    private GeneralsCard mGeneralsCard;
    private Pet mPet;

    public void SetData(GeneralsCard generalsCard, Pet pet)
    {
        mGeneralsCard = generalsCard;
        mPet = pet;
        generalCardHeadItem.SetData(mGeneralsCard);
        petCardHeadItem.SetData(mPet);
        SetAttri();
    }

    private void SetAttri()
    {
        // The labels are fetched once from the grid's children, including inactive ones, and
        // reused after that. Both a null array and an empty array trigger the fetch.
        if (attriTexts == null || attriTexts.Length == 0)
        {
            attriTexts = attriGrid.GetComponentsInChildren<UIRichText>(true);
        }
        for(int i = 0; i < attriTexts.Length; i++)
        {
            attriTexts[i].text = string.Empty;
        }
        int j = 0;
        // Fills labels in dictionary order; more entries in mWashAttrs than labels under attriGrid
        // are not shown.
        foreach(var pair in mPet.mWashAttrs)
        {
            if (j >= attriTexts.Length)
            {
                break;
            }
            // Integer division drops the fraction, so a stored value of 25000 shows as 2.
            attriTexts[j].text = GetAttriText(pair.Key, pair.Value / 10000);
            j++;
        }
        attriGrid.Reposition();
    }

    private string GetAttriText(GeneralsEffectType generalsEffectType, int value)
    {
        return ModuleUtility.GetGeneralEffectNameShowStr(generalsEffectType) + "  " + string.Format("<font name='Arial'>{0}</font>", value);
    }

    public void Dispose()
	{
	}
}
