/*
 * Shows one equipment card in a small bag slot. A null card hides the whole object; otherwise it
 * sets the head image and picks the border and bottom background sprites from the card's star and
 * quality.
 */
using UnityEngine;

namespace Logic
{
    public class BagSmallEquipItem : MonoBehaviour
    {
        public CardHeadTexture headTexture;
        public UISprite borderSpr;
        public UISprite cardBg;

        public void SetData(ICard card)
        {
            bool isEmpty = null == card;
            NGUITools.SetActive(gameObject, !isEmpty);
            if (!isEmpty)
            {
                headTexture.SetData(card.mHead, card.mPreHead);

                borderSpr.spriteName = CardUtil.GetCardBorderName(ResourceType.RT_Equip, card.mStar, card.mQua);
                cardBg.spriteName = CardUtil.GetCardBorderBottomBgName(ResourceType.RT_Equip, card.mStar, card.mQua);
            }
        }
    }
}
