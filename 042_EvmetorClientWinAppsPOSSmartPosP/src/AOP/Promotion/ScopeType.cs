/*
 * Int-backed enum. Item and Category take the implicit values 0 and 1, SinceGoods and
 * CommodityClassification are 2 and 3, and the last four names are aliases of 2 or 3.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion
{
    /// <summary>
    /// 范围类别
    /// </summary>
    [Serializable]
    public enum ScopeType
    {
        Item,    //商品
        Category,    //类别
        SinceGoods = 2,
        CommodityClassification = 3,
        Commodity = SinceGoods,
        ProUnit = SinceGoods,
        ItemCategory = CommodityClassification,
        ProCategory = CommodityClassification,
    }     
}
