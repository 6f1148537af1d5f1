/*
 * Shows a pet's current manual and passive skills beside the backup candidates, plus the stone
 * cost of a roll. SetData fills the skill rows, the name and the cost text, and hooks the
 * controller's replace handlers onto the candidate rows only. StartBlickSkillName flashes a
 * current-skill row after a replacement, and Dispose detaches the handlers again.
 */
using ArtSharedDll;

public class PetChangeSkillWindow : UIBasePane
{
    public UIButton closeBtn;
    public UIRichText petNameLabel;
    public PetChangeSkillItem selfSkillItem;
    public PetChangeSkillItem selfPSkillItem;
    public PetChangeSkillItem newSkillItem;
    public PetChangeSkillItem newPSkillItem;
    public UIRichText resourceRichText;
    public UIButton changeSkillBtn;
    private PetChangeSkillItem.OnReplacePetSkillHandler OnReplacePetMSkillHandler;
    private PetChangeSkillItem.OnReplacePetSkillHandler OnReplacePetPSkillHandler;
    private Pet mPet;

    public void SetData(Pet selectPet, int needCount, int totalCount, SkillInfo newSkillInfo, SkillInfo newPSkillInfo, PetChangeSkillItem.OnReplacePetSkillHandler OnReplacePetMSkillHandler, PetChangeSkillItem.OnReplacePetSkillHandler OnReplacePetPSkillHandler)
    {
        mPet = selectPet;
        selfSkillItem.SetData(selectPet.mManualSkill, 0, selectPet.mLevel);
        selfPSkillItem.SetData(selectPet.mPassiveSkill, 1, selectPet.mPassiveSkillLevel);

        // A candidate row is shown, filled and given a handler only when its SkillInfo exists. A
        // null SkillInfo just hides the row.
        NGUITools.SetActive(newSkillItem.gameObject, newSkillInfo != null);
        if (newSkillInfo != null)
        {
            newSkillItem.SetData(newSkillInfo, 0, mPet.mLevel);
            newSkillItem.onReplacePetSkillHandler = OnReplacePetMSkillHandler;
        }
        NGUITools.SetActive(newPSkillItem.gameObject, newPSkillInfo != null);
        if (newPSkillInfo != null)
        {
            newPSkillItem.SetData(newPSkillInfo, 1, mPet.mPassiveSkillLevel);
            newPSkillItem.onReplacePetSkillHandler = OnReplacePetPSkillHandler;
        }

        petNameLabel.text = selectPet.mName;
        petNameLabel.fontColor = CardUtil.GetPetCardTextColor(selectPet.mQua);

        SetResourceItem(needCount, totalCount);
    }
    private void SetResourceItem(int needCount, int totalCount)
    {
        // The localized format receives the needed count and the owned total, which NumHtml has
        // already formatted.
        resourceRichText.text = string.Format(LanguageMgr.languageData.petWash_skillConsume, needCount, NumHtml(totalCount));
    }
    private string NumHtml(int totalCount)
    {
        // A total below 1 is wrapped in the coloured font tag: 0 becomes <font
        // color='#ff0000'>0</font>, while 3 stays as plain "3".
        if (totalCount < 1)
        {
            return string.Format("<font color='#ff0000'>{0}</font>", totalCount);
        }
        else
        {
            return totalCount.ToString();
        }
    }
    public void StartBlickSkillName(SkillType skillType)
    {
        // Any skill type other than ST_PetManual flashes the passive row.
        if(skillType == SkillType.ST_PetManual)
        {
            selfSkillItem.StartBlick();
        }
        else
        {
            selfPSkillItem.StartBlick();
        }
    }

    public void Dispose(PetChangeSkillItem.OnReplacePetSkillHandler OnReplacePetMSkillHandler,PetChangeSkillItem.OnReplacePetSkillHandler OnReplacePetPSkillHandler)
    {
        // Subtracting the delegates that SetData assigned removes them. With matching method
        // groups, each field ends up null.
        newSkillItem.onReplacePetSkillHandler -= OnReplacePetMSkillHandler;
        newPSkillItem.onReplacePetSkillHandler -= OnReplacePetPSkillHandler;
    }
}
