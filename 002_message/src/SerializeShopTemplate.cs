/*
 * Unity asset holding the item-shop commodity list and per-shop display entries.
 */
using UnityEngine;
using System.Collections.Generic;

// 购买物品列表
// 商店类型及图片
public class SerializeShopTemplate : ScriptableObject
{
    public List<Commodity> mItemCommodity = new List<Commodity>();
    public List<ShopShowInfo> mShop = new List<ShopShowInfo>();
}
