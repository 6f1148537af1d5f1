/*
 * Fills a pet skills panel: it sets the description label from the pet template's name, passes the
 * pet and each child's index to every PlayerPetSkillItem, and asks the table to reposition.
 */
using UnityEngine;

public class PlayerPetSkillInfosItem : MonoBehaviour
{
    public UISprite skillBgSpr;
    private PlayerPetSkillItem[] skillItems = null;
    public UITable table;
    public UILabel desInfoLabel;
    bool mResetPostion;

    public void SetData(Pet pet, bool resetPostion = true)
    {
        mResetPostion = resetPostion;
        desInfoLabel.text = pet.mTemplate.mName;
        if (skillItems == null)
        {
            // The children are found once, inactive ones included, and reused on later calls.
            skillItems = GetComponentsInChildren<PlayerPetSkillItem>(true);
        }
        for (int i = 0, max = skillItems.Length; i < max; i++)
        {
            skillItems[i].SetData(pet,i);
        }
        table.repositionNow = true;
    }
}
