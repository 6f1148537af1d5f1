/*
 * Keeps the client's inventory as a flat list of Item objects built from item templates and kept
 * in step with server responses. CreateItem picks an Item subclass by template type, links chip
 * items to general, equip or magic weapon templates from sibling modules, and fires user-module
 * callbacks for newly gained items. Each Send method builds a protobuf request, and the handler
 * registered for it in Start applies the server's counts back through SetItemInfo. The handler
 * then reports the result code to a UI callback property. CreateItem's chip and new-item paths and
 * all response handlers use module references that Start fills, so Start has to run first.
 */
using System.Collections.Generic;
using message;


public class ItemModule : GameModule, IItem
{
    /// <summary>
    /// Item templates loaded once in the constructor; every template lookup by id or by type goes
    /// through this.
    /// </summary>
    ItemConfig mConfig;
    /// <summary>
    /// Owned inventory. Item ids stay unique because InitItem skips repeated ids and CreateItem
    /// updates an existing entry instead of adding a second one.
    /// </summary>
    List<Item> mItems = new List<Item>();

    /// <summary>
    /// Sibling modules resolved in Start; they are null until Start has run.
    /// </summary>
    IUser mUserModule;
    IGenerals mGeneralsModule;
    IEquip mEquipModule;
    IPve mPveModule;
    IMagicWeapon mMagicWeaponModule;
    ICardView mCardViewModule;

    public ItemModule(GameModuleManager modMgr, GameConfigData config) :
        base(modMgr)
    {
        ReadConfig(config);
    }

    void ReadConfig(GameConfigData config)
    {
        mConfig = new ItemConfig();
        mConfig.Init(config);
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        // Each registration ties a request type to its response type, a route string and the
        // handler the response is passed to.
        RegisterMessage(typeof(Item_SellItemsRequest), typeof(Item_SellItemsResponse), "Item.SellItems", ProcessSellItemResponse);
        RegisterMessage(typeof(Item_ConsumeTreasureBoxRequest), typeof(Item_ConsumeTreasureBoxResponse), "Item.ConsumeTreasureBox", ProcessUseTreasureBoxResponse);
        RegisterMessage(typeof(Item_ConsumeItemRequest), typeof(Item_ConsumeItemResponse), "Item.ConsumeItem", ProcessUseOtherItemResponse);
        RegisterMessage(typeof(Item_ChipComposeRequest), typeof(Item_ChipComposeResponse), "Item.ChipCompose", ProcessComposeItemChipResponse);
        RegisterMessage(typeof(Item_ConsumeRewardBoxRequest), typeof(Item_ConsumeRewardBoxResponse), "Item.ConsumeRewardBox", ProcessUseRewardBoxResponse);

        mUserModule = GetModule<IUser>();
        mGeneralsModule = GetModule<IGenerals>();
        mEquipModule = GetModule<IEquip>();
        mPveModule = GetModule<IPve>();
        mMagicWeaponModule = GetModule<IMagicWeapon>();
        mCardViewModule = GetModule<ICardView>();
    }

    /// <summary>
    /// Loads the server's item list with isNew false, so no gain callbacks fire. A repeated id
    /// after the first is logged and skipped rather than overwriting the count. Ids whose template
    /// or linked template is missing are dropped by CreateItem without a log.
    /// </summary>
    public void InitItem(List<Item_OneItem> items)
    {
        foreach (Item_OneItem i in items)
        {
            Item temp_item = GetItemById(i.item_id);
            if (temp_item != null)
            {
                LogWrapper.LogInfo("server send duplicate item id : " + i.item_id);
                continue;
            }

            int add_count = 0;
            // add_count is required by the signature but is not used here.
            temp_item = CreateItem(i.item_id, i.item_num, out add_count, false);
        }
    }

