/*
 * Describes a special price for one dish and spec. Most fields come in pairs, the second copy
 * carrying an E suffix: flow id, dish, spec, prices, date and time windows, weekday flags and
 * member-day settings. This lets two sets of values travel in one object. EditInitModel fills a
 * new entry with defaults, FlowIdKey turns the flow id into a string key, and the remaining
 * members hold display names, branch lists and member-type text.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class DishSpecialModel : BaseViewModel
    {
        public virtual int FlowId { get; set; }

        public virtual int FlowIdE { get; set; }

        public virtual string DishNo { set; get; }

        public virtual string DishNoE { set; get; }

        public virtual string Spec { get; set; }

        public virtual string SpecE { get; set; }

        /// <summary>
        /// Prices and dates are nullable here, unlike in DishFavourableModel. A price or window can
        /// therefore stay unset, rather than defaulting to zero or DateTime.MinValue.
        /// </summary>
        public virtual decimal? Price1 { get; set; }

        public virtual decimal? Price2 { get; set; }

        public virtual decimal? Price1E { get; set; }

        public virtual decimal? Price2E { get; set; }

        public virtual decimal? Mprice1 { get; set; }

        public virtual decimal? MP { get; set; }

        public virtual decimal? TP { get; set; }

        public virtual DateTime? DateBegin { set; get; }

        public virtual DateTime? DateBeginE { set; get; }

        public virtual DateTime? DateEnd { set; get; }

        public virtual DateTime? DateEndE { set; get; }

        public virtual DateTime? StartTime { get; set; }

        public virtual DateTime? StartTimeE { get; set; }

        public virtual DateTime? EndTime { get; set; }

        public virtual DateTime? EndTimeE { get; set; }

        public virtual string Sun { get; set; }

        public virtual string SunE { get; set; }

        public virtual string Mon { get; set; }

        public virtual string MonE { get; set; }

        public virtual string Tues { get; set; }

        public virtual string TuesE { get; set; }

        public virtual string Wed { get; set; }

        public virtual string WedE { get; set; }

        public virtual string Thurs { get; set; }

        public virtual string ThursE { get; set; }

        public virtual string Friday { get; set; }

        public virtual string FridayE { get; set; }

        public virtual string Sat { get; set; }

        public virtual string SatE { get; set; }

        public virtual string No { get; set; }

        public virtual string MtypeNo { get; set; }

        public virtual string State { get; set; }

        public virtual DateTime? OperDate { get; set; }

        public virtual string OperId { get; set; }

        public virtual string IsMemberDay { get; set; }

        public virtual string IsMemberDayE { get; set; }

        public virtual string MemberDay { get; set; }

        public virtual string MemberDayE { get; set; }

        public virtual string MemberBirthday { get; set; }

        public virtual string MemberBirthdayE { get; set; }

        /// <summary>
        /// Resets in place and returns this. It sets FlowId to 0, a range from now to one month
        /// later, every weekday flag and MtypeNo to Y, and a time window from midnight to 23:59,
        /// each time plus 499 milliseconds. Only the unsuffixed fields are set, so every E field
        /// keeps its prior value. The times are parsed by Convert.ToDateTime using the current
        /// culture.
        /// </summary>
        public DishSpecialModel EditInitModel()
        {
            this.FlowId = 0;
            this.DateBegin = DateTime.Now;
            this.DateEnd = DateTime.Now.AddMonths(1);
            this.StartTime = Convert.ToDateTime("2016-01-01 00:00:00.499");
            this.EndTime = Convert.ToDateTime("2000-01-01 23:59:00.499");
            this.Mon = "Y";
            this.Tues = "Y";
            this.Wed = "Y";
            this.Thurs = "Y";
            this.Friday = "Y";
            this.Sat = "Y";
            this.Sun = "Y";
            this.MtypeNo = "Y";
            this.OperDate = DateTime.Now;
            return this;
        }

        public virtual string DishName { get; set; }

        public virtual string UnitName { get; set; }
        /// <summary>
        /// 操作人员名称
        /// </summary>
        public virtual string OperatorName { set; get; }

        public IList<BranchInfoModel> Branches { get; set; } //门店列表
        public virtual decimal? DishPrice { get; set; }

        public virtual decimal? DishMPrice { get; set; }

        public virtual decimal? OutPrice { get; set; }

        /// <summary>
        /// Branches travel as strings in BranchNos and BranchNos_value, next to BranchNosE, while
        /// Branches holds the structured list; nothing here keeps the string and list forms in
        /// step.
        /// </summary>
        public string BranchNos { get; set; }

        public string BranchNos_value { get; set; }

        /// <summary>
        /// 排除门店
        /// </summary>
        public string BranchNosE { get; set; }

        //会员类型
        public string MTSpecial { get; set; }

        public string MTSpecialE { get; set; }

        public virtual string MTypeName { get; set; }
        //加盟商编号
        public string FranchiseesNo { get; set; }

        /// <summary>
        /// Prefixes FlowId with DishSpecial-, so these keys can never equal the DishTicket- keys of
        /// DishFavourableModel. FlowId 7 gives DishSpecial-7, and after EditInitModel the key is
        /// DishSpecial-0.
        /// </summary>
        public string FlowIdKey
        {
            get
            {
                return "DishSpecial-" + FlowId.ToString();
            }
        }
    }
}
