using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// MemberCategory can be cloned. Every member is a value type or a string, so the shallow copy
    /// does not share any mutable state.
    /// </summary>
    public class MemberCategory : ICloneable
    {
        /// <summary>
        /// 标识ID
        /// </summary>
        public Int64 Id { get; set; }


        /// <summary>
        /// 类别代码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 会员价种类名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 会员折扣
        /// </summary>
        public Int16 DiscountRate { get; set; }
        /// <summary>
        /// 发卡可赠送积分
        /// </summary>
        public string IsCountScore { get; set; }
        /// <summary>
        /// 储值赠送
        /// </summary>
        public string IsSaving { get; set; }

        public object Clone()
        {
            // MemberwiseClone copies fields one by one. That is enough only while the class holds
            // no reference-type members other than strings.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// DiscountWay is nullable, so null means that no way has been set.
        /// </summary>
        public byte? DiscountWay { get; set; }
        /// <summary>
        /// 是否开启预约
        /// </summary>
        public string IsBookOpen { get; set; }

        /// <summary>
        /// 会员生日当天是否可享受折扣
        /// </summary>
        public int MemberDayDiscount { get; set; }

        /// <summary>
        /// 会员卡押金
        /// </summary>
        public decimal DepositAmt { get; set; }

        /// <summary>
        /// 押金是否允许退货
        /// </summary>
        public bool NonReturn { get; set; }
    }
}
