/*
 * Defines a coupon definition and its dish and store child rows as data objects built on the
 * shared BaseData base. CouponData holds plain settings and adds read-only display properties that
 * turn stored values into text: the validity line, the begin and end times of day, the enabled
 * weekdays, and the store ids and names joined with pipes. CouponItem and CouponBranch rows point
 * back to a coupon through CouponId and are held in CouponData.ItemList and BranchList. None of
 * the display properties write back to stored fields, and only WeekView keeps its result after the
 * first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Subd;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon
{
    [Serializable()]
    public class CouponData : Common.ComBase.BaseData
    {
        /// <summary>
        /// Sets the starting values. CreateTime becomes the current local time, formatted by
        /// DateTime.ToString under the current culture. UsableType becomes Unlimited, ValidityType
        /// becomes Custom, and IsDoubleUse and IsTotdayUse are both on. LimitCollar, StockNum and
        /// MiniConsume start at -1 instead of the type default 0, so a new coupon reports -1 for
        /// all three until real values are assigned.
        /// </summary>
        public CouponData()
        {
            this.CreateTime = DateTime.Now.ToString();
            this.UsableType = ECouponUsableType.Unlimited;
            this.ValidityType = ECouponValidType.Custom;
            this.LimitCollar = -1;
            this.StockNum = -1;
            this.MiniConsume = new decimal(-1);
            IsDoubleUse = true;
            IsTotdayUse = true;
        }
        /// <summary>
        /// 标识
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 券类型
        /// </summary>
        public ECouponType Type { get; set; }
        /// <summary>
        /// 券号
        /// </summary>
        public string CouponNo { get; set; }
        /// <summary>
        /// 券名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// //价值
        /// </summary>
        public decimal? Value { get; set; }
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
        /// 有效日期（显示）
        /// </summary>
        public string ValidDaysStr
        {
            get
            {
                // For FixedDate, ValidEndDate must hold a value, because reading Value on an empty
                // nullable throws InvalidOperationException. Every other validity type yields text
                // built from ValidDay, so ValidDay 30 gives 发放30天内有效. A null ValidDay leaves the
                // number out, since ToString on an empty nullable returns an empty string.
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
        public ECouponStatus Status { get; set; }
        /// <summary>
        /// 使用类型
        /// </summary>
        public ECouponUsableType UsableType { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public int? UsableBeginDate { get; set; }
        /// <summary>
        /// 开始时间（显示）
        /// </summary>
        public string BeginTimeView
        {
            get
            {
                // UsableBeginDate is read as an HHmmss integer. In the custom numeric format
                // 00:00:00 each 0 is a digit slot and the colons are literal, so 83000 becomes
                // 08:30:00 and 123456 becomes 12:34:56. A null value shows the start of the day.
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
        /// 结束时间
        /// </summary>
        public int? UsableEndDate { get; set; }
        /// <summary>
        /// 结束时间（显示）
        /// </summary>
        public string EndTimeView
        {
            get
            {
                // Uses the same digit-slot formatting as BeginTimeView, so 220000 gives 22:00:00.
                // Without a value it shows the end of the day, so a coupon with neither bound set
                // displays as spanning the whole day.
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
        /// 启用星期
        /// </summary>
        public WeekEnum? Week { get; set; }

        /// <summary>
        /// 启用星期（显示）
        /// </summary>
        private string _weekView;
        public string WeekView
        {
            get
            {
                // The text is built on the first read and then cached in _weekView. A later change
                // to Week is not reflected, and a null Week caches an empty string as well.
                if (this._weekView == null)
                {
                    if (this.Week.HasValue)
                    {
                        _weekView = "";
                        // Each day is tested by AND-ing the byte value of Week with that day's
                        // flag. A Week holding Monday and Friday gives 一五. The characters always
                        // come in Sunday-to-Saturday order, however the flags were combined, and a
                        // Week with no flags set gives an empty string.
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
                // Joins the BranchId of each BranchList entry with | in list order, so branches 3
                // and 7 give 3|7. A null list and an empty list both yield an empty string.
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
                // Joins names the same way as BranchIds. A null BranchName leaves an empty segment
                // between the pipes, because string.Join writes null as empty.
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
    }

     /// <summary>
    /// 卡券门店
    /// </summary>
    [Serializable]
    public class CouponBranch : Common.ComBase.BaseData
    {
        /// <summary>
        /// 标识
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 卡券ID
        /// </summary>
        public long CouponId { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }
    }

    /// <summary>
    /// 卡券菜品
    /// </summary>
    [Serializable]
    public class CouponItem : Common.ComBase.BaseData
    {    
        /// <summary>
        /// 标识
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 卡券ID
        /// </summary>
        public long CouponId { get; set; }
        /// <summary>
        /// 菜品ID
        /// </summary>
        public long ItemId { get; set; }
        /// <summary>
        /// 菜品编码
        /// </summary>
        public long ItemCode { get; set; }
        /// <summary>
        /// 规格ID
        /// </summary>
        public long SpecId { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        public string SpecName { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal OrignalPrice { get; set; }
    }

    /// <summary>
    /// Holds only an Id beyond the members inherited from BaseData.
    /// </summary>
    public class CouponRelation : Common.ComBase.BaseData
    {
        /// <summary>
        /// 标识
        /// </summary>
        public long Id { get; set; }
    }
}
