using EVMETOR.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// A whole point-of-sale bill, with its header totals, item lines and payment lines.
    /// </summary>
    [Serializable]
    public class BusinessSheetModel
    {
        /// <summary>
        /// 门店支付流水号——交易单号,唯一，主键
        /// </summary>
        public string PayNo { get; set; }

        /// <summary>
        /// 会员编码
        /// </summary>
        public string MemberNo { get; set; }

        /// <summary>
        /// 凭证编码——单号
        /// </summary>
        public string VoucherNo { get; set; }

        /// <summary>
        /// 桌台编码
        /// </summary>
        public string TableNo { get; set; }

        /// <summary>
        /// 桌台名称
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 消费方式
        /// 1:柜台消费:2:餐桌消费;3:配送;4:外卖
        /// </summary>
        public string ConsumeMode { get; set; }

        /// <summary>
        /// 消费方式 - Text
        /// </summary>
        public string ConsumeModeText
        {
            get
            {
                // The match is exact. Null or any code outside "1" to "4" gives an empty string.
                switch (this.ConsumeMode)
                {
                    case "1":
                        {
                            return "柜台";
                        }
                    case "2":
                        {
                            return "餐桌";
                        }
                    case "3":
                        {
                            return "外送";
                        }
                    case "4":
                        {
                            return "自选快餐";
                        }
                    default:
                        {
                            return "";
                        }
                }
            }
            // The setter ignores whatever is assigned. The text is always derived from
            // ConsumeMode.
            set
            {
            }
        }

        /// <summary>
        /// 点菜单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal RealAmount { get; set; }

        /// <summary>
        /// 把账面金额改为虚收
        /// </summary>
        public decimal VirtualAmount { get; set; }

        /// <summary>
        /// 挂账让该笔款项应收
        /// </summary>
        public decimal DueAmount { get; set; }

        /// <summary>
        /// 成本额
        /// </summary>
        public decimal Cost { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal Discount { get; set; }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal PresentAmount { get; set; }

        /// <summary>
        /// 折让金额
        /// </summary>
        public decimal AllowanceAmount { get; set; }

        /// <summary>
        /// 付款冲现
        /// </summary>
        public decimal CashAmount { get; set; }

        /// <summary>
        /// 退单金额
        /// </summary>
        public decimal CancelAmount { get; set; }

        /// <summary>
        /// 溢收金额
        /// </summary>
        public decimal WipeAmount { get; set; }

        /// <summary>
        /// 会员卡消费
        /// </summary>
        public decimal CardAmount { get; set; }

        /// <summary>
        /// 挂账金额
        /// </summary>
        public decimal HangAmount { get; set; }

        /// <summary>
        /// 第三方（外卖流水）
        /// </summary>
        public decimal OtherAmount { get; set; }

        /// <summary>
        /// 账单状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 账单就餐人数
        /// </summary>
        public int PersonCount { get; set; }

        /// <summary>
        /// 账单状态
        /// </summary>
        public string StatusText
        {
            get
            {
                // When Status.IsTrue() holds, the bill shows as settled. An exact "N" shows as
                // reopened. Anything else, including null or empty, falls through to cancelled.
                return this.Status.IsTrue() ? "已埋单" : ((!string.IsNullOrEmpty(this.Status) && this.Status.Equals("N", StringComparison.CurrentCulture)) ? "反结账" : "已退单");
            }
            // The setter ignores whatever is assigned. The text is always derived from Status.
            set
            {
            }
        }

        /// <summary>
        /// 操作人
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 结账时间 - Text
        /// </summary>
        public string CheckoutTimeText { get; set; }

        /// <summary>
        /// 结账时间
        /// </summary>
        public DateTime CheckoutTime
        {
            get
            {
                DateTime d = DateTime.MinValue;
                // When the text is null or cannot be parsed, TryParse leaves d at
                // DateTime.MinValue. Callers should treat MinValue as "no checkout time".
                DateTime.TryParse(this.CheckoutTimeText, out d);
                return d;
            }

            // The setter ignores whatever is assigned. Change CheckoutTimeText to change this
            // value.
            set
            {
            }
        }

        /// <summary>
        /// 营业类别（10:桌台营业,11:快餐营业;12:送货营业;13:外卖营业）
        /// </summary>
        public string BusType { get; set; }

        public string BusTypeText { get; set; }

        /// <summary>
        /// 是否外卖单（1外卖单，0堂食单）
        /// </summary>
        public long IsSellOut { get; set; }



        public IList<BusinessSheetDetailModel> Details { get; set; }
        public IList<BusinessSheetPaymentModel> Payments { get; set; }


        public string GetFoodNo { get; set; }

        public string ChOrigin { get; set; }

        public string Memo { get; set; }

        /// <summary>
        /// Details and Payments start empty so a new bill can be filled without null checks.
        /// </summary>
        public BusinessSheetModel()
        {
            this.Details = new List<BusinessSheetDetailModel>();
            this.Payments = new List<BusinessSheetPaymentModel>();
        }
    }


    /// <summary>
    ///  BusinessSheetDetailModel
    /// </summary>
    [Serializable]
    public class BusinessSheetDetailModel
    {
        /// <summary>
        /// 门店支付流水号——交易单号,默认为当前创店所处的门店编码
        /// </summary>
        public string PayNo { get; set; }


        /// <summary>
        /// 桌台编码
        /// </summary>
        public string TableNo { get; set; }

        /// <summary>
        /// 桌台名称
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 操作方式编码（加菜：00101;退菜：00103 等）
        /// </summary>
        public string WayNo { get; set; }

        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishNo { get; set; }

        /// <summary>
        /// 点菜项次
        /// </summary>
        public int IntId { get; set; }

        /// <summary>
        /// 点菜流水号
        /// </summary>
        public string OrderNo { get; set; }


        /// <summary>
        /// 菜别名称
        /// </summary>
        public string DishName { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Spec { get; set; }

        /// <summary>
        /// 点菜数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 已退数量
        /// </summary>
        public decimal ReturnQty { get; set; }

        /// <summary>
        /// 原价（numPriceOrg1*ReceivableMoney）
        /// </summary>
        public decimal OriginalMoney
        {
            get
            {
                // Set dishes are priced at the current Price. Other dishes use the standard price
                // NumPriceOrg1.
                if (IsSuit)
                {
                    return (this.Qty - this.ReturnQty) * this.Price + this.AddPrice + this.DiscountAmount;
                }
                else
                {
                    return (this.Qty - this.ReturnQty) * this.NumPriceOrg1 + this.AddPrice + this.DiscountAmount;
                }
            }
        }

        /// <summary>
        /// 销售额
        /// </summary>
        public decimal SaleMoney
        {
            // Net quantity times price, plus the markup and the allowance. For example, Qty 3,
            // ReturnQty 1, Price 10, AddPrice 2 and DiscountAmount 0 give 2 × 10 + 2 = 22.
            get { return (this.Qty - this.ReturnQty) * this.Price + this.AddPrice + this.DiscountAmount; }
        }

        /// <summary>
        /// 折扣额
        /// </summary>
        public decimal DiscountMoney
        {
            // Discount is a percentage, where 100 means no discount. With a sale amount of 22 and
            // Discount 90, this gives 22 × 0.1 = 2.2.
            get { return ((this.Qty - this.ReturnQty) * this.Price + this.AddPrice + this.DiscountAmount) * (1 - this.Discount / 100); }
        }

        /// <summary>
        /// 赠送额
        /// </summary>
        public decimal PresentMoney
        {
            get
            {
                // Only gifted lines carry a present amount. It is the part of the sale left after
                // the discount. For example, 22 at Discount 90 gives 19.8.
                if (this.IsPresent)
                {
                    return ((this.Qty - this.ReturnQty) * this.Price + this.AddPrice + this.DiscountAmount) * (this.Discount / 100);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal ReceivableMoney { get { return this.SaleMoney - this.DiscountMoney - this.PresentMoney - this.DiscountAmount; } }


        /// <summary>
        /// 标准单价（套餐菜标准价）
        /// </summary>
        public decimal NumPriceOrg1 { get; set; }

        /// <summary>
        /// 现价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 加价-DM
        /// </summary>
        public decimal AddPrice { get; set; }

        /// <summary>
        /// 折让单号
        /// </summary>
        public string AllowanceNo { get; set; }

        /// <summary>
        /// 折让
        /// </summary>
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 合计消费额 - GZ
        /// </summary>
        public decimal TotalMoney
        {
            get
            {
                // A gifted line contributes nothing to the total consumed.
                if (this.IsPresent)
                {
                    return 0;
                }
                // Unlike SaleMoney, this total leaves out DiscountAmount. For example, (2 × 10 +
                // 2) × 90 / 100 = 19.8.
                return ((this.Qty - this.ReturnQty) * this.Price + this.AddPrice) * this.Discount / 100;
            }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal Discount { get; set; }

        public decimal Discount1 { get; set; }

        /// <summary>
        /// 口味
        /// </summary>
        public string MakePractice { get; set; }

        /// <summary>
        /// 套餐菜标识
        /// </summary>
        public bool IsSuit { get; set; }

        /// <summary>
        /// 是否特价
        /// </summary>
        public bool IsSpecial { get; set; }

        /// <summary>
        /// 是否赠送
        /// </summary>
        public bool IsPresent { get; set; }

        /// <summary>
        /// 厨房打印标志 - 默认N
        /// N：允许厨房打印  Y不允许厨房打印
        /// </summary>
        public string KitchenPrintFlag { get; set; }


        /// <summary>
        /// 点菜人
        /// </summary>
        public string OrderName { get; set; }

        /// <summary>
        /// 点菜时间
        /// </summary>
        public DateTime OrderTime { get; set; }

        public string Consult { get; set; }

        public string chkText { get; set; }
    }

    /// <summary>
    /// One payment line on a bill. A bill holds one of these for each payment method used.
    /// </summary>
    [Serializable]
    public class BusinessSheetPaymentModel
    {
        /// <summary>
        /// 账单付款方式Model
        /// </summary>
        public string PayName { get; set; }

        /// <summary>
        /// 门店支付流水号——交易单号,默认为当前创店所处的门店编码
        /// </summary>
        public string PayNo { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string PaymodeNo { get; set; }

        /// <summary>
        /// 支付汇率
        /// </summary>
        public decimal Rate { get; set; }

        /// <summary>
        /// 支付账面金额
        /// </summary>
        public decimal FaceAmount { get; set; }

        /// <summary>
        /// 人民币现金支付找零，默认为0
        /// PaymentMode为RMB（现金支付）时，找零计算金额，并保存；默认找零金额为0
        /// </summary>
        public decimal ChangeAmount { get; set; }

        /// <summary>
        /// 人民币转外币时的找零
        /// </summary>
        public decimal ChangeRmbAmount { get; set; }

        /// <summary>
        /// 少付金额
        /// </summary>
        public decimal DifferentAmount { get; set; }

        /// <summary>
        /// 账面少付金额
        /// </summary>
        public decimal FaceDifferentAmount { get; set; }

        /// <summary>
        /// 支付实际金额
        /// </summary>
        public decimal RealAmount { get; set; }

        /// <summary>
        /// 凭证号
        /// </summary>
        /// <remarks>
        /// 如为券支付-表示该券的条形码；转单表示被转单的单号
        /// </remarks>
        public string VoucherNo { get; set; }

        /// <summary>
        /// 付款备注/说明
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 入账金额
        /// </summary>
        public decimal Reincome { get; set; }

        /// <summary>
        /// 未入账金额
        /// </summary>
        public decimal UnReincome { get; set; }


        public string HangJTNo { get; set; }
    }
}
