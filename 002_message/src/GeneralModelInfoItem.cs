/*
 * Shows a general's card: a model rendered by a camera into a RenderTexture, plus name, power,
 * quality, position, stars, a race-based style and a background effect. One SetData overload takes
 * an owned GeneralsCard and also fills six equipment slots and the awake sign. The other takes a
 * GeneralsCardVO and clears the slots. Both set styleState to none and stop when given null. The
 * model loads only when autoLoadModel is true or LoadModel is called, and OnDestroy releases the
 * render texture.
 */
using ArtSharedDll;
using UnityEngine;
using Logic;

public class GeneralModelInfoItem : UIStyleStateItem
{
    public enum State
    {
        buddha,
        god,
        monster,
        neutral,
        none
    }

    public CardModelContainer modelLoader;
    public UITexture avatarTexture;
    public UISprite awakeSignSpr;
    public UIRichText ItemNameLabel;
    public UILabel powerLabel;
    public UILabel qualityLabel;
    public UISprite posSprite;
    public CardStarsItem starItem;
    public UIPrefabPool equipsItemPrefabpools;
    public UIGridPlusComp equipGrid;
    public UISprite backGroudBg;
    public UISprite chipSignSpr;
    public GameObject limitGeneralSpr;
    public UIPrefabPool mGeneralCardBgEffectPool;
    /// <summary>
    /// Spawned from its pool on each SetData and kept so the effect can be set on it.
    /// </summary>
    private GeneralCardBgEffect mGeneralCardBgEffect;
    public Camera avatarCamera;
    /// <summary>
    /// The six small equip items, reused across SetData calls.
    /// </summary>
    System.Collections.Generic.List<BagSmallEquipItem> smallEquips = new System.Collections.Generic.List<BagSmallEquipItem>();
    public void SetData(GeneralsCard generalCard, RenderTexture texture, Vector2 cameraPos, bool autoLoadModel = false)
    {
        if (generalCard == null)
        {
            styleState = State.none.ToString();
            return;
        }
        // The camera renders into the same texture the UI texture displays, which is how the model
        // appears on the card.
        avatarCamera.targetTexture = texture;
        avatarTexture.mainTexture = texture;
        // Only x and y move; the camera keeps its current z.
        avatarCamera.transform.localPosition = new Vector3(cameraPos.x, cameraPos.y, avatarCamera.transform.localPosition.z);
        powerLabel.text = UIUtil.GetBitmapNumberWithPrefix(generalCard.GetPower(),"y");
        ItemNameLabel.fontColor = CardUtil.GetGeneralCardTextColor(generalCard.mQua);
        int awake = generalCard.mAwakeInfo.mAwakeAdvancedLevel;
        string awakeSprName = CardUtil.GetWakeLevelSignSprName(generalCard.mQua,awake);

        // The awake sign starts hidden and is shown below only when the quality and awake level
        // give a sprite name.
        if(awakeSignSpr != null)
        NGUITools.SetActive(awakeSignSpr.gameObject, false);

        if (string.IsNullOrEmpty(awakeSprName))
        {
            ItemNameLabel.text = generalCard.mName;
        }
        else
        {
            ItemNameLabel.text = generalCard.mName;
            if (awakeSignSpr != null)
            {
                NGUITools.SetActive(awakeSignSpr.gameObject, true);
                awakeSignSpr.spriteName = awakeSprName;
            }
        }
       
        qualityLabel.text = generalCard.mQua.ToString();
        posSprite.spriteName = CardUtil.GetPosString(generalCard.mPos, true);
        backGroudBg.spriteName = GetQaulitySpriteName(generalCard.mQua);
        NGUITools.SetActive(limitGeneralSpr.gameObject, generalCard.mIsLimit);
        styleState = GetStateByRace(generalCard.mRace);
        mGeneralCardBgEffect = mGeneralCardBgEffectPool.SetSpawnCount<GeneralCardBgEffect>();
        mGeneralCardBgEffect.mUIRenderQueue.padWidget = backGroudBg;
        mGeneralCardBgEffect.SetEffect(generalCard.mRace, generalCard.mQua);
        
        // Slots 0 to 3 show the first four list entries as Equip, and slots 4 and 5 show the next
        // two as Treasure. An entry of the other type becomes null through as. The card's equip
        // list must have at least six entries.
        equipsItemPrefabpools.SetSpawnCount<BagSmallEquipItem>(6, ref smallEquips);
        BaseEquip baseEquip;
        for (int i = 0; i <= 3; i++)
        {
            baseEquip = generalCard.GetEquipList()[i];
            smallEquips[i].SetData(baseEquip as Equip);
        }
        for (int i = 4; i <= 5; i++)
        {
            baseEquip = generalCard.GetEquipList()[i];
            smallEquips[i].SetData(baseEquip as Treasure);
        }

        // Reflows the grid after the items are filled.
        equipGrid.repositionNow = true;
        if (autoLoadModel)
        {
            LoadModel(generalCard.mAppearanceData);
        }
        // The chip sign is always hidden for an owned card; the VO overload shows it by default.
        NGUITools.SetActive(chipSignSpr.gameObject, false);
        // Stars here include the card's awake level.
        starItem.SetData(generalCard.mStar, awake, false,44,true,true);
    }

