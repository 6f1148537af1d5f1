/*
 * Renders one card cell: it fills a pooled tall-card view from a CardMapVO, shows type, race and
 * text icons according to the card kind, and greys the whole cell when the card is not owned.
 */
using UnityEngine;

public class CardMapElementItem : MonoBehaviour
{
	public UIPrefabPool generalBasePool;
    private GeneralBaseTallCardItem baseItem;
	public UISprite typeSpr;
	public UISprite raceSpr;
	public UISprite textSpr;
	public GameObject typeObject;
	public GameObject suitObject;
	public UIPaintAllWidgets painWidgets;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;

    public void SetData(CardMapVO vo)
    {
		// A null entry hides the cell and stops here, so an empty slot in the data list shows
		// nothing.
		NGUITools.SetActive(gameObject, vo != null);
		if (vo == null)
			return;
        painWidgets.ResetAllWidget();
        // The pool spawns or reuses the inner card view; the click handler is passed down so
        // clicks reach the owner.
        baseItem = generalBasePool.SetSpawnCount<GeneralBaseTallCardItem>();
        baseItem.onClickItemHandler = onClickItemHandler;
        baseItem.SetData(vo, vo.name, vo.star, vo.qua, vo.headUrl, vo.urlPath, false, -1, false, true, ConvertViewType(vo.cardType));
		// The type row is shown only for generals and magic weapons, while the type sprite is
		// hidden only for treasures.
		NGUITools.SetActive(typeObject, vo.cardType == CardViewType.CVT_General || vo.cardType == CardViewType.CVT_MagicWeapon);
		NGUITools.SetActive(typeSpr.gameObject, vo.cardType != CardViewType.CVT_Treasure);
		NGUITools.SetActive(suitObject, vo.isSuitEquip);
		// Equip sets only the type sprite, and treasure sets no sprite, so their race and text
		// sprites keep earlier names.
		switch (vo.cardType){
		case CardViewType.CVT_General:
			typeSpr.spriteName = CardUtil.GetCardPosString(vo.pos,true);
			raceSpr.spriteName = CardUtil.GetGeneralRaceIcon(vo.race);
			textSpr.spriteName = CardUtil.GetGeneralRaceNameIcon(vo.race);
			break;
		case CardViewType.CVT_Equip:
			typeSpr.spriteName = CardUtil.GetEquipTypeIcon(vo.equipType);
			break;
		case CardViewType.CVT_MagicWeapon:
			typeSpr.spriteName = CardUtil.GetEquipTypeIcon(vo.effShowType);
			raceSpr.spriteName = CardUtil.GetMagicWeaponTypeIcon(vo.mwType);
			textSpr.spriteName = CardUtil.GetMagicWeaponTypeNameIcon(vo.mwType);
			break;
		}
		// The reset on entry clears grey from any earlier data before this choice is made.
		if (!vo.isHave)
		{
			painWidgets.GrayAllWidgets();
		}
		else 
		{
			painWidgets.ResetAllWidget();
		}
    }

	/// <summary>
	/// Maps the view enum onto the CardType that the inner card view expects; unknown values become
	/// CT_None.
	/// </summary>
	private CardType ConvertViewType(CardViewType vT)
	{
		switch (vT){
		case CardViewType.CVT_General:
			return CardType.CT_General;
		case CardViewType.CVT_Equip:
			return CardType.CT_Equip;
		case CardViewType.CVT_Treasure:
			return CardType.CT_Treasure;
		case CardViewType.CVT_MagicWeapon:
			return CardType.CT_MagicWeapon;
		default:
			return CardType.CT_None;
		}
	}
}
