/*
 * Models one sold line for kitchen printing, including set-meal children in ChildItems. Several
 * getters derive values and write them back to their fields. SaleQuantity rounds the stored amount
 * and signs it from ActionType. ProgressState turns UNKNOWN into OPEND and a fully returned line
 * into RETURNED. OriginalPrice takes the price from "spec" attach properties, and SalePrice falls
 * back to OriginalPrice. Because reads change state, reading properties in a different order can
 * give different results.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint
{
    /// <summary>
    ///销售明细项模型
    /// </summary>
    [Serializable]
    public class KitchenSaleItemData
    {
        
        /// <summary>
        /// Sets nothing. Defaults come from the field initializers.
        /// </summary>
        public KitchenSaleItemData() { }
        /// <summary>
        /// 品项名称
        /// </summary>
        public string ItemName
        {
            // A plain auto-property. Unlike KitchenItemData.ItemName, it adds no marker.
            get;set;
        }
        /// <summary>
        /// 品项编码
        /// </summary>
        public string ItemCode { get; set; }
        /// <summary>
        /// 动作类型
        /// </summary>
        public SeleItemActionType ActionType { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        private decimal m_saleQuantity;
        /// <summary>
        /// Only RETURN gives a negative sign. Normal, DoingReturn and any other action give a
        /// positive one.
        /// </summary>
        public decimal SaleQuantity
        {
            get
            {
                int symbol = 1;
                switch (ActionType)
                {
                    case SeleItemActionType.RETURN:
                        symbol = -1;
                        break;
                    case SeleItemActionType.Normal:
                    case SeleItemActionType.DoingReturn:
                    default:
                        symbol = 1;
                        break;
                }
                // Rounds to at most four decimals and stores the result, so the read itself
                // changes m_saleQuantity. Abs then drops any stored sign. For example, a stored
                // -2.123456 reads as -2.1235 under RETURN and as 2.1235 otherwise.
                m_saleQuantity=decimal.Parse(m_saleQuantity.ToString("0.####"));
                return Math.Abs(m_saleQuantity) * symbol;
            }
            set
            {
                m_saleQuantity = value;
            }
        }
        /// <summary>
        /// 订单来源
        /// </summary>
        public OrderFromType FromType { get; set; }
        /// <summary>
        /// 退货数量--此属性使用场景，行数据行的此属性显示退货数量
        /// </summary>
        public decimal ReturnSaleQty { get; set; }
        /// <summary>
        /// 正餐点单 POS点单
        /// </summary>
        private SaleItemProgressStatus m_progressState;
        /// <summary>
        /// The result is kept in the field, so a state computed once stays in later reads even
        /// after quantities change.
        /// </summary>
        public SaleItemProgressStatus ProgressState
        {
            get
            {
                if (m_progressState == SaleItemProgressStatus.UNKNOWN)
                {
                    m_progressState = SaleItemProgressStatus.OPEND;
                }
                // A line whose quantity is now 0 but has returned stock is treated as returned.
                // For example, OPEND with SaleQuantity 0 and ReturnSaleQty 1 becomes RETURNED,
                // while CANCELED is left as it is.
                if (this.SaleQuantity == 0 && this.ReturnSaleQty > 0)
                {
                    if (m_progressState != SaleItemProgressStatus.CANCELED && m_progressState != SaleItemProgressStatus.RETURNED)
                    {
                        m_progressState = SaleItemProgressStatus.RETURNED;
                    }
                }
                return m_progressState;
            }
            set
            {
                m_progressState = value;
            }
        }
        /// <summary>
        /// 品项信息
        /// </summary>
        public KitchenItemData ItemData { get; set; }
        /// <summary>
        /// 实际销售价
        /// </summary>
        private decimal m_salePrice = -999999;
        /// <summary>
        /// Under FixPrice or FixRate discounts this returns 0 whatever is stored.
        /// </summary>
        public decimal SalePrice
        {
            get
            {
                if (this.DiscountType == DiscountType.FixPrice || this.DiscountType == DiscountType.FixRate)
                {
                    return 0;
                }
                // -999999 marks a price never set. The first read copies OriginalPrice into the
                // field, so later changes to the attach properties no longer reach SalePrice.
                if (m_salePrice == -999999)
                {
                    m_salePrice = this.OriginalPrice;
                }
                return m_salePrice;
            }
            set
            {
                m_salePrice = value;
            }
        }
        /// <summary>
        /// 原始价格（为营销价格）
        /// </summary>
        private decimal m_originalPrice;
        /// <summary>
        /// Each "spec" entry with a positive price and quantity overwrites the stored price, so the
        /// last match wins. For example, specs 10×1 and then 15×2 give 30. With no match, the
        /// stored or assigned value is returned.
        /// </summary>
        public decimal OriginalPrice
        {
            get
            {
                if (this.AttachPropertyItemList != null)
                {
                    foreach (AttachPropertyItemData attachData in AttachPropertyItemList)
                    {
                        //AttachPropertyItemList的界面显示部分会出现规格数量为0，这里为兼容
                        if (attachData.Quantity == 0m)
                        {
                            // Changes the shared attach item itself, so its quantity reads as 1
                            // everywhere after this getter runs.
                            attachData.Quantity = 1;
                        }
                        if (attachData.PropertyCode == "spec" && attachData.Price > 0m && attachData.Quantity > 0)
                        {
                            m_originalPrice = attachData.Price * attachData.Quantity;
                        }
                    }
                }
                return m_originalPrice;

            }
            set
            {
                m_originalPrice = value;
            }
        }
        /// <summary>
        /// 套餐子项
        /// </summary>
        private List<KitchenSaleItemData> m_childItems = new List<KitchenSaleItemData>();
        /// <summary>
        /// Like DeskList on the order, a null set through the setter becomes an empty list on the
        /// next read.
        /// </summary>
        public List<KitchenSaleItemData> ChildItems
        {
            get
            {
                if (m_childItems == null)
                {
                    m_childItems = new List<KitchenSaleItemData>();
                }
                return m_childItems;
            }
            set
            {
                m_childItems = value;
            }
        }
        /// <summary>
        /// 1为使用优惠券
        /// </summary>
        public int IsUseCoupon { get; set; }
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal DiscountRate { get; set; }
        /// <summary>
        /// 折扣类别
        /// </summary>
        public DiscountType DiscountType { get; set; }
        /// <summary>
        /// 折扣原因
        /// </summary>
        public DiscountReason DiscountReason { get; set; }
        /// <summary>
        /// 附属属性
        /// </summary>
        public List<AttachPropertyItemData> AttachPropertyItemList { get; set; }
        /// <summary>
        /// 附属属性
        /// </summary>
        public List<AttachPositionItemData> AttachPositionItemList { get; set; }
        /// <summary>
        /// 订单备注
        /// </summary>
        public string Memo { get; set; }
    }
}
