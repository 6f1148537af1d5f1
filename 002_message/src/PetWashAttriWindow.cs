/*
 * Lays out the pet wash screen: the pet's model, nest background, the attached general card, and
 * the up-limit panel with its remaining count, cost and button. The controller's four delegates
 * are stored on this window, and SetData copies them onto PetWashShowItem before letting that item
 * draw the wash attributes. The panel's visibility depends on the state the show item sets, so the
 * show item must be refreshed first.
 */
using UnityEngine;

public class PetWashAttriWindow : UIBasePane
{
    public GameObject emptyGeneralCard;
    public PetGeneralCardHeadItem petGeneralCardHeadItem;
    public CardModelContainer modelLoader;
    public UITexture avatarTexture;

    public GameObject upLimitPanel;
    public UILabel remainUpLimitTimesLabel;
    public GameResourceItem gameResourceItem;
    public UIButton upLimitBtn;

    public PetWashShowItem mPetWashShowItem;

    private Pet mPet;

    public void SetData(Pet selectPet, int remainTimes, int maxTimes, int needCoin, int coin, bool playAni = false)
    {
        mPet = selectPet;

        // Copied on every SetData, so the show item always uses the handlers the controller has
        // just installed.
        mPetWashShowItem.onGetWashStoneHandler = this.onGetWashStoneHandler;
        mPetWashShowItem.onSendWashPetHandler = this.onSendWashPetHandler;
        mPetWashShowItem.onSendWashPetConfirmHandler = this.onSendWashPetConfirmHandler;
        mPetWashShowItem.onGetMaxPetWashAttr = this.onGetMaxPetWashAttr;
        mPetWashShowItem.SetData(selectPet, playAni);

        // The nest background is reloaded from resources on every refresh.
        mNestRoom.mainTexture = ResourceManager.LoadResource("UI/PetIcon/nestBg-1") as Texture2D;

        ShowPetAvatar();

        // This must follow mPetWashShowItem.SetData, because SetUpLimitPanel reads the styleState
        // that call has just set.
        SetUpLimitPanel(remainTimes, maxTimes,needCoin,coin);

        SetHeroCardHead();
    }

    private void ShowPetAvatar()
    {
        modelLoader.SetData(mPet.mAppearanceData);
    }

    private void SetUpLimitPanel(int remainTimes, int maxTimes,int needCoin,int coin)
    {
        // The panel is shown in the normal state, or in allMax while up-limits remain. It is
        // hidden in the washed state, when the player must first confirm or cancel the result.
        NGUITools.SetActive(this.upLimitPanel, mPetWashShowItem.styleState == PetWashShowItem.WashState.normal.ToString() || (mPetWashShowItem.styleState == PetWashShowItem.WashState.allMax.ToString() && remainTimes > 0));
        // Example: "3/5". A count of 0 gives "[FF0000]0[-]/5", which NGUI draws with the 0 in red.
        remainUpLimitTimesLabel.text = RemainTimeHtml(remainTimes) + "/" + maxTimes;
        gameResourceItem.SetData(needCoin, coin);
        // The button is disabled once no up-limits remain, even while the panel is visible.
        upLimitBtn.isEnabled = remainTimes > 0;
    }

    private string RemainTimeHtml(int remainTimes)
    {
        if (remainTimes > 0)
        {
            return remainTimes.ToString();
        }
        return "[FF0000]" + remainTimes.ToString() + "[-]";
    }

    private void SetHeroCardHead()
    {
        GeneralsCard heroCard = mPet.mGeneralCard;
        // Shows the empty placeholder when no general card is attached, and otherwise fills the
        // head item.
        NGUITools.SetActive(emptyGeneralCard, heroCard == null);
        NGUITools.SetActive(petGeneralCardHeadItem.gameObject, heroCard != null);
        if (heroCard != null)
        {
            petGeneralCardHeadItem.SetData(heroCard);
        }
    }

    public PetWashShowItem.OnGetWashStoneHandler onGetWashStoneHandler;
    public PetWashShowItem.OnSendWashPetHandler onSendWashPetHandler;
    public PetWashShowItem.OnSendWashPetConfirmHandler onSendWashPetConfirmHandler;
    public PetWashShowItem.OnGetMaxPetWashAttr onGetMaxPetWashAttr;
    public UITexture mNestRoom;

    /// <summary>
    /// Takes the window's own handlers off the show item, undoing the copies made in SetData.
    /// </summary>
    public void Dispose()
    {
        mPetWashShowItem.onGetWashStoneHandler -= this.onGetWashStoneHandler;
        mPetWashShowItem.onSendWashPetHandler -= this.onSendWashPetHandler;
        mPetWashShowItem.onSendWashPetConfirmHandler -= this.onSendWashPetConfirmHandler;
        mPetWashShowItem.onGetMaxPetWashAttr -= this.onGetMaxPetWashAttr;
    }
}
