/*
 * One partner slot in a grid, shown as empty, holding a card, or locked until a level. SetData
 * stores the slot data and picks the state from whether a card is present and from the locked
 * flag. Setting the state property redraws the slot at once, and the state's name becomes the
 * style state. A click is forwarded only for a full slot (with its card) or a locked slot (with
 * the slot data).
 */
using UnityEngine;
using ArtSharedDll;

public class PartnerGeneralBlockItem : UIStyleStateItem
{
	public delegate void OnClickBlockHandler(GeneralsCard card);
	public delegate void OnClickLockBlockHandler(PartnerItemVO vo);

	public enum PartnerItemState
	{
		empty,
		full,
		locked
	}
	
	public GameObject generalCardHead_Prefab;
	
	private GeneralCardHeadItem mCardHeadItem;
	
	public UILabel lockLabel;

	public UILabel indexLabel;

	
	public PartnerGeneralBlockItem.OnClickBlockHandler onClickBlockHandler;
	public PartnerGeneralBlockItem.OnClickLockBlockHandler onClickLockBlockHandler;
	
	public PartnerPos pos
	{
		get;
		set;
	}
	
	private PartnerItemState mPartnerItemState;
	
	public PartnerItemState partnerItemState
	{
		get{return mPartnerItemState;}
		// The setter redraws at once and reads mVO, so mVO has to be assigned before the state is
		// set, as SetData does.
		set{mPartnerItemState = value;
			SetPartnerItemState();}
	}
	
	private void SetPartnerItemState()
	{
		switch(mPartnerItemState)
		{
		case PartnerItemState.full:
		{
			// The card head is created from the prefab on first use and reused after that. The
			// empty state only hides it.
			if( null == mCardHeadItem )
			{
				var go = NGUITools.AddChild(gameObject, generalCardHead_Prefab);
				mCardHeadItem = go.GetComponent<GeneralCardHeadItem>();
			}
			NGUITools.SetActive(mCardHeadItem.gameObject, true);
			mCardHeadItem.SetData(mVO.mCard, true, true, 0);
			NGUITools.SetActive(mCardHeadItem.levelLabel.gameObject, false);
			break;
		}
		case PartnerItemState.locked:
		{
			lockLabel.text = "Lv." + mVO.mUnLockLevel;
			
		}
			break;
		case PartnerItemState.empty:
		{
			if( null != mCardHeadItem )
			{
				NGUITools.SetActive(mCardHeadItem.gameObject, false);
			}
		}
			break;
		}
		
	} 
	
	
	
	private PartnerItemVO mVO;
	
	public void SetData(PartnerItemVO vo, int index)
	{
		// The label is one-based: index 0 displays "1".
		indexLabel.text = (index + 1).ToString();
		mVO = vo;
		if( vo.mCard == null)
		{
			if(vo.mLocked)
			{
				partnerItemState = PartnerItemState.locked;
			}
			else{
				partnerItemState = PartnerItemState.empty;
			}
			
		}
		else
		{
			partnerItemState = PartnerItemState.full;
		}
		// The enum name, such as "locked", becomes the style state. stateType tells the base class
		// which enum these names come from.
		styleState = partnerItemState.ToString();
	}
	
	private void OnClick()
	{ 
		LogWrapper.LogInfo("click --------");
		if( mPartnerItemState == PartnerItemState.full )
		{
			if(null != onClickBlockHandler){
				onClickBlockHandler(mVO.mCard);
			}
		}
		else if( mPartnerItemState == PartnerItemState.locked )
		{
			if(null != onClickLockBlockHandler)
			{
				onClickLockBlockHandler(mVO);
			}
		}
	}

	protected override System.Type stateType
	{
		get
		{
			return typeof(PartnerItemState);
		}
	}
}
