/*
 * Shows one slot that may hold a card. SetData with a card shows the head and the remove button;
 * SetData with null hides both. The head item is built from the prefab on the first SetData with a
 * card and reused after that, and the remove button is wired at the same moment. Clicking the slot
 * itself calls onSelectGeneralCardHandler.
 */
using UnityEngine;

/**===============================
 * 选择武将基础空已item
*=================================*/
public class SelectGeneralHoleItem : MonoBehaviour
{
    public GameObject generalCardHeadItem_Prefab;
    public GameObject generalCardHeadContainer;
    public UISprite bgSprite;
    public UIButton removeButton;

    public OnRemoveGeneralCardHandler onRemoveGeneralCardHandler;
    private GeneralCardHeadItem mCardHeadItem;
    public delegate void OnRemoveGeneralCardHandler(GeneralsCard card);
    public OnSelectGeneralCardHandler onSelectGeneralCardHandler;
    public delegate void OnSelectGeneralCardHandler();
    private GeneralsCard mCard;

    public void SetData(GeneralsCard card)
    {
        mCard = card;
        NGUITools.SetActive(generalCardHeadContainer, null != card);
        NGUITools.SetActive(removeButton.gameObject, null != card);

        if (card != null)
        {
            if (null == mCardHeadItem)
            {
                GameObject item = NGUITools.AddChild(generalCardHeadContainer, generalCardHeadItem_Prefab);
                mCardHeadItem = item.GetComponent<GeneralCardHeadItem>();
                // The handler reads mCard at click time, so it removes whatever card the slot
                // holds then, not the card from the first SetData.
                EventDelegate.Set(removeButton.onClick, () =>
                {
                    if (onRemoveGeneralCardHandler != null)
                        onRemoveGeneralCardHandler(mCard);
                });
            }
            mCardHeadItem.SetData(card, QualityType.general);
        }
    }

    /// <summary>
    /// Called through NGUI's click message when this object is clicked.
    /// </summary>
    private void OnClick()
    {
        if (onSelectGeneralCardHandler != null)
        {
            onSelectGeneralCardHandler();
        }
    }
}
