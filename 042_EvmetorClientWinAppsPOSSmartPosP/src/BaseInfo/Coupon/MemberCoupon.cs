/*
 * Describes one coupon held by a member. It carries identity and ownership fields (member, coupon,
 * batch plan, who received it and when) alongside a copy of the coupon definition's settings and
 * the same display properties as CouponData. It also carries selection state: CheckNum reports a
 * redemption count only while the base AuxState marks the coupon as checked, and SelectedSaleItem
 * holds a chosen sale line. WeekView builds its text once and caches it in _weekView, while every
 * other display property is recomputed on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon
{
    [Serializable()]
    public class MemberCoupon : Common.ComBase.BaseData
    {
        /// <summary>
        /// Caches WeekView's text. It is filled on the first read and never cleared, so a Week
        /// assigned afterwards leaves the old text in place.
        /// </summary>
        private string _weekView;
        /// <summary>
        /// Backing store for CheckNum. The getter gates it on AuxState, while the setter writes it
        /// directly.
        /// </summary>
        private int checkNum;

        /// <summary>
        /// 批量操作Id
        /// </summary>
        public List<long> Ids { get; set; }
        /// <summary>
        /// 标识
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 会员ID
        /// </summary>
        public long MemberId { get; set; }
        /// <summary>
        /// 卡券ID
        /// </summary>
        public long CouponId { get; set; }
        /// <summary>
        /// 卡券号
        /// </summary>
        public string CouponNo { get; set; }
        /// <summary>
        /// 卡券编号
        /// </summary>
        public List<string> CouponNos { get; set; }
        /// <summary>
        /// 卡券批次ID
        /// </summary>
        public long PlanId { get; set; }
        /// <summary>
        /// 卡券批次名称
        /// </summary>
        public string PlanName { get; set; }
        /// <summary>
        /// 领取时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 领取人
        /// </summary>
        public long OperId { get; set; }
        /// <summary>
        /// 领取人
        /// </summary>
        public string CreateOper { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public CouponUseStatus Status { get; set; }
        /// <summary>
        /// 卡券类型
        /// </summary>
        public ECouponType CouponType { get; set; }
        /// <summary>
        /// 卡券名称
        /// </summary>
        public string CouponName { get; set; }
        /// <summary>
        /// //价值
        /// </summary>
        public decimal? Value { get; set; }
        /// <summary>
        /// //价值收入
        /// </summary>
        public decimal? IncomeValue { get; set; }
        /// <summary>
        /// 有效期时间
        /// </summary>
        public DateTime? ValidTime { get; set; }
        /// <summary>
        /// 有效期类型
        /// </summary>
        public ECouponValidType ValidityType { get; set; }
        /// <summary>
        /// 有效日期
        /// </summary>
        public int? ValidDay { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? ValidBeginDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? ValidEndDate { get; set; }

        /// <summary>
        /// 有效期（显示）
        /// </summary>
        public string ValidDaysStr
        {
            get
            {
                // Follows the same rule as CouponData.ValidDaysStr. FixedDate needs ValidEndDate
                // set, or reading its Value throws InvalidOperationException. Other types give
                // 发放N天内有效, so ValidDay 7 gives 发放7天内有效, and a null ValidDay leaves N empty.
                if (this.ValidityType == ECouponValidType.FixedDate)
                {
                    return this.ValidEndDate.Value.ToString("yyyy-MM-dd");
                }
                else
                {
                    return "发放" + this.ValidDay.ToString() + "天内有效";
                }
            }
        }
        /// <summary>
        /// 库存数量
        /// </summary>
        public int StockNum { get; set; }
        /// <summary>
        /// 发出数量
        /// </summary>
        public int DispensedNum { get; set; }
        /// <summary>
        /// 核销数量
        /// </summary>
        public int VerificateNum { get; set; }
        /// <summary>
        /// 卡券状态
        /// </summary>
        public ECouponStatus CouponStatus { get; set; }
        /// <summary>
        /// 使用类型
        /// </summary>
        public ECouponUsableType UsableType { get; set; }
        /// <summary>
        /// 启用星期
        /// </summary>
        public WeekEnum? Week { get; set; }

        /// <summary>
        /// 启用星期（显示）
        /// </summary>
        public string WeekView
        {
            get
            {
                if (this._weekView == null)
                {
                    if (this.Week.HasValue)
                    {
                        _weekView = "";
                        // Each weekday flag is tested with a bitwise AND on the byte value of Week
                        // and appended as its numeral, always Sunday first. Sunday plus Saturday
                        // gives 日六, and a Week with no flags set gives an empty string.
                        if (((byte)this.Week.Value & (byte)WeekEnum.Sunday) > 0)
                        {
                            _weekView += "日";
                        }
                        if (((byte)this.Week.Value & (byte)WeekEnum.Monday) > 0)
                        {
                            _weekView += "一";
                        }
                        if (((byte)this.Week.Value & (byte)WeekEnum.Tuesday) > 0)
                        {
                            _weekView += "二";
                        }
                        if (((byte)this.Week.Value & (byte)WeekEnum.Wednesday) > 0)
                        {
                            _weekView += "三";
                        }
                        if (((byte)this.Week.Value & (byte)WeekEnum.Thursday) > 0)
                        {
                            _weekView += "四";
                        }
                        if (((byte)this.Week.Value & (byte)WeekEnum.Friday) > 0)
                        {
                            _weekView += "五";
                        }
                        if (((byte)this.Week.Value & (byte)WeekEnum.Saturday) > 0)
                        {
                            _weekView += "六";
                        }
                    }
                    else
                    {
                        _weekView = "";
                    }
                }
                return _weekView;
            }
        }
        /// <summary>
        /// 开始时间（显示）
        /// </summary>
        public string BeginTimeView
        {
            get
            {
                // UsableBeginDate is formatted with the custom numeric pattern 00:00:00, in which
                // each 0 is a digit slot and the colons are literal. So 93000 gives 09:30:00 and 0
                // gives 00:00:00, and null also shows 00:00:00.
                if (UsableBeginDate.HasValue)
                {
                    return this.UsableBeginDate.Value.ToString("00:00:00");
                }
                else
                {
                    return "00:00:00";
                }
            }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public int? UsableBeginDate { get; set; }
        /// <summary>
        /// 结束时间（显示）
        /// </summary>
        public string EndTimeView
        {
            get
            {
                // Uses the same digit-slot formatting for the end time, so 180000 gives 18:00:00.
                // A null value shows 23:59:59, so a coupon with neither bound set displays as
                // usable for the whole day.
                if (UsableEndDate.HasValue)
                {
                    return this.UsableEndDate.Value.ToString("00:00:00");
                }
                else
                {
                    return "23:59:59";
                }
            }

        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public int? UsableEndDate { get; set; }

        /// <summary>
        /// 单日领取限制数量
        /// </summary>
        public bool IsTotdayUse { get; set; }
        /// <summary>
        /// 同桌使用一张
        /// </summary>
        public bool IsDoubleUse { get; set; }
        /// <summary>
        /// 使用范围
        /// </summary>
        public ECouponApplyType ApplyCommodity { get; set; }
        /// <summary>
        /// 最低消费
        /// </summary>
        public decimal MiniConsume { get; set; }
        /// <summary>
        /// 消费是否限制金额
        /// </summary>
        public string IsCouponMiniConsume { get; set; }
        /// <summary>
        /// 领取上限
        /// </summary>
        public int LimitCollar { get; set; }
        /// <summary>
        /// 使用提示语
        /// </summary>
        public string UseText { get; set; }

        /// <summary>
        /// 菜品列表
        /// </summary>
        public virtual List<CouponItem> ItemList { get; set; }
        /// <summary>
        /// 门店列表
        /// </summary>
        public virtual List<CouponBranch> BranchList { get; set; }
        /// <summary>
        /// 门店ID列表 |分割
        /// </summary>
        public string BranchIds
        {
            get
            {
                // Pipe-joins the BranchId of each BranchList entry in list order, so ids 2, 5 and
                // 9 give 2|5|9. A null list and an empty list both give an empty string.
                if (BranchList != null && BranchList.Count > 0)
                {
                    return string.Join("|", BranchList.Select(f => { return f.BranchId; }).ToArray());
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 门店名称列表 |分割
        /// </summary>
        public string BranchNames
        {
            get
            {
                // Pipe-joins BranchName in the same order as BranchIds. A null name leaves an
                // empty segment, because string.Join writes null as empty.
                if (BranchList != null && BranchList.Count > 0)
                {
                    return string.Join("|", BranchList.Select(f => { return f.BranchName; }).ToArray());
                }
                else
                {
                    return "";
                }
            }
        }
        public bool IsCode { get; set; }
        /// <summary>
        /// 卡券渠道
        /// </summary>
        public ECouponChannel CouponChannel { get; set; }

        /// <summary>
        /// 附加的总价
        /// </summary>
        public decimal AttachPrice { get; set; }

        //卡券的总金额
        public int CouponTotal { get; set; }

        /// <summary>
        /// 核销数量
        /// </summary>
        public int CheckNum
        {
            get
            {
                // Returns 0 unless the base AuxState.Checked is exactly the string "1". Any other
                // value, including null or "0", hides the stored count. AuxState itself must be
                // non-null when this is read.
                if (AuxState.Checked != "1") return 0;
                return checkNum;
            }
            // Stores the value without looking at AuxState. A count set while the coupon is
            // unchecked is kept, and it becomes visible again as soon as Checked turns to "1".
            set { checkNum = value; }
        }

        /// <summary>
        /// 已选菜品
        /// </summary>
        public SaleItemData SelectedSaleItem { get; set; }
    }
}