    /// <summary>
    /// Sets the absolute count for an item id and returns the item, or null when no template
    /// exists. For a held item, add_count is the difference: holding 5 and passing 8 gives 3, and
    /// passing 2 gives -3. A new item gets add_count equal to count. Unlike SetItemInfo, a count of
    /// zero or less does not remove a held item.
    /// </summary>
    public Item CreateItem(int id, int count, out int add_count, bool isNew = true)
    {
        Item it = GetItemById(id);
        if (it != null)
        {
            add_count = count - it.mCount;
            it.mCount = count;
        }
        else
        {
            // The item id is used directly as the template id for this lookup.
            ItemTemplate t = mConfig.GetItemTemplate(id);
            if (t == null)
            {
                add_count = 0;
                return null;
            }
            // The chip creators return null when the linked general, equip or magic weapon
            // template is missing; no item is added then and null is returned with add_count 0.
            switch (t.mType)
            {
                case ItemType.IT_GeneralsChip:
                    it = CreateGeneralsItem(t, count);
                    break;
                case ItemType.IT_EquipChip:
                    it = CreateEquipItem(t, count);
                    break;
                case ItemType.IT_TreasureBox:
                    it = CreateTreasureBoxItem(t, count);
                    break;
                case ItemType.IT_TreasureBoxKey:
                    it = CreateTreasureBoxKeyItem(t, count);
                    break;
                case ItemType.IT_MagicWeaponChip:
                    it = CreateMagicWeaponItem(t, count);
                    break;
                default:
                    it = CreateNormalItem(t, count);
                    break;
            }
            if (it == null)
            {
                add_count = 0;
                return null;
            }

            // Equip chips fire both the equip callback and the generic item callback, because the
            // general-chip test is a separate if whose else branch catches every type except
            // generals and magic weapon chips. Generals chips fire only their own callback, and
            // magic weapon chips fire none.
            if (isNew == true)
            {
                if (t.mType == ItemType.IT_EquipChip)
                {
                    if (mUserModule.mOnGetNewEquip != null)
                        mUserModule.mOnGetNewEquip();
                }
                if (t.mType == ItemType.IT_GeneralsChip)
                {
                    if (mUserModule.mOnGetNewGeneral != null)
                        mUserModule.mOnGetNewGeneral();
                }
                else if (t.mType != ItemType.IT_MagicWeaponChip)
                {
                    if (mUserModule.mOnGetNewItem != null)
                        mUserModule.mOnGetNewItem();
                }
            }

            // The item is appended only after every null check has passed, so a failed creation
            // leaves the list untouched.
            add_count = count;
            it.mIsNew = isNew;
            mItems.Add(it);
        }
        return it;
    }

    /// <summary>
    /// The linked general template id is the item template's mParam1; equip and magic weapon chips
    /// below resolve their templates the same way.
    /// </summary>
    Item CreateGeneralsItem(ItemTemplate t, int count)
    {
        GeneralsTemplate gt = mGeneralsModule.GetGeneralsTemplate(t.mParam1);
        if (gt != null)
        {
            return new GeneralsItem(t, count, gt, mPveModule, mCardViewModule);
        }
        return null;
    }

    Item CreateEquipItem(ItemTemplate t, int count)
    {
        EquipTemplate et = mEquipModule.GetEquipTemplate(t.mParam1);
        if (et != null)
        {
            return new EquipItem(t, count, et, mPveModule, mUserModule, mCardViewModule);
        }
        return null;
    }

    Item CreateMagicWeaponItem(ItemTemplate t, int count)
    {
        MagicWeaponTemplate mt = mMagicWeaponModule.GetMagicWeaponTemplate(t.mParam1);
        if (mt != null)
        {
            return new MagicWeaponItem(t, count, mt, mPveModule, mCardViewModule);
        }
        return null;
    }

    Item CreateNormalItem(ItemTemplate t, int count)
    {
        return new NormalItem(t, count);
    }

    /// <summary>
    /// Box and key items receive this module itself, so they can reach the inventory.
    /// </summary>
    Item CreateTreasureBoxItem(ItemTemplate t, int count)
    {
        return new TreasureBoxItem(t, count, this);
    }

    Item CreateTreasureBoxKeyItem(ItemTemplate t, int count)
    {
        return new TreasureBoxKeyItem(t, count, this);
    }

    /// <summary>
    /// Removes by reference and fires no callback.
    /// </summary>
    public void RemoveItem(Item it)
    {
        mItems.Remove(it);
    }

    /// <summary>
    /// Removes only the first entry with this id; it does nothing when no entry matches.
    /// </summary>
    public void RemoveItemById(int id)
    {
        for (int i = 0; i < mItems.Count; ++i)
        {
            if (mItems[i].mId == id)
            {
                mItems.RemoveAt(i);
                break;
            }
        }
    }