    /// <summary>
    /// 本函数主要是为其他玩家的查看信息提供接口
    /// </summary>
    public void SetData(GeneralsCardVO generalCardVO, RenderTexture texture, Vector2 cameraPos, bool autoLoadModel = false, bool isChip = true)
    {
        if (generalCardVO == null)
        {
            styleState = State.none.ToString();
            return;
        }

        // Finds the camera among the children when none is assigned.
        if (null == avatarCamera)
        {
            avatarCamera = GetComponentInChildren<Camera>();
        }
        avatarCamera.targetTexture = texture;
        avatarTexture.mainTexture = texture;
        avatarCamera.transform.localPosition = new Vector3(cameraPos.x, cameraPos.y, avatarCamera.transform.localPosition.z);
        powerLabel.text = UIUtil.GetBitmapNumberWithPrefix(generalCardVO.mPowerValue, "y");
        ItemNameLabel.text = generalCardVO.mName;
        ItemNameLabel.fontColor = CardUtil.GetGeneralCardTextColor(generalCardVO.mQua);
        // A VO shows no equipment, so the slot pool is cut to zero.
        equipsItemPrefabpools.SetSpawnCount<BagSmallEquipItem>(0, ref smallEquips);
        qualityLabel.text = generalCardVO.mQua.ToString();
        // Stars use an awake level of 0 here.
        starItem.SetData(generalCardVO.mStar, 0,false,44);
        posSprite.spriteName = CardUtil.GetPosString(generalCardVO.mPos, true);
        backGroudBg.spriteName = GetQaulitySpriteName(generalCardVO.mQua);
        NGUITools.SetActive(limitGeneralSpr.gameObject, generalCardVO.mIsLimit);
        styleState = GetStateByRace(generalCardVO.mRace);
        mGeneralCardBgEffect = mGeneralCardBgEffectPool.SetSpawnCount<GeneralCardBgEffect>();
        mGeneralCardBgEffect.mUIRenderQueue.padWidget = backGroudBg;
        mGeneralCardBgEffect.SetEffect(generalCardVO.mRace, generalCardVO.mQua);
        posSprite.MakePixelPerfect();
        if (autoLoadModel)
        {
            LoadModel(generalCardVO.mAvatarData);
        }
        NGUITools.SetActive(chipSignSpr.gameObject, isChip);
        if(awakeSignSpr != null)
        NGUITools.SetActive(awakeSignSpr.gameObject, false);
    }

    /// <summary>
    /// Maps a race to its style state name; unknown races map to none.
    /// </summary>
    private string GetStateByRace(GeneralsRace race)
    {
        switch (race)
        {
            case GeneralsRace.GR_Buddha:
                return State.buddha.ToString();
            case GeneralsRace.GR_God:
                return State.god.ToString();
            case GeneralsRace.GR_Monster:
                return State.monster.ToString();
            case GeneralsRace.GR_Neutral:
                return State.neutral.ToString();
            default:
                return State.none.ToString();
        }
    }

    /// <summary>
    /// Picks the background sprite by quality value. Values without a case, such as 4, fall back to
    /// the white background.
    /// </summary>
    private string GetQaulitySpriteName(int mQua)
    {
        switch (mQua)
        {
            case 2:
            case 3:
                return "model-gen-white-bg";
            case 5:
            case 6:
                return "model-gen-green-bg";
            case 8:
            case 10:
                return "model-gen-blue-bg";
            case 12:
                return "model-gen-magenta-bg";
            case 13:
                return "model-gen-yellow-bg";
            default:
                return "model-gen-white-bg";
        }
    }

    /// <summary>
    /// Public so a caller can load the model later when SetData ran with autoLoadModel set to
    /// false.
    /// </summary>
    public void LoadModel(ArtSharedDll.AvatarAppearanceData avatarData)
    {
        modelLoader.SetData(avatarData, false,false, null);
    }

    /// <summary>
    /// Releases whatever RenderTexture SetData last assigned, including one the caller passed in;
    /// only the UITexture holds it here.
    /// </summary>
    void OnDestroy()
    {
        RenderTexture renderTexture = avatarTexture.mainTexture as RenderTexture;
        if (null != renderTexture)
        {
            renderTexture.Release();
        }
    }

    protected override System.Type stateType
    {
        get { return typeof(State); }
    }
}
