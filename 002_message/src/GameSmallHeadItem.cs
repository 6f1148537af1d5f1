/*
 * Renders a small item or card head icon from a GameSmallHeadItemVO: count, border and background
 * sprites by type, star and quality, name color, and marker badges. The click handler passed to
 * SetData is stored and invoked with the same VO on click. Dispose removes that handler.
 */
using UnityEngine;
using Logic;

public class GameSmallHeadItem : MonoBehaviour
{
    public delegate void OnGameSmallHeadItemClick(GameSmallHeadItemVO mVo);

    public UISprite border;
    public UISprite bottomBgSpr;
    public UISprite mashSprite;
    public GameObject chipsSignSpr;
    public CardHeadTexture texture;
    public UILabel numLabel;
    public UILabel nameLabel;
    public GameObject suitEffect;
    private OnGameSmallHeadItemClick mOnGameSmallHeadItemClick;
    private GameSmallHeadItemVO mVo;

    /// <summary>
    /// 设置小图标数据。
    /// </summary>
    public void SetData(GameSmallHeadItemVO vo, OnGameSmallHeadItemClick onSmallHeadItemClickHandler, bool isShowName = false)
    {
        mVo = vo;
        // The mask sprite is always hidden here.
        NGUITools.SetActive(mashSprite.gameObject, false);

        mOnGameSmallHeadItemClick = onSmallHeadItemClickHandler;
        // The count label shows only for stacks of more than one.
        NGUITools.SetActive(numLabel.gameObject, vo.num > 1);
        numLabel.text = vo.num.ToString();

        texture.SetData(vo.headIconStr, CardHeadUtil.ConvertTypeToPath(mVo.type), 3);
        border.spriteName = CardUtil.GetCardBorderName(vo.type, vo.star, vo.qua, vo.num);
        bottomBgSpr.spriteName = CardUtil.GetCardBorderBottomBgName(vo.type, vo.star, vo.qua, vo.num);
        nameLabel.text = vo.name;
        nameLabel.color = CardUtil.GetCardNameTextColor(vo.type, vo.star, vo.qua, vo.num);
        NGUITools.SetActive(nameLabel.gameObject, isShowName);

        // suitEffect is optional and shows only for equipment flagged as a suit piece.
        if (null != suitEffect) { NGUITools.SetActive(suitEffect, vo.type == ResourceType.RT_Equip && vo.isSuitEquip); }
        var sprite = chipsSignSpr.GetComponent<UISprite>();
        // The sprite name is reset each time, because a reused item may still show a gift or pet
        // badge from earlier data.
        sprite.spriteName = "chipsSign";
        // The chips badge shows for the four piece resource types.
        NGUITools.SetActive(chipsSignSpr, vo.type == ResourceType.RT_GeneralPrices || vo.type == ResourceType.RT_EquipPrices
            || vo.type == ResourceType.RT_MagicWeaponPieces || vo.type == ResourceType.RT_TREASURE_PIECES);
        // This check runs after the type check so it can force the badge on and replace its sprite
        // for these two item types.
        if (vo.itemType == ItemType.IT_FamousGeneralReward || vo.itemType == ItemType.IT_PetMood)
        {
            NGUITools.SetActive(chipsSignSpr, true);
            sprite.spriteName = vo.itemType == ItemType.IT_PetMood ? "chongwutubiao" : "lihetubiao";
        }
    }

    void OnClick()
    {
        if (mOnGameSmallHeadItemClick != null)
        {
            mOnGameSmallHeadItemClick(mVo);
        }
    }

    public void Dispose(OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        // Removes the handler only if it is the same delegate that SetData stored.
        mOnGameSmallHeadItemClick -= onSmallHeadItemClickHandler;
    }
}
