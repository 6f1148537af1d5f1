/*
 * Fills the battle summary pane with a win or fail effect, the pet's name colored by quality, its
 * head texture and quality borders, and an animated experience bar. The controller must assign
 * onGetCurrentLevelUpExpHandler before SetData, because SetData hands it on to the bar.
 */
using UnityEngine;
using Logic;

public class PetPveBattleSummaryWindow : UIBasePane 
{
    public GameObject winEffectObj;

    public GameObject failEffectObj;

    public CardHeadTexture petHeadTexture;

    public UISprite petBorder, petBorderBg;

    public UILabel petNameLabel;

    public UIButton hurtBtn;
    public UIButton quitBtn;

	public ExpGrowAniProgressBar myCardExpPreviewItem;

    public ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler onGetCurrentLevelUpExpHandler;

    public void SetData(bool win,Pet pet,int maddExp)
    {
        NGUITools.SetActive(winEffectObj, win);
        NGUITools.SetActive(failEffectObj, !win);

        petNameLabel.text = pet.mName;
        petNameLabel.color = CardUtil.GetPetCardTextColor(pet.mQua);

        // Set before SetToLastData so the bar can query the level-up requirement while it animates
        // from the pet's stored level and exp by maddExp.
        myCardExpPreviewItem.onGetCurLevUpExpHandler = onGetCurrentLevelUpExpHandler;
        myCardExpPreviewItem.SetToLastData((int)pet.mLevel, (int)pet.mExp, maddExp);
        NGUITools.SetActive(myCardExpPreviewItem.expLable.gameObject, false);

        // The texture name is the pet's head name with "_skill" appended, loaded from the
        // "UI/PetIcon/" folder.
        petHeadTexture.SetData(pet.mHead + "_skill", "UI/PetIcon/", 3);
        petBorder.spriteName = CardUtil.GetCardBorderName(ResourceType.RT_Pet, pet.mQua, pet.mQua, 1);
        petBorderBg.spriteName = CardUtil.GetCardBorderBottomBgName(ResourceType.RT_Pet, pet.mQua, pet.mQua, 1);

        // Applied after the texture's SetData, so this offset is the final placement of the head
        // texture.
        petHeadTexture.transform.localPosition = new Vector3(-18.68f, 20.4f, 0f);
    }
}
