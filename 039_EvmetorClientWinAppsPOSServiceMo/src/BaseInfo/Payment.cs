using System;
using Evmetor.Client.WinApps.POS.ServiceMode.BizCom;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// Payment method. The flag fields are strings, not bools, so they are compared by their text
    /// value.
    /// </summary>
    public class Payment
    {
        /// <summary>
        /// 标识ID
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// 代码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 币种ID
        /// </summary>
        public Int64 CurrencyId { get; set; }
        /// <summary>
        /// 币种代码
        /// </summary>
        public string CurrencyCode { get; set; }
        /// <summary>
        /// 币种名称
        /// </summary>
        public string CurrencyName { get; set; }
        /// <summary>
        /// 折率
        /// </summary>
        public decimal CurrencyRate { get; set; }
        /// <summary>
        /// 类别
        /// </summary>
        public byte PaymentType { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        public int? SortNo { get; set; }

        /// <summary>
        /// 是否储值使用
        /// </summary>
        public string IsRechargeUsed { get; set; }


        /// <summary>
        /// 是否用于充值
        /// </summary>
        public string IsDepositUsed { get; set; }

        /// <summary>
        /// 加入核销金额
        /// </summary>
        public string IsJoinInvoiceValue { get; set; }

        /// <summary>
        /// 是否计入统计
        /// </summary>
        public string IsCalculateIncome { get; set; }

        /// <summary>
        /// 损溢面值
        /// </summary>
        public decimal CouponDenomination { get; set; }

        /// <summary>
        /// 损溢金额
        /// </summary>
        public decimal CouponIncome { get; set; }

        /// <summary>
        /// 启用(0:不启用 1.启用)
        /// 目前启用停用主要控制外卖在线支付平台的支付方式
        /// 不能停用付款方式，会导致自助点餐无数据
        /// </summary>
        public bool IsEnable { get; set; }
    }
}