    public int GetItemCount()
    {
        return mItems.Count;
    }

    /// <summary>
    /// Indexes the live list: List throws ArgumentOutOfRangeException outside 0 to
    /// GetItemCount()-1, and positions shift after any removal.
    /// </summary>
    public Item GetItemByIndex(int index)
    {
        return mItems[index];
    }

    /// <summary>
    /// Linear scan over the list; returns null when the id is not held.
    /// </summary>
    public Item GetItemById(int id)
    {
        for (int i = 0; i < mItems.Count; ++i)
        {
            if (mItems[i].mId == id)
            {
                return mItems[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first item in list order whose template id matches, or null.
    /// </summary>
    public Item GetItemByTemplateId(int tempplate_id)
    {
        for (int i = 0; i < mItems.Count; ++i)
        {
            if (mItems[i].mTemplateId == tempplate_id)
            {
                return mItems[i];
            }
        }
        return null;
    }

    public ItemTemplate GetItemTemplate(int template_id)
    {
        return mConfig.GetItemTemplate(template_id);
    }

    public List<ItemTemplate> GetItemTemplateListByType(ItemType t)
    {
        return mConfig.GetItemTemplateListByType(t);
    }

    public OnSellItemCb mSellItemUICb
    {
        get;
        set;
    }

    /// <summary>
    /// Each entry sells sell_count units of item_id; the local inventory changes only when the
    /// response arrives.
    /// </summary>
    public void SendSellItemRequest(List<SellItemInfo> items)
    {
        Item_SellItemsRequest request = new Item_SellItemsRequest();
        foreach (SellItemInfo item in items)
        {
            Item_OneItem one_item = new Item_OneItem();
            one_item.item_id = item.item_id;
            one_item.item_num = item.sell_count;
            request.items.Add(one_item);
        }
        SendRequest(request);
    }

    /// <summary>
    /// On ret 0 the server's remaining counts replace the local ones, and a count of zero or less
    /// removes the item. Silver is set to the returned total. The UI callback gets ret on success
    /// and on failure alike.
    /// </summary>
    void ProcessSellItemResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Item_SellItemsResponse response = retMsg as Item_SellItemsResponse;
        if (response.ret == 0)
        {
            // 刷新物品列表
            foreach (Item_OneItem oneitem in response.items)
            {
                SetItemInfo(oneitem);
            }

            mUserModule.SetMoney(response.silver);
        }
        if (mSellItemUICb != null)
            mSellItemUICb(response.ret);
    }

    public OnUseBoxCb mOnUseBoxCb
    {
        get;
        set;
    }

    /// <summary>
    /// Both the box and the key entries carry use_count as their quantity.
    /// </summary>
    public void SendUseTreasureBoxRequest(int treasure_box_id, int treasure_box_key_id, int use_count)
    {
        Item_ConsumeTreasureBoxRequest request = new Item_ConsumeTreasureBoxRequest();
        request.box = new Item_OneItem();
        request.box.item_id = treasure_box_id;
        request.box.item_num = use_count;
        request.key = new Item_OneItem();
        request.key.item_id = treasure_box_key_id;
        request.key.item_num = use_count;

        SendRequest(request);
    }

    /// <summary>
    /// rewards stays empty when ret is nonzero, so the callback always receives a list and never
    /// null.
    /// </summary>
    void ProcessUseTreasureBoxResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Item_ConsumeTreasureBoxResponse response = retMsg as Item_ConsumeTreasureBoxResponse;
        List<ResourceRewardInfo> rewards = new List<ResourceRewardInfo>();
        if (response.ret == 0)
        {
            // The reward data goes to the user module together with the list that is later handed
            // to the callback.
            mUserModule.ProceeRewardInfo(response.rewards, rewards);
            // Box and key counts are both replaced, and either is removed if the server reports
            // zero.
            SetItemInfo(response.box);
            SetItemInfo(response.key);
        }

        if (mOnUseBoxCb != null)
            mOnUseBoxCb(response.ret, rewards);
    }

    public void SetItemInfo(Item_OneItem info)
    {
        SetItemInfo(info.item_id, info.item_num);
    }

    /// <summary>
    /// Applies an absolute count from the server: zero or less removes the item, and any other
    /// value overwrites its count. An id that is not held is ignored, so this never creates items.
    /// For example, count 0 for a held id removes it, while count 4 for an unknown id does nothing.
    /// </summary>
    public void SetItemInfo(int item_id, int item_count)
    {
        Item item = GetItemById(item_id);
        if (item != null)
        {
            if (item_count <= 0)
            {
                RemoveItem(item);
            }
            else
            {
                item.mCount = item_count;
            }
        }
    }

    public OnUseItemCb mOnUseItemCb
    {
        get;
        set;
    }

    /// <summary>
    /// count is the quantity to consume; the gained resource and its new total come back in the
    /// response.
    /// </summary>
    public void SendUseOtherItemRequest(int item_id, int count)
    {
        Item_ConsumeItemRequest request = new Item_ConsumeItemRequest();
        request.item = new Item_OneItem();
        request.item.item_id = item_id;
        request.item.item_num = count;

        SendRequest(request);
    }

    /// <summary>
    /// rri keeps its default values when ret is nonzero. On success, its type is cast straight from
    /// response.type, and response.type picks which user value current_num replaces. An unlisted
    /// type is logged, but the item count is still updated.
    /// </summary>
    void ProcessUseOtherItemResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        ResourceRewardInfo rri = new ResourceRewardInfo();
        Item_ConsumeItemResponse response = retMsg as Item_ConsumeItemResponse;
        if (response.ret == 0)
        {
            rri.mResourceType = (ResourceType)response.type;
            rri.mCount = response.add_num;

            switch (response.type)
            {
                case 1: // 体力
                    mUserModule.SetEnergyInfo(response.current_num, response.last_modify_time, true);
                    break;
                case 2: // 耐力
                    mUserModule.SetEnduranceInfo(response.current_num, response.last_modify_time, -1);
                    break;
                case 3: // silver
                    mUserModule.SetMoney(response.current_num);
                    break;
                default:
                    LogWrapper.LogError("use item don't support type : " + response.type);
                    break;
            }
            SetItemInfo(response.item);
        }
        if (mOnUseItemCb != null)
            mOnUseItemCb(response.ret, rri);
    }

    public OnItemChipComposeCb mOnItemChipComposeCb
    {
        get;
        set;
    }
    /// <summary>
    /// item_id is sent as chipId, and type is sent as its enum's integer value.
    /// </summary>
    public void SendComposeItemChipRequest(ChipComposeType type, int item_id)
    {
        Item_ChipComposeRequest request = new Item_ChipComposeRequest();
        request.type = (int)type;
        request.chipId = item_id;

        SendRequest(request);
    }

    /// <summary>
    /// ct and item_id start as equip chip and -1. Each general or equip reward overwrites them, so
    /// the last such reward wins. With no such reward, or on failure, the callback gets
    /// CCT_EquipChip and -1.
    /// </summary>
    void ProcessComposeItemChipResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Item_ChipComposeResponse response = retMsg as Item_ChipComposeResponse;
        ChipComposeType ct = ChipComposeType.CCT_EquipChip;
        int item_id = -1;
        if (response.ret == 0)
        {
            List<ResourceRewardInfo> rewards = new List<ResourceRewardInfo>();
            mUserModule.ProceeRewardInfo(response.rewards, rewards);
            foreach (ResourceRewardInfo rri in rewards)
            {
                if (rri.mResourceType == ResourceType.RT_General)
                {
                    ct = ChipComposeType.CCT_GeneralChip;
                    item_id = rri.mId;
                }
                else if (rri.mResourceType == ResourceType.RT_Equip)
                {
                    ct = ChipComposeType.CCT_EquipChip;
                    item_id = rri.mId;
                }
                SetItemInfo(response.item);
            }
        }
        if (mOnItemChipComposeCb != null)
            mOnItemChipComposeCb(response.ret, ct, item_id);
    }

