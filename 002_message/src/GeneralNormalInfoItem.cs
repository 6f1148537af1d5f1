/*
 * Renders one general entry in the info window's dynamic scroll. The state set through itemState
 * decides how the first element of its data is read. The unHaveGeneral, cardMapInfo, chips and
 * unHaveChips states read a GeneralsCardVO. The general and inceptGeneral states read a
 * GeneralsCard and load its appearance model. Only the two chip states show the
 * owned-versus-needed count block; every other listed state hides it.
 */
using System.Collections;
using UnityEngine;
using Match;

public class GeneralNormalInfoItem : UIDynamicScrollItem
{
    /// <summary>
    /// 技能信息
    /// </summary>
    public GeneralSkillInfosItem generalSkillInfosItem;

    public GeneralCardModelLoaderItem generalModelInfoItem;

    /// <summary>
    /// 数量说明信息
    /// </summary>
    public UILabel numLabel;

    /// <summary>
    /// 数量描述Label
    /// </summary>
    public UIRichText numDesLabel;

    /// <summary>
    /// 整体Go
    /// </summary>
    public GameObject numAllObject;

    public UIButton closeBt;
	public OnCloseHandler onCloseHandler;
    /// <summary>
    /// Set by the window before data is bound; it picks the branch SetGameItemData takes.
    /// </summary>
    private GeneralNormalInfoState mItemState;

    public GeneralSkillInfosItem.OnGetBuffInfoHandler onGetBuffInfoHandler;

    /// <summary>
    /// Write-only. GeneralNormalInfoWindow sets it on every pooled item before binding data.
    /// </summary>
    public GeneralNormalInfoState itemState
    {
        set
        {
            this.mItemState = value;
        }
    }

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        // The close button is bound before the empty check, so it works even with no data. The
        // lambda reads onCloseHandler at click time, so a later assignment still takes effect.
        EventDelegate.Set(this.closeBt.onClick, () => 
        {
			if(this.onCloseHandler != null)
			{
				this.onCloseHandler();
			}
        });
        // With an empty list the labels and model keep whatever was shown before.
        if(itemArr.Count == 0)
        {
            return;
        }
        // A state not listed below leaves the content unchanged.
        switch (this.mItemState)
        {
            case GeneralNormalInfoState.unHaveGeneral:
            case GeneralNormalInfoState.cardMapInfo:            
                GeneralsCardVO generalsVO = itemArr[0] as GeneralsCardVO;
                generalSkillInfosItem.onGetBuffInfoHandler = this.onGetBuffInfoHandler;
                generalSkillInfosItem.SetData(generalsVO);
                generalModelInfoItem.SetData(generalsVO, true, false);
                NGUITools.SetActive(numAllObject.gameObject, false);
                break;
        case GeneralNormalInfoState.chips:
        case GeneralNormalInfoState.unHaveChips:
            GeneralsCardVO card = itemArr[0] as GeneralsCardVO;			
            generalSkillInfosItem.onGetBuffInfoHandler = this.onGetBuffInfoHandler;			
            generalSkillInfosItem.SetData(card);
            generalModelInfoItem.SetData(card, true, true);
            // The owned count is green once it reaches the required count and red otherwise, using
            // NGUI color tags closed by [-]. Example: 30 owned of 50 needed shows a red 30
            // followed by /50.
            this.numLabel.text = (card.mTotalCount >= card.mComposeCount ? "[00FF00]" : "[FF0000]") +
                                 card.mTotalCount + "[-]/" + card.mComposeCount;
            // The localized text receives the compose count as its first format argument.
            this.numDesLabel.text = string.Format(LanguageMgr.languageData.generalNormalInfo_composeInfo, card.mComposeCount);
            NGUITools.SetActive(numAllObject.gameObject, true);
            break;
        case GeneralNormalInfoState.general:
			GeneralsCard generalNormalCard = itemArr[0] as GeneralsCard;
			generalSkillInfosItem.onGetBuffInfoHandler = this.onGetBuffInfoHandler;
			generalSkillInfosItem.SetData(generalNormalCard, true);
			generalModelInfoItem.SetData(generalNormalCard, false);
			// Only the card states call LoadModel with the card's appearance data.
			generalModelInfoItem.LoadModel(generalNormalCard.mAppearanceData);
            NGUITools.SetActive(numAllObject.gameObject, false);
            break;
        case GeneralNormalInfoState.inceptGeneral:
            GeneralsCard generalInceptCard = itemArr[0] as GeneralsCard;
            generalSkillInfosItem.onGetBuffInfoHandler = this.onGetBuffInfoHandler;
            generalSkillInfosItem.SetData(generalInceptCard, true);
            generalModelInfoItem.SetData(generalInceptCard, false);
            generalModelInfoItem.LoadModel(generalInceptCard.mAppearanceData);
            NGUITools.SetActive(numAllObject.gameObject, false);   
             break;
        }		
    }
    
	/// <summary>
	/// Callback type shared with the window for the close button.
	/// </summary>
	public delegate void OnCloseHandler();
}
