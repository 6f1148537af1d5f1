/*
 * Declares user-level callbacks and the contract of the player module. It covers login, formation
 * and partner changes, package capacity checks and purchases, energy and endurance timers, level
 * and VIP exp tables, currency setters and reward processing. Changes to energy, endurance, money
 * and diamond go to settable delegate properties. The two formation methods take the new formation
 * list and return GeneralFetterChangeInfo lists. Several setters take values straight from server
 * message types such as User_UserInfo and Common_RewardInfo.
 */
using System.Collections.Generic;
using message;

public delegate void LogInUiCb(User_UserInfo info);
public delegate void OnChangeFormationCb(int retCode);
public delegate void OnChangePartnerFormationCb(int retCode);
public delegate void OnEnergyChange(int cur);
/// <summary>
/// Carries the maximum as well as the current value, while OnEnergyChange carries only the current
/// value.
/// </summary>
public delegate void OnEnduranceChange(int cur, int max);
public delegate void OnDiamondChange(int cur);
public delegate void OnBuyPackageCapacityCb(int retCode, PackageType packageType);
public delegate void OnChangeNameCb(int ret);

public interface IUser : ITemplateModule
{
    void SendLogInRequest();
    LogInUiCb m_uicb { get; set; }
    bool mOpenTranferGift { get; }

    void InitUserInfoByServer(User_UserInfo userInfo, Pve_info pveInfo);
    int GetGeneralsPackageCapacity();
    bool CanGeneralCanPutOn(int generalTemplateId);
    /// <summary>
    /// These two share a parameter type and a return type, so a call to the wrong one still
    /// compiles.
    /// </summary>
    List<GeneralFetterChangeInfo> ChangeFormationList(List<GeneralFormationInfo> now);
    List<GeneralFetterChangeInfo> ChangePartnerFormation(List<GeneralFormationInfo> now);
    List<GeneralFormationInfo> GeneralFormationList { get; }
    void SendChangeFormation(List<GeneralFormationInfo> infos);
    void SendBuyPackageCapacityRequest(PackageType type);
    void SendChangePartnerFormation(List<GeneralFormationInfo> infos);

	OnChangeFormationCb mChangeFormationUICb { get; set; }
    OnChangePartnerFormationCb mOnChangePartnerFormationUICb { get; set; }
    OnEnergyChange mOnEnergyChangeUICb { get; set; }
    OnEnduranceChange mOnEnduranceChangeUICb { get; set; }
    OnMoneyChange mOnMoneyChangeUICb { get; set; }
    OnDiamondChange mOnDiamondChangeUICb { get; set; }
    OnBuyPackageCapacityCb mOnBuyPackageCapacityUICb { get; set; }

    UserInfo mUserInfo { get; }
    /// <summary>
    /// Both times come back through out parameters, so any normal return has assigned them.
    /// </summary>
    void GetEnergyLeftTime(out int nextLeftTime, out int allLeftTime);
    /// <summary>
    /// Omitting show passes true.
    /// </summary>
    void SetEnergyInfo(int energy, int lastUpdateTime, bool show=true);
    void GetEnduranceLeftTime(out int nextLeftTime, out int allLeftTime);
    /// <summary>
    /// Omitting max_endurance passes -1.
    /// </summary>
    void SetEnduranceInfo(int endurance, int lastUpdateTime, int max_endurance = -1);

    int GetUserLevelUpgradeExp();
    int GetUserSpecialLevelUpgradeNeedExp(int sp_lev);
    int GetUserMaxLevel();

    int GetVipLevelUpgradeExp();
    int GetSpecialVipLevelNeedExp(int lev);
    VipInfo GetVipLevelInfo();
    VipInfo GetSpecialVipLevelInfo(int lev);
    int GetVipMaxLevel();

    int GetGeneralsPackageHasCount();

    void SetMoney(int money);
    void SetDiamond(int diamond);
    /// <summary>
    /// showInfos defaults to null, so a call with only the reward list is legal. The single-reward
    /// form below returns its ResourceRewardInfo instead.
    /// </summary>
    void ProceeRewardInfo(List<Common_RewardInfo> rds, List<ResourceRewardInfo> showInfos = null);
    ResourceRewardInfo ProceeOneRewardInfo(Common_RewardInfo rd);

    void SetCurrency(CurrencyType type, int value);

    bool IsGeneralInMatch(int general_template_id);
    bool IsGeneralInPartner(int general_template_id);
    int GetMaxInBattle();

    void SetLevelInfo(int lev, int exp);
    void SetVipLevelInfo(int lev, int exp);

    bool CheckResourcePackageCapacity(ResourceType t, out int cur, out int max, bool check_cur_max = true);
    /// <summary>
    /// A call with only a ResourceType binds to this overload, because out arguments can never be
    /// omitted. Both forms default check_cur_max to true.
    /// </summary>
    bool CheckResourcePackageCapacity(ResourceType t, bool check_cur_max = true);
    bool CheckPackageCanAdd(PackageType type, bool check_cur_max = true);

    ConstConfig GetConstConfig(ConstType t);

    int GetPower();

    OnGetNewGeneral mOnGetNewGeneral { get; set; }
    OnGetNewEquip mOnGetNewEquip { get; set; }
    OnGetNewMagicWeapon mOnGetNewMagicWeapon { get; set; }
    OnGetNewItem mOnGetNewItem { get; set; }

    void SendQueryGiftInfoRequest();
    OnQueryGiftInfoCb mOnQueryGiftInfoCb { get; set; }
    void SendChangeNameRequest(string name, int item_id);
    OnChangeNameCb mOnChangeNameCb { get; set; }
}
