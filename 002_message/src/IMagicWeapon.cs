/*
 * Declares the magic weapon store. InitMagicWeapon builds it from server records; weapons can then
 * be created, looked up and removed, and templates and chip counts read. A strengthen request with
 * a preview method and a callback property sits alongside.
 */
using System.Collections.Generic;
using message;

public interface IMagicWeapon
{
    void InitMagicWeapon(List<MagicWeapon_OneMagicWeapon> list);

    List<MagicWeapon> mMagicWeaponList { get; }
    List<MagicWeaponTemplate> mAllMainMagicWeapons { get; }
    /// <summary>
    /// Takes a level and an isNew flag that defaults to true. CreateMagicWeaponDontAdd takes the
    /// same three values with no flag.
    /// </summary>
    MagicWeapon CreateMagicWeapon(int id, int template_id, int lev, bool isNew = true);

    MagicWeapon CreateMagicWeaponDontAdd(int id, int template_id, int lev);

    void RemoveMagicWeapon(MagicWeapon m);

    void RemoveMagicWeaponById(int id);

    MagicWeapon GetMagicWeaponById(int id);

    MagicWeaponTemplate GetMagicWeaponTemplate(int template_id);

    List<MagicWeaponTemplate> GetAllMagicWeaponTemplateList();

    int GetSameTemplateMagicWeaponCount(int template_id);

    int GetMagicWeaponPackageSize();

    int GetMagicWeaponChipCount(int magic_weapon_template_id);

    #region SendRequest

    /// <summary>
    /// There are two overloads: one takes the MagicWeapon object and one takes only its id, and
    /// both take the ids of items to spend.
    /// </summary>
    void SendStrengthMagicWeaponRequest(MagicWeapon w, List<int> costItems);

    void SendStrengthMagicWeaponRequest(int magic_weapon_id, List<int> costItems);

    OnMagicWeaponStrenthCb mOnMagicWeaponStrenthUICb { get; set; }

    /// <summary>
    /// Returns attribute rows for the preview and reports the money cost and the chip count needed
    /// through out parameters.
    /// </summary>
    List<EquipShowAttrValue> GetMagicWeaponStrengthShowInfo(MagicWeapon e, out int costMoney,out int needChipCount);

    #endregion
}
