/*
 * Shows one gift item stack: its count, an effect line built from the item's mParam1, and its head
 * image. It reports the item to a callback when the gift button is clicked.
 */
using UnityEngine;
using Logic;

public class PetGiftItem : MonoBehaviour
{
    public UILabel mCountLabel;
    public UIButton mGiftBtn;
    public UIRichText mEffectRichText;
    public CardHeadTexture headTexture;
    public OnClickGiftBtn mOnClickGiftBtnHandler;
    public delegate void OnClickGiftBtn(Item giftItem);

    public void SetData(Item giftItem)
    {
        mCountLabel.text = giftItem.mCount.ToString();
        NormalItem normalItem;
        normalItem = giftItem as NormalItem;
        mEffectRichText.text = string.Format("<img name='sun'></img>+{0}", normalItem.mParam1);
        // The lambda captures this giftItem, so a click reports the item most recently passed to
        // SetData.
        EventDelegate.Set(mGiftBtn.onClick, ()=>{
            if (mOnClickGiftBtnHandler != null)
            {
                mOnClickGiftBtnHandler(giftItem);
            }
        });
        normalItem = giftItem as NormalItem;
        headTexture.SetData(normalItem.mHead, CardHeadUtil.ConvertTypeToPath(giftItem.mType), 3);
    }
}
