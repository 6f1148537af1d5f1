/*
 * Builds the formation screen from controller data. SetData places one drop slot on each child of
 * the hole container, with index 3 as the main card and its magic weapon blocks, 7 as the pet, 0–2
 * as the front row and 4–6 as the back row. FreshDropItemData later refreshes the same slots and
 * animates power changes. SetListData feeds the bottom card list, and SetTipShow builds the unlock
 * tip panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FormationWindow : UIBasePane {

	public UIPrefabPool dropPrafbpool;
	public Transform formationHoleItemContainer;
	public UIRichText generalsNumLabel;

	public UILabel totalPower;
	private bool mIsFull;
	private bool mCanChangeGeneral;
	public UIButton askButton;
	public UIButton infosButton;
	public UIButton partnerButton;
	public UIPrefabPool magicWPool;
	public UIGridPlusComp mwPlus;
	public GameObject tipsItem;
	public Collider tipCollider;
	public UIPrefabPool tipsLabelPool;
	public UIGridPlusComp tipGridPlus;
	public UISprite tipBgSpr;
	public FormationDynamicComp dymaicComp;
	public UISelectOneComp listMenu;
	public UILabel emptyLable;
	public UILabel partnerNumLable;

	public Camera avartarCamera;
	private List<FormationDropItem> dropAvatarItems = new List<FormationDropItem>();
	private List<GeneralEquipBlockItem> blockItems = new List<GeneralEquipBlockItem>();
	private List<FormationNumItem> formationNumItems = new List<FormationNumItem>();

	public GeneralFetterAniContainer fAniContainer;

	/// <summary>
	/// Bottom list scroll position saved on each list click and restored by SetListData when
	/// updateScroll is false, so a refresh keeps the list where it was.
	/// </summary>
	private Vector3 mBottomListScrollValue;

	public FormationDropItem.OnClickDropItem onClickDropItemHandler;
	public OnShowGeneralCardInfoHandler mOnShowGeneralCardHandler;
	public SelectHandlerGeneralItem.OnClickItemHandler onClickItemHander;
	public SelectHandlerGeneralItem.OnGetCardItemStateHandler onGetCardItemStateHandler;

	private bool init = false;
	/// <summary>
	/// Last power shown; zero counts as no earlier value, so FreshDropItemData skips the count-up
	/// animation.
	/// </summary>
	private int mPower;
	public GameObject effct;

	/// <summary>
	/// Expects cards indexed by slot for 0–6 and the pet for slot 7; each slot's last SetData
	/// argument is true when inBattleNum equals maxNum.
	/// </summary>
	public void SetData(ArrayList gCards, List < GeneralsCard > cards,Pet pet,List<FormationLevelOpenVO> fLevelVos, bool canChangeGeneral,int inBattleNum,int maxNum,int power, int partnerNum,int maxPartnerNum, bool canPutPet) {
		mCanChangeGeneral = canChangeGeneral;

		partnerNumLable.text = partnerNum + "/" + maxPartnerNum;
		generalsNumLabel.text = LanguageMgr.languageData.formation_formationNum +"<font name='Arial'>" + inBattleNum + "/" + maxNum+"</font>";
		var cardNum = formationHoleItemContainer.childCount;
		dropPrafbpool.SetSpawnCount(cardNum,ref dropAvatarItems);
		FormationDropItem item;
		GeneralsCard generalsCard = null;
		for (int i = 0; i < cardNum; i++) {
			item = dropAvatarItems[i];
			// Slot 7 is the pet slot and reads no card.
			if (i != 7) {
				generalsCard = cards[i];
			}
			item.OnClickDropItemHandler = onClickDropItemHandler;
			item.avatarCamera = avartarCamera;
			item.transform.localPosition = formationHoleItemContainer.GetChild(i).transform.localPosition;
			if (i == 3) {//主将卡牌

				item.dropItemShowType = FormationDropItem.DropItemShowType.generals;
				item.curItemPosType = GeneralPositionType.GPT_Mid;
				item.mPosIndex = UIPosIndex.centerIndex;
				item.SetData(generalsCard,false,false,inBattleNum == maxNum);
				// Slot 3 needs a non-null card here, because the weapon blocks read their
				// equipment from it.
				SetMainCardMagicWeapons(generalsCard);
			}else if (i == 1) {//前排第一张牌
				item.curItemPosType = GeneralPositionType.GPT_Front;
				// Slot 1 stays hidden; when it has a card, that card is drawn by slot 0 instead.
				NGUITools.SetActive(item.gameObject,false);
				item.mPosIndex = (UIPosIndex)(i + 1);
				if (generalsCard != null) {
					var otherItem = dropAvatarItems[0];
					otherItem.SetData(generalsCard,false,false,inBattleNum == maxNum);
				}
			}else if (i == 5) {//后排第二张牌
				NGUITools.SetActive(item.gameObject,false);
				item.curItemPosType = GeneralPositionType.GPT_Back;
				item.mPosIndex = (UIPosIndex)(i + 3);
				if (generalsCard != null) {
					var otherItem = dropAvatarItems[4];
					otherItem.SetData(generalsCard,false,false,inBattleNum == maxNum);
				}
			}else if (i == 7) {
				item.dropItemShowType = FormationDropItem.DropItemShowType.pet;
				item.mPosIndex = UIPosIndex.petIndex;
				item.SetData(pet,false,false,!canPutPet);
			}
			else {
				item.dropItemShowType = FormationDropItem.DropItemShowType.generals;//其他正常的牌。
				if (i <= 2) {
					item.curItemPosType = GeneralPositionType.GPT_Front;
					// Front slots 0–2 map to UIPosIndex 1–3, while back slots 4–6 use i + 3 below
					// and become 7–9.
					item.mPosIndex = (UIPosIndex)(i + 1);
					if (i == 0) {//前排第一张。
						// Slot 0 is filled here only when cards[1] is empty, and the second
						// argument then reduces to cards[0] != null. When cards[1] is set, slot
						// 1's pass draws it into slot 0 and cards[0] is not drawn.
						if (cards[1] == null) {
							item.SetData(generalsCard,cards[1] != null || cards[0] != null,false,inBattleNum == maxNum);
						}
						
					}else {
						item.SetData(generalsCard,false,false,inBattleNum == maxNum);
					}
				}else {
					item.curItemPosType = GeneralPositionType.GPT_Back;
					item.mPosIndex = (UIPosIndex)(i + 3);
					if (i == 4) {//后排第一张。
						// This uses the same rule as slot 0: slot 4 shows cards[4] only when
						// cards[5] is empty, and otherwise slot 5's pass draws cards[5] into slot
						// 4.
						if (cards[5] == null) {
							item.SetData(generalsCard,cards[4] != null || cards[5] != null,false,inBattleNum == maxNum);
						}
						
					}else {
						item.SetData(generalsCard,false,false,inBattleNum == maxNum);
					}
				}
			}
		}
		mPower = power;
		totalPower.text =  UIUtil.GetBitmapNumberWithPrefix(power,"y");
		SetTipShow(fLevelVos);
	}
	/// <summary>
	/// Fills three block items, with position types (i + 6) giving enum values 6, 7 and 8, from
	/// this card's equipment.
	/// </summary>
	private void SetMainCardMagicWeapons(GeneralsCard c) {
		magicWPool.SetSpawnCount(3,ref blockItems);
		{
			GeneralEquipBlockItem item;
			for (int i = 0; i < (int)3; i++)
			{
				item = blockItems[i];
				item.ShowRace = true;
				item.SmallCard = true;
				item.posType = (GeneralsEquipPosType)(i + 6);
				item.SetData(c.GetEquip(item.posType),c.mMainCard);
				mwPlus.repositionNow = true;
			}
		}
	}
	/// <summary>
	/// The wrapped click handler saves the scroll value before the controller reacts. With
	/// updateScroll false, that value is reapplied after the new data is set.
	/// </summary>
	public void SetListData(ArrayList data,SelectHandlerGeneralItem.selectType type = SelectHandlerGeneralItem.selectType.generals,bool updateScroll = true) {
		dymaicComp.onClickItemHandler = (o,s,t)=>{
			mBottomListScrollValue = dymaicComp.GetScrollValue();
			onClickItemHander(o,s,t);
		};
		dymaicComp.onGetCardItemStateHandler = onGetCardItemStateHandler;
		dymaicComp.selectType = type;
		dymaicComp.SetGameItemData(data);
		if (!updateScroll) {
			dymaicComp.SetDragAmount(mBottomListScrollValue.x,mBottomListScrollValue.y,false);
		}
	}

	public void SetEmptyListData(string str,bool show) {
		emptyLable.text = str;
		NGUITools.SetActive(emptyLable.gameObject,show);
	}
	/// <summary>
	/// With no unlock tiers, only the ask button is hidden. Otherwise the button opens the tips
	/// panel, a click on the tip collider closes it, and one row is spawned per tier.
	/// </summary>
	private void SetTipShow(List<FormationLevelOpenVO> fLevelVos) {
		var num = fLevelVos.Count;
		if (num == 0) {
			NGUITools.SetActive(askButton.gameObject,false);
		}else {
			NGUITools.SetActive(askButton.gameObject,true);
			EventDelegate.Set(askButton.onClick,()=>{
				NGUITools.SetActive(tipsItem.gameObject,true);
			});

			UIEventListener.Get(tipCollider.gameObject).onClick = (go)=>{
				if (NGUITools.GetActive(tipsItem)) {
					NGUITools.SetActive(tipsItem.gameObject,false);
				}
			};

			tipsLabelPool.SetSpawnCount(num,ref formationNumItems);
			{
				FormationLevelOpenVO vo;
				for (int i = 0; i < num; i++)
				{
					vo = fLevelVos[i];
					formationNumItems[i].SetData(vo.openLevel,vo.openCount);
					tipGridPlus.repositionNow = true;
					// The background height follows the row count, with cellHeight truncated to
					// int first: for example, cellHeight 40 and 3 rows give 40 * 3 + 15 = 135.
					tipBgSpr.height = (int)tipGridPlus.cellHeight * num + 15;
				}
			}
		}
	}

	/// <summary>
	/// Refreshes the slots that SetData built without moving them, using the same slot 0/1 and 4/5
	/// folding, but with true as the third argument. Indexes below 7 read cards and any index from
	/// 7 up gets the pet.
	/// </summary>
	public void FreshDropItemData(List<GeneralsCard> cards,Pet pet,int inBattleNum,int maxNum,int power, bool canPutPet) {
		{
			var cardNum = dropAvatarItems.Count;
			FormationDropItem item;
			GeneralsCard c;
			for (int i = 0; i < cardNum; i++)
			{
				if (i < 7) {
					c = cards[i];
					item = dropAvatarItems[i];
					
					if (i == 1) {
						if (c != null) {
							dropAvatarItems[0].SetData(c,false,true,inBattleNum == maxNum);
						}
					}else if (i == 5) {
						if (c != null) {
							dropAvatarItems[4].SetData(c,false,true,inBattleNum == maxNum);
						}
					}else if (i == 0) {
						if (cards[1] == null) {
							dropAvatarItems[i].SetData(c,cards[1] != null || cards[0] != null,true,inBattleNum == maxNum);
						}
					}else if (i == 4) {
						if (cards[5] == null) {
							dropAvatarItems[i].SetData(c,cards[4] != null || cards[5] != null,true,inBattleNum == maxNum);
						}
					}
					else {
						dropAvatarItems[i].SetData(c,false,true,inBattleNum == maxNum);
					}
				}else {
					dropAvatarItems[i].SetData(pet,false,true,!canPutPet);
				}
			}
		}
		// The count-up runs only when an earlier nonzero power differs from the new one; for
		// example, 1200 to 1350 tweens over 0.5 s, and the effect object is then toggled off and
		// back on.
		if (mPower != 0 && mPower != power) {
			var animation =	UITweenValue.Begin(this.gameObject,0.5f,mPower,power,(value)=>{
				totalPower.text = UIUtil.GetBitmapNumberWithPrefix((int)value,"y");
			});
			EventDelegate.Set(animation.onFinished,()=>{
				NGUITools.SetActive(effct.gameObject,false);
				NGUITools.SetActive(effct.gameObject,true);
			});
		}

		// Stored after the check, so the next refresh animates from this value.
		mPower = power;
		generalsNumLabel.text = LanguageMgr.languageData.formation_formationNum +"<font name='Arial'>" + inBattleNum + "/" + maxNum+"</font>";
	}


	public void DoAni(List<GeneralFetterChangeInfo> fetterInfos) {
		fAniContainer.SetData(fetterInfos,true);
	}


	public void Dispose() {
		NGUITools.SetActive(tipsItem.gameObject,false);
	}

	public delegate void OnClickDropItemHandler(object o ,GeneralPositionType pos,int index,int curSelectIndex);
	public delegate void OnShowGeneralCardInfoHandler(GeneralsCard card);
	public delegate void OnUnInBattleGeneralCardHandler(int posIndex);
}
