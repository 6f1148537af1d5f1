using UnityEngine;

/// <summary>
/// One slot of the formation: the general (or the pet) standing there, or an empty slot that shows
/// when no more can be put in. A click reports the slot.
/// </summary>
public class FormationDropItem : MonoBehaviour
{
    public enum DropItemShowType
    {
        generals,
        pet,
    }

    public delegate void OnClickDropItem(FormationDropItem item);

    public UILabel nameLabel;
    public UILabel levelLabel;
    public GameObject emptyObj;
    public GameObject lockObj;
    // Marks a front or back slot that stands for both cells of its pair.
    public GameObject pairObj;
    // Shown again when a refresh puts a new one in the slot.
    public GameObject appearEffect;

    public Camera avatarCamera;
    public UIPosIndex mPosIndex;
    public GeneralPositionType curItemPosType;
    public DropItemShowType dropItemShowType;
    public OnClickDropItem OnClickDropItemHandler;

    private GeneralsCard mCard;
    private Pet mPet;

    public GeneralsCard card
    {
        get { return mCard; }
    }

    public Pet pet
    {
        get { return mPet; }
    }

    /// <summary>
    /// full: the formation has no room left, so an empty slot shows locked.
    /// </summary>
    public void SetData(GeneralsCard card, bool pair, bool refresh, bool full)
    {
        bool changed = card != mCard;
        mCard = card;
        mPet = null;
        Show(card != null, card != null ? card.mName : string.Empty, card != null ? card.mLevel : 0, pair, refresh && changed, full);
    }

    /// <summary>
    /// locked: no pet may stand here.
    /// </summary>
    public void SetData(Pet pet, bool pair, bool refresh, bool locked)
    {
        bool changed = pet != mPet;
        mPet = pet;
        mCard = null;
        Show(pet != null, pet != null ? pet.mName : string.Empty, pet != null ? (int)pet.mLevel : 0, pair, refresh && changed, locked);
    }

    private void Show(bool filled, string name, int level, bool pair, bool appear, bool locked)
    {
        nameLabel.text = name;
        levelLabel.text = filled ? level.ToString() : string.Empty;
        NGUITools.SetActive(emptyObj, !filled && !locked);
        NGUITools.SetActive(lockObj, !filled && locked);
        NGUITools.SetActive(pairObj, pair);
        if (appearEffect != null)
        {
            NGUITools.SetActive(appearEffect, false);
            if (appear && filled)
            {
                NGUITools.SetActive(appearEffect, true);
            }
        }
    }

    void OnClick()
    {
        if (OnClickDropItemHandler != null)
        {
            OnClickDropItemHandler(this);
        }
    }
}
