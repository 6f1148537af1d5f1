/// <summary>
/// Plain data holder for one card in the map; which fields hold values depends on cardType, as set
/// by the CardMapVOUtil factories.
/// </summary>
public class CardMapVO
{
	public int star;
	public int qua;
	public string name;
	public GeneralsRace race;
	public int templateId;
	public CardViewType cardType;
	public string headUrl;
	public string urlPath;
	public bool isHave;
	public GeneralPositionType pos;

	public EquipType equipType;

	public MagicWeaponShowEffectType effShowType;

	public bool isSuitEquip;

	public MagicWeaponType mwType;
}

/// <summary>
/// Factories that copy the shared fields (star, name, quality, id, head image) from each template
/// kind and add the fields for that kind.
/// </summary>
public class CardMapVOUtil {
	/// <summary>
	/// General: also sets race and position, with icons under the head-icon folder.
	/// </summary>
	public static CardMapVO CreatCardMapVO(GeneralsTemplate template ,bool isHave)
	{
		CardMapVO tempVo = new CardMapVO();
		tempVo.star = template.mStar;
		tempVo.name = template.mName;
		tempVo.qua = template.mQua;
		tempVo.race = template.mRace;
		tempVo.templateId = template.mTemplateId;
		tempVo.headUrl = template.mHead;
		// urlPath is the resource folder that the card view combines with headUrl to load the
		// image.
		tempVo.urlPath = "UI/HeadIcon/";
		tempVo.isHave = isHave;
		tempVo.pos = template.mPos;
		tempVo.cardType = CardViewType.CVT_General;       
		return tempVo;
	}

	/// <summary>
	/// Equip: sets equipType and the suit flag from the caller, since the template does not supply
	/// that flag here.
	/// </summary>
	public static CardMapVO CreatCardMapVO(EquipTemplate template ,bool isHave,bool issuitequip)
	{
		CardMapVO tempVo = new CardMapVO();
		tempVo.star = template.mStar;
		tempVo.name = template.mName;
		tempVo.qua = template.mQua;
		tempVo.templateId = template.mTemplateId;
		tempVo.headUrl = template.mHead;
		tempVo.urlPath = "UI/EquipmentIcon/";
		tempVo.isHave = isHave;
		tempVo.equipType = template.mEquipType;
		tempVo.cardType = CardViewType.CVT_Equip;  
		tempVo.isSuitEquip = issuitequip;
		return tempVo;
	}
	
	/// <summary>
	/// Treasure: only the shared fields, and the view shows no type icon for it.
	/// </summary>
	public static CardMapVO CreatCardMapVO(TreasureTemplate template, bool isHave)
	{
		CardMapVO tempVo = new CardMapVO();
		tempVo.star = template.mStar;
		tempVo.name = template.mName;
		tempVo.qua = template.mQua;
		tempVo.templateId = template.mTemplateId;
		tempVo.headUrl = template.mHead;
		tempVo.urlPath = "UI/TreasureIcon/";
		tempVo.isHave = isHave;
		tempVo.cardType = CardViewType.CVT_Treasure;  
		return tempVo;
	}

	/// <summary>
	/// Magic weapon: also sets its show-effect type, which the view uses for the type icon, and its
	/// weapon type for race-style icons.
	/// </summary>
	public static CardMapVO CreatCardMapVO(MagicWeaponTemplate template, bool isHave)
	{
		CardMapVO tempVo = new CardMapVO();
		tempVo.star = template.mStar;
		tempVo.name = template.mName;
		tempVo.qua = template.mQua;
		tempVo.templateId = template.mTemplateId;
		tempVo.headUrl = template.mHead;
		tempVo.urlPath = "UI/MagicWeaponIcon/";
		tempVo.isHave = isHave;
		tempVo.effShowType = template.mEffectShowType;
		tempVo.cardType = CardViewType.CVT_MagicWeapon;  
		tempVo.mwType = template.mMagicWeaponType;
		return tempVo;
	}
}
