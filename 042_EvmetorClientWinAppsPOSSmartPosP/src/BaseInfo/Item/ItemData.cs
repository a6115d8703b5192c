using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    /// <summary>
    /// 商品（菜品）资料：表items一行，带价格、图片、默认选项、打印选项，套餐的子菜与分组，做法口味
    /// </summary>
    [Serializable]
    public class ItemData : BaseData
    {
        public ItemData()
        {
            PriceData = new ItemPriceData();
            PictureData = new ItemPictureData();
            DefaultOptionData = new ItemOptionDefultData();
            PrintOptionData = new ItemOptionPrintData();
            ChildItems = new List<ItemData>();
            ChildItemGroups = new List<ItemPackageGroupData>();
            AttachPropertyList = new List<AttachPropertyData>();
        }

        /// <summary>
        /// 商品ID
        /// </summary>
        public long ItemId { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 选中标记（"1"：选中）
        /// </summary>
        public string Checked { get; set; }

        /// <summary>
        /// 类别ID
        /// </summary>
        public long CategoryId { get; set; }

        /// <summary>
        /// 类别名称
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo { get; set; }

        /// <summary>
        /// 助记码
        /// </summary>
        public string Mnemonic { get; set; }

        /// <summary>
        /// 拼音
        /// </summary>
        public string Spelling { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 辅助单位
        /// </summary>
        public string AssistUnit { get; set; }

        /// <summary>
        /// 单位换算率（双单位商品）
        /// </summary>
        public decimal UnitConversion { get; set; }

        /// <summary>
        /// 辅助编码
        /// </summary>
        public string AuxiliaryCode { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public ItemPriceData PriceData { get; set; }

        /// <summary>
        /// 会员价
        /// </summary>
        public decimal VipPrice { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public ItemPictureData PictureData { get; set; }

        /// <summary>
        /// 默认选项
        /// </summary>
        public ItemOptionDefultData DefaultOptionData { get; set; }

        /// <summary>
        /// 打印选项
        /// </summary>
        public ItemOptionPrintData PrintOptionData { get; set; }

        /// <summary>
        /// 限量剩余数量（-999为不限量）
        /// </summary>
        public decimal LimitQuantity { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        public decimal StockQty { get; set; }

        /// <summary>
        /// 销售状态
        /// </summary>
        public SaleState SaleStatus { get; set; }

        /// <summary>
        /// 临时菜："1"
        /// </summary>
        public string IsTempItem { get; set; }

        /// <summary>
        /// 起售数量
        /// </summary>
        public decimal MinNum { get; set; }

        /// <summary>
        /// 套餐ID（子菜所属的套餐）
        /// </summary>
        public long ParentId { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 套餐内数量
        /// </summary>
        public decimal PackageQuantity { get; set; }

        /// <summary>
        /// 套餐明细ID
        /// </summary>
        public long ItemDetailId { get; set; }

        /// <summary>
        /// 套餐内子菜规格项ID
        /// </summary>
        public long PackageItemSpecId { get; set; }

        /// <summary>
        /// 套餐内子菜规格ID
        /// </summary>
        public long PackageSpecId { get; set; }

        /// <summary>
        /// 套餐分组ID
        /// </summary>
        public long PackageGroupId { get; set; }

        /// <summary>
        /// 套餐内加价
        /// </summary>
        public decimal PackageAddPrice { get; set; }

        /// <summary>
        /// 套餐内默认
        /// </summary>
        public int PackageIsDefault { get; set; }

        /// <summary>
        /// 套餐内价格
        /// </summary>
        public decimal PackageItemPrice { get; set; }

        /// <summary>
        /// 套餐子菜
        /// </summary>
        public List<ItemData> ChildItems { get; set; }

        /// <summary>
        /// 套餐分组
        /// </summary>
        public List<ItemPackageGroupData> ChildItemGroups { get; set; }

        /// <summary>
        /// 套餐分组的子菜品所属的分组
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public ItemPackageGroupData Owner { get; set; }

        /// <summary>
        /// 做法口味规格
        /// </summary>
        public List<AttachPropertyData> AttachPropertyList { get; set; }

        /// <summary>
        /// 默认规格名称
        /// </summary>
        public string DefaultSpecName { get; set; }

        /// <summary>
        /// 子菜规格名称
        /// </summary>
        public string ChildSpecName { get; set; }

        /// <summary>
        /// 出品部门ID
        /// </summary>
        public long SubdId { get; set; }

        /// <summary>
        /// 出品部门名称
        /// </summary>
        public string SubName { get; set; }

        /// <summary>
        /// 称重确认
        /// </summary>
        public string WeightConfrim { get; set; }

        /// <summary>
        /// 称重计数单位
        /// </summary>
        public string WeightCountUnit { get; set; }

        /// <summary>
        /// 条码秤上的商品编号（空时按下发顺序编号）
        /// </summary>
        public string BarSacleid { get; set; }

        /// <summary>
        /// 当前购物车中已点的数量（点菜界面菜品角标）
        /// </summary>
        public decimal SelectedQuantity { get; set; }

        /// <summary>
        /// 菜品提成方式
        /// </summary>
        public CommissionWay dishDeduct { get; set; }

        /// <summary>
        /// 菜品提成
        /// </summary>
        public decimal dishAmt { get; set; }

        /// <summary>
        /// 服务提成方式
        /// </summary>
        public CommissionWay ServiceDeduct { get; set; }

        /// <summary>
        /// 服务提成
        /// </summary>
        public decimal ServiceAmt { get; set; }

        /// <summary>
        /// 销售提成方式
        /// </summary>
        public CommissionWay SaleDeduct { get; set; }

        /// <summary>
        /// 销售提成
        /// </summary>
        public decimal SaleAmt { get; set; }

        /// <summary>
        /// 时价菜（Y/N）
        /// </summary>
        public string IsCurrentPrice { get; set; }

        /// <summary>
        /// 允许代金券（N为不允许）
        /// </summary>
        public string IsCashCoupon { get; set; }

        /// <summary>
        /// 允许用券
        /// </summary>
        public string IsCoupon { get; set; }

        /// <summary>
        /// 允许会员
        /// </summary>
        public string IsMember { get; set; }

        /// <summary>
        /// 出品部门按位置出品（Y/N）
        /// </summary>
        public string IsItemPosition { get; set; }

        /// <summary>
        /// 出品部门开启最低消费（Y/N）
        /// </summary>
        public string OpenLowConsumer { get; set; }

        /// <summary>
        /// 含加料（Y/N）
        /// </summary>
        public string IncludePremium { get; set; }

        /// <summary>
        /// 临时菜
        /// </summary>
        public string IsTemporaryDishes { get; set; }

        /// <summary>
        /// 保质期（天）
        /// </summary>
        public int ShelfLife { get; set; }

        /// <summary>
        /// 收藏状态
        /// </summary>
        public string FavStatus { get; set; }

        /// <summary>
        /// 收藏名称
        /// </summary>
        public string FavName { get; set; }

        /// <summary>
        /// 打包数量
        /// </summary>
        public int PackNum { get; set; }

        /// <summary>
        /// 打包价格
        /// </summary>
        public decimal PackPrice { get; set; }

        /// <summary>
        /// 打包主商品ID
        /// </summary>
        public long PackParentItemID { get; set; }

        /// <summary>
        /// 赠送（Y/N）
        /// </summary>
        public string IsPresented { get; set; }

        /// <summary>
        /// 第一提醒值
        /// </summary>
        public double WarnOne { get; set; }

        /// <summary>
        /// 第二提醒值
        /// </summary>
        public double WarnTwo { get; set; }

        /// <summary>
        /// 服务员ID
        /// </summary>
        public long WaiterId { get; set; }

        /// <summary>
        /// 销售员ID
        /// </summary>
        public long SaleterId { get; set; }

        /// <summary>
        /// 点菜操作员ID
        /// </summary>
        public long ItemOperId { get; set; }

        /// <summary>
        /// 销售时段
        /// </summary>
        public ItemSaleTimeData ItemSaleTimeData { get; set; }

        /// <summary>
        /// 是否在销售时段内：没有时段设置时可售；日期为yyyy-MM-dd，时间为HH:mm，Week为按位的星期（第0位为周日，0为每天）
        /// </summary>
        /// <param name="_time">时间，空为现在</param>
        public bool ValidateItemSaleTimeData(string _time)
        {
            if (ItemSaleTimeData == null)
            {
                return true;
            }

            DateTime now;
            if (!DateTime.TryParse(_time, out now))
            {
                now = DateTime.Now;
            }

            string date = now.ToString("yyyy-MM-dd");
            string time = now.ToString("HH:mm");
            if (!string.IsNullOrEmpty(ItemSaleTimeData.BeginDate) && string.CompareOrdinal(date, ItemSaleTimeData.BeginDate.Substring(0, Math.Min(10, ItemSaleTimeData.BeginDate.Length))) < 0)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(ItemSaleTimeData.EndDate) && string.CompareOrdinal(date, ItemSaleTimeData.EndDate.Substring(0, Math.Min(10, ItemSaleTimeData.EndDate.Length))) > 0)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(ItemSaleTimeData.BeginTime) && string.CompareOrdinal(time, ItemSaleTimeData.BeginTime) < 0)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(ItemSaleTimeData.EndTime) && string.CompareOrdinal(time, ItemSaleTimeData.EndTime) > 0)
            {
                return false;
            }
            return ItemSaleTimeData.Week == 0 || (ItemSaleTimeData.Week & (1 << (int)now.DayOfWeek)) != 0;
        }
    }

    /// <summary>
    /// 商品价格
    /// </summary>
    [Serializable]
    public class ItemPriceData
    {
        /// <summary>
        /// 零售价
        /// </summary>
        public decimal RetailPrice { get; set; }
    }

    /// <summary>
    /// 商品图片
    /// </summary>
    [Serializable]
    public class ItemPictureData
    {
        /// <summary>
        /// 图片文件名
        /// </summary>
        public string FileName { get; set; }
    }
}
