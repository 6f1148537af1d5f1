using UnityEngine;

/// <summary>
/// One manual skill button of the battle panel: a magic weapon of one race or the fighting pet.
/// It is ready when the skill is off cooldown and the player has the magic power it needs; a magic
/// weapon shows how often it was used, and reports when that count transforms it.
/// </summary>
public class CardUnit : MonoBehaviour
{
    public enum SlotType
    {
        Xian,
        Fo,
        Mo,
        Pet,
    }

    public class CardUIInfo
    {
        public int SklId;
        public string iconPath;
        public int coolDownDuration;
        public int magicPowerRequired;
        public int quality;
        public SlotType slotType;
        public int useCountToTransform;
    }

    public UITexture icon;
    public GameObject emptyRoot;
    public UILabel mpRequired;
    public UISprite coolDownMask;
    public UILabel coolDownLabel;
    public UILabel usedCountLabel;
    public GameObject readyFx;

    private SlotType mSlotType;
    private CardUIInfo mInfo;
    private int mMagicPower;
    private bool mUsable;
    private bool mCoolingDown;
    private int mUsedCount;

    public void Init(SlotType slotType, CardUIInfo info, int magicPower)
    {
        mSlotType = slotType;
        mInfo = info;
        mMagicPower = magicPower;
        mUsable = false;
        mCoolingDown = false;
        mUsedCount = 0;

        NGUITools.SetActive(emptyRoot, info == null);
        NGUITools.SetActive(icon.gameObject, info != null);
        NGUITools.SetActive(mpRequired.gameObject, info != null);
        if (info != null)
        {
            icon.mainTexture = ResourceManager.LoadResource(info.iconPath) as Texture;
            mpRequired.text = info.magicPowerRequired.ToString();
        }
        UpdateCoolDownMask(false, 0);
        SetUsedCountVisible(info != null && slotType != SlotType.Pet && info.useCountToTransform > 0);
        ShowUsedCount();
        FreshReady();
    }

    public SlotType GetSlotType()
    {
        return mSlotType;
    }

    public bool IsPetSlot
    {
        get { return mSlotType == SlotType.Pet; }
    }

    /// <summary>
    /// Set by the match when the skill can be cast.
    /// </summary>
    public bool Usable
    {
        get { return mUsable; }
        set
        {
            mUsable = value;
            FreshReady();
        }
    }

    /// <summary>
    /// A skill is in the slot but the player lacks the magic power for it.
    /// </summary>
    public bool NotReady
    {
        get { return mInfo != null && mMagicPower < mInfo.magicPowerRequired; }
    }

    public void SetMagicPower(int magicPower)
    {
        mMagicPower = magicPower;
        FreshReady();
    }

    public void UpdateCoolDownMask(bool enable, int secondsLeft)
    {
        mCoolingDown = enable;
        NGUITools.SetActive(coolDownMask.gameObject, enable);
        NGUITools.SetActive(coolDownLabel.gameObject, enable);
        if (enable)
        {
            coolDownLabel.text = secondsLeft.ToString();
            if (mInfo != null && mInfo.coolDownDuration > 0)
            {
                coolDownMask.fillAmount = Mathf.Clamp01((float)secondsLeft / mInfo.coolDownDuration);
            }
        }
        FreshReady();
    }

    /// <summary>
    /// True when this use is the one that transforms the magic weapon.
    /// </summary>
    public bool SetMagicWeaponCurrentUsedCount(int usedCount)
    {
        bool transformed = mInfo != null && mInfo.useCountToTransform > 0
            && mUsedCount < mInfo.useCountToTransform && usedCount >= mInfo.useCountToTransform;
        mUsedCount = usedCount;
        ShowUsedCount();
        return transformed;
    }

    public void SetUsedCountVisible(bool visible)
    {
        NGUITools.SetActive(usedCountLabel.gameObject, visible);
    }

    private void ShowUsedCount()
    {
        if (mInfo != null && mInfo.useCountToTransform > 0)
        {
            usedCountLabel.text = Mathf.Min(mUsedCount, mInfo.useCountToTransform) + "/" + mInfo.useCountToTransform;
        }
    }

    private void FreshReady()
    {
        NGUITools.SetActive(readyFx, mInfo != null && mUsable && !mCoolingDown && !NotReady);
    }
}
