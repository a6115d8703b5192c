/*
 * Serializable record of cards collected at a branch, keyed by a flow id and a branch-local id,
 * with card type, count, operator and handover state. Three read-only properties turn raw fields
 * into display text. The two dates become strings, with the 1900-01-01 placeholder shown as blank,
 * and the Y/N flag becomes a handover label.
 */
using System;
using System.Globalization;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 收卡档
    /// </summary>
    [Serializable]
    public class PickupVIPCardModel
    {
        public PickupVIPCardModel()
        {
            // Type starts as "1" on every new instance, and callers must overwrite it for any
            // other kind of record.
            this.Type = "1";
        }

        /// <summary>
        /// 唯一标识
        /// </summary>
        public int IntFlowid { get; set; }
        /// <summary>
        /// 门店流水，与收卡档分店一一对应
        /// </summary>
        public int IntId { get; set; }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 上缴收卡门店，通过参数获取的集团收卡门店
        /// </summary>
        public string PlazaCheckoutCenterBranchNo { get; set; }
        /// <summary>
        /// 收卡日期
        /// </summary>
        public DateTime DtOperDate { get; set; }
        /// <summary>
        /// 用于UI表现层格式化后的日期
        /// </summary>
        public string DtOperDateTxt
        {
            get
            {
                // The date part is compared as text with 1900-01-01, so any time on that day
                // counts as unset and gives an empty string. The default DateTime.MinValue is not
                // caught and prints as a real date.
                if (this.DtOperDate.ToString("yyyy-MM-dd") == "1900-01-01")
                {
                    return "";
                }
                else
                {
                    // The invariant culture keeps the separators and digits the same whatever the
                    // machine's locale is.
                    return this.DtOperDate.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
                }
            }
        }

        /// <summary>
        /// 是否是收卡记录，默认1
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 卡类型编码，会员类型编码
        /// </summary>
        public string CardTypeNo { get; set; }
        /// <summary>
        /// 卡类型名称，会员类型名称
        /// </summary>
        public string CardTypeName { get; set; }
        /// <summary>
        /// 收卡数量
        /// </summary>
        public int PickupCardNum { get; set; }
        /// <summary>
        /// 是否交班N为未交班，Y为已交班
        /// </summary>
        public string Flag { get; set; }
        /// <summary>
        /// 交班状态
        /// </summary>
        public string HandoverStatus
        {
            get
            {
                // Only Y, in either letter case, counts as handed over; null, blank, N or any
                // other value shows 未交班.
                if (!string.IsNullOrWhiteSpace(this.Flag) && this.Flag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                {
                    return "已交班";
                }
                else
                {
                    return "未交班";
                }
            }
        }
        /// <summary>
        /// 交班日期
        /// </summary>
        public DateTime DtHandover { get; set; }

        /// <summary>
        /// 用于UI表现层格式化后的日期
        /// </summary>
        public string DtHandoverTxt
        {
            get
            {
                // Same rule as DtOperDateTxt: any time on 1900-01-01 gives blank, otherwise a full
                // invariant timestamp.
                if (this.DtHandover.ToString("yyyy-MM-dd") == "1900-01-01")
                {
                    return "";
                }
                else
                {
                    return this.DtHandover.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
                }
            }
        }

    }
}