    public OnUseRewardBoxCb mOnUseRewardBoxCb
    {
        get;
        set;
    }

    /// <summary>
    /// When the caller omits select_reward, -1 is sent.
    /// </summary>
    public void SendUseRewardBoxRequest(int item_id, int count, int select_reward = -1)
    {
        Item_ConsumeRewardBoxRequest request = new Item_ConsumeRewardBoxRequest();
        request.item = new Item_OneItem();
        request.item.item_id = item_id;
        request.item.item_num = count;
        request.select_reward = select_reward;
        SendRequest(request);
    }

    /// <summary>
    /// decCount is false on failure and for an item held as IT_SelectRewardBox. It is true for
    /// every other successful use, including when the id is no longer in the inventory.
    /// </summary>
    void ProcessUseRewardBoxResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Item_ConsumeRewardBoxResponse response = retMsg as Item_ConsumeRewardBoxResponse;
        List<ResourceRewardInfo> rewards = new List<ResourceRewardInfo>();
        bool decCount = false;
        if (response.ret == 0)
        {
            mUserModule.ProceeRewardInfo(response.rewards, rewards);
            // The item is looked up before SetItemInfo, because SetItemInfo removes it when the
            // count reaches zero and this lookup would then miss it.
            Item item = GetItemById(response.item.item_id);
            if (item != null && item.mType == ItemType.IT_SelectRewardBox)
            {
                decCount = false;
            }
            else
            {
                decCount = true;
            }
            SetItemInfo(response.item);
        }

