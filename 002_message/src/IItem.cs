/*
 * Declares the item bag: InitItem fills it from server Item_OneItem records, and items are then
 * created, looked up, updated or removed. Template lookups, package sizes and Send*Request methods
 * for selling, using and composing items sit alongside, each request with a settable callback
 * delegate.
 */
using System.Collections.Generic;
using message;

public interface IItem
{
    void InitItem(List<Item_OneItem> items);

    /// <summary>
    /// Beyond the returned Item, add_count reports an amount separately from the requested count,
    /// and isNew defaults to true.
    /// </summary>
    Item CreateItem(int id, int count, out int add_count, bool isNew = true);

    void RemoveItem(Item it);

    void RemoveItemById(int id);

    int GetItemCount();

    /// <summary>
    /// Pairs with GetItemCount for index-based loops over the bag, with indexes from 0 to count
    /// minus 1.
    /// </summary>
    Item GetItemByIndex(int index);

    Item GetItemById(int id);

    /// <summary>
    /// GetItemById takes an item's own id, while this method takes a template id.
    /// </summary>
    Item GetItemByTemplateId(int tempplate_id);

    ItemTemplate GetItemTemplate(int template_id);

    List<ItemTemplate> GetItemTemplateListByType(ItemType t);

    int GetItemPackageSize();

    int GetEquipChipPackageSize();

    void SetItemInfo(Item_OneItem info);

    /// <summary>
    /// There are two overloads: this one takes the id and count directly instead of a server
    /// Item_OneItem record.
    /// </summary>
    void SetItemInfo(int item_id, int item_count);

    void SendSellItemRequest(List<SellItemInfo> items);

    void SendUseTreasureBoxRequest(int treasure_box_id, int treasure_box_key_id, int use_count);

    void SendUseOtherItemRequest(int item_id, int count);

    void SendComposeItemChipRequest(ChipComposeType type, int item_id);

    /// <summary>
    /// select_reward defaults to -1 when the caller passes no selection.
    /// </summary>
    void SendUseRewardBoxRequest(int item_id, int count,int select_reward = -1);

    OnSellItemCb mSellItemUICb { get; set; }

    OnUseItemCb mOnUseItemCb { get; set; }

    OnUseBoxCb mOnUseBoxCb { get; set; }

    OnUseRewardBoxCb mOnUseRewardBoxCb { get; set; }

    OnItemChipComposeCb mOnItemChipComposeCb { get; set; }

    List<Item> GetItemListByType(ItemType t);

        List<Item> mAllItem { get; }

    MagicWeaponItem GetSameMagicWeaponChip(int magic_weapon_template_id);

    GeneralsItem GetSameGeneralsChip(int generals_template_id);

    EquipItem GetSameEquipChip(int equip_template_id);
}