        if (mOnUseRewardBoxCb != null)
            mOnUseRewardBoxCb(response.ret, decCount, rewards);
    }

    /// <summary>
    /// Builds a new list on each call in inventory order; it is empty when no item has the type.
    /// </summary>
    public List<Item> GetItemListByType(ItemType t)
    {
        List<Item> items = new List<Item>();
        foreach (Item item in mItems)
        {
            if (item.mType == t)
            {
                items.Add(item);
            }
        }
        return items;
    }

    /// <summary>
    /// Returns the first magic weapon chip whose linked magic weapon has this template id, or null.
    /// </summary>
    public MagicWeaponItem GetSameMagicWeaponChip(int magic_weapon_template_id)
    {
        foreach (Item item in mItems)
        {
            if (item.mType == ItemType.IT_MagicWeaponChip)
            {
                MagicWeaponItem gi = item as MagicWeaponItem;
                if (gi.mMagicWeapon.mTemplateId == magic_weapon_template_id)
                {
                    return gi;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first generals chip whose linked general has this template id, or null.
    /// </summary>
    public GeneralsItem GetSameGeneralsChip(int generals_template_id)
    {
        foreach (Item item in mItems)
        {
            if (item.mType == ItemType.IT_GeneralsChip)
            {
                GeneralsItem gi = item as GeneralsItem;
                if (gi.mGenerals.mTemplateId == generals_template_id)
                {
                    return gi;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first equip chip whose linked equip has this template id, or null.
    /// </summary>
    public EquipItem GetSameEquipChip(int equip_template_id)
    {
        foreach (Item item in mItems)
        {
            if (item.mType == ItemType.IT_EquipChip)
            {
                EquipItem ei = item as EquipItem;
                if (ei.mEquip.mTemplateId == equip_template_id)
                {
                    return ei;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the internal list itself, so a caller's additions or removals change the inventory
    /// directly.
    /// </summary>
    public List<Item> mAllItem
    {
        get
        {
            return mItems;
        }
    }

    /// <summary>
    /// Skips the four chip types and sums GetPackageCount for every other item, so the total is not
    /// a count of list entries.
    /// </summary>
    public int GetItemPackageSize()
    {
        int count = 0;
        foreach (Item i in mItems)
        {
            if (i.mType == ItemType.IT_EquipChip
                || i.mType == ItemType.IT_GeneralsChip
                || i.mType == ItemType.IT_MagicWeaponChip
                || i.mType == ItemType.IT_TreasureChip)
            {
                continue;
            }
            count += i.GetPackageCount();
        }
        return count;
    }

    /// <summary>
    /// Uses the same sum as GetItemPackageSize, restricted to equip chips.
    /// </summary>
    public int GetEquipChipPackageSize()
    {
        int count = 0;
        foreach (Item i in mItems)
        {
            if (i.mType == ItemType.IT_EquipChip)
            {
                count += i.GetPackageCount();
            }
        }
        return count;
    }
}
