using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.MemberMarketing
{
    /// <summary>
    /// One top-up tier: storing RechargeAmount earns GivingAmount, for example 500 stored earns 50;
    /// both are nullable, so an unset tier stays distinct from zero.
    /// </summary>
    public class ListRechargeModel : BaseViewModel
    {
        /// <summary>
        /// 储值金额
        /// </summary>
        public virtual Nullable<decimal> RechargeAmount { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public virtual Nullable<decimal> GivingAmount { get; set; }
    }
    /// <summary>
    /// Parameter pair read from member settings, kept as raw strings.
    /// </summary>
    public class MParameterModel
    {
        /// <summary>
        /// Ticket-send parameter as a raw string.
        /// </summary>
        public string member_ticket_send { get; set; }
        /// <summary>
        /// Second ticket-send parameter as a raw string.
        /// </summary>
        public string member_ticket_send_a { get; set; }
    }
    /// <summary>
    /// One line of a member plan; it carries both DishNO and DishNo, and they are separate
    /// properties, so setting one does not fill the other.
    /// </summary>
    public class PlusMemberDetailModel
    {
        /// <summary>
        /// 菜系
        /// </summary>
        public string DishTypeNO { get; set; }
        /// <summary>
        /// Discount kept as a whole number.
        /// </summary>
        public int Discount { get; set; }
        /// <summary>
        /// 栏目
        /// </summary>
        public string TypeNo { get; set; }

        /// <summary>
        /// 栏目
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// 作用系列
        /// </summary>
        public string SeriesName { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string DishNO { get; set; }

        /// <summary>
        /// Separate from DishNO above; it differs only in letter case.
        /// </summary>
        public string DishNo { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 会员价
        /// </summary>
        public decimal MemberPrice { get; set; }

        /// <summary>
        /// 人工价
        /// </summary>
        public decimal SpecialPrice { get; set; }
        /// <summary>
        /// Mprice1
        /// </summary>
        public decimal Mprice1 { get; set; }

        /// <summary>
        /// 会员专享价
        /// </summary>
        public decimal MP { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 打印标签
        /// </summary>
        public string isShowFlag { get; set; }
        /// <summary>
        /// 小票打印标签
        /// </summary>
        public string isPrintFlag { get; set; }
        /// <summary>
        /// 自定义文本
        /// </summary>
        public string customTextValue { get; set; }
        /// <summary>
        /// 默认文本
        /// </summary>
        public string defaultText { get; set; }
        /// <summary>
        /// 自定义文本
        /// </summary>
        public string fieldText { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        public int SeqID { get; set; }
        /// <summary>
        /// 优惠券类型
        /// 1:普通型
        /// 2:时点优惠卷
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Separate from Type above; the two are not kept in step.
        /// </summary>
        public string ticketType { get; set; }

        //vch_ticketno
        public string ch_ticketNO { get; set; }
        //vch_ticketname
        public string vch_ticketName { get; set; }
        //num_ticket
        public int num_ticket { get; set; }
        /// <summary>
        /// Operator of this line.
        /// </summary>
        public string vch_operID { get; set; }
        //num_amt
        public decimal? num_amt { get; set; }
        //num_ticket_amt
        public decimal? num_ticket_amt { get; set; }
        //vch_message
        public string vch_message { get; set; }
        /// <summary>
        /// ch_datetype
        /// </summary>
        public string date_begin { get; set; }
        /// <summary>
        ///  date_end
        /// </summary>
        public string date_end { get; set; }
        /// <summary>
        ///  time_begin
        /// </summary>
        public string time_begin { get; set; }
        /// <summary>
        ///  time_end
        /// </summary>
        public string time_end { get; set; }
        /// <summary>
        /// Format code as an integer; zero is the default.
        /// </summary>
        public int format { get; set; }
        /// <summary>
        /// Nullable day offset, so a missing value stays distinct from zero.
        /// </summary>
        public int? behindDay { get; set; }
        /// <summary>
        /// Nullable day offset, so a missing value stays distinct from zero.
        /// </summary>
        public int? beforeDay { get; set; }
        /// <summary>
        /// 使用门店
        /// </summary>
        public string UseBranchNo { get; set; }
        /// <summary>
        /// 使用门店名称
        /// </summary>
        public string UseBranchName { get; set; }
        /// <summary>
        /// 比价金额
        /// </summary>
        public decimal SalePrice { get; set; }
        /// <summary>
        /// 使用时间
        /// </summary>
        public string use_env { get; set; }
        /// <summary>
        /// 每单使用数量
        /// 日期也只人工输入，不作限制了。名称从“作用菜品数量”改为：作用时段内可用次数，值从原先的使用菜品数量保存到【作用时段内可用次数】去。
        /// </summary>
        public int? useProNum { get; set; }
        /// <summary>
        /// 提前预订天数
        /// </summary>
        public int num_preday_cnt { get; set; }
        /// <summary>
        /// Date type code stored as a string.
        /// </summary>
        public string ch_datetype { get; set; }
        /// <summary>
        /// 适用范围
        /// </summary>
        public string use_fw { get; set; }
        /// <summary>
        /// Week selection, kept apart from vch_week.
        /// </summary>
        public string week { get; set; }
        /// <summary>
        /// Week selection, kept apart from week.
        /// </summary>
        public string vch_week { get; set; }
        /// <summary>
        /// Usable days as a string.
        /// </summary>
        public string vch_use_day { get; set; }
        /// <summary>
        /// 提前预订份数
        /// </summary>
        public int num_prebill_cnt { get; set; }
    }
    /// <summary>
    /// Member marketing plan header with its detail lines; Details has no default, so it is null
    /// until assigned.
    /// </summary>
    public class PlusMemberModel
    {
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string ProjectNO { get; set; }
        /// <summary>
        /// 项目名称
        /// </summary>
        public virtual string ProjectName { get; set; }
        /// <summary>
        /// Action to perform, passed as a string.
        /// </summary>
        public string actionType { get; set; }
        /// <summary>
        /// 明细
        /// </summary>
        public IList<PlusMemberDetailModel> Details { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public string uop { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public string udt { get; set; }

        /// <summary>
        /// 方案Id
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 营销方案Id
        /// </summary>
        public string PMID { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string PlanType { get; set; }
        /// <summary>
        /// 周选择
        /// </summary>
        public string WeekP { get; set; }
        /// <summary>
        /// 月选择
        /// </summary>
        public string MonthP { get; set; }
        /// <summary>
        /// 关联营销方案
        /// </summary>
        public string STMarketingNO { get; set; }
        /// <summary>
        /// 触发时间
        /// </summary>
        public string TriggerTime { get; set; }
        /// <summary>
        /// 周
        /// </summary>
        public string week { get; set; }
        /// <summary>
        /// 使用菜品数量
        /// </summary>
        public int? useProNum { get; set; }
        /// <summary>
        /// 晋级会员起始等级
        /// </summary>
        public string PlanMemberLevel { get; set; }
    }

    /// <summary>
    /// Member sign-up or top-up record shown in plan reports.
    /// </summary>
    public class PlusMemberPLModel
    {
        /// <summary>
        /// 会员门店编号
        /// </summary>
        public string memberNO { get; set; }
        
        /// <summary>
        /// 营销方案编号
        /// </summary>
        public string PMTypeNO { get; set; }

        /// <summary>
        /// 售卡时间
        /// </summary>
        public DateTime? PurchaseTime { get; set; }

        /// <summary>
        /// 充值方式 = P,C,T,Q
        /// </summary>
        public string PurchaseType { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal PurchaseAmount { get; set; }
        /// <summary>
        /// 操作员编号
        /// </summary>
        public string OperID { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vch_member { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vch_cardno { get; set; }

        /// <summary>
        /// 会员手机
        /// </summary>
        public string vch_handtel { get; set; }

        /// <summary>
        /// 活动名称
        /// </summary>
        public string PMTypeName { get; set; }

        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime? InvalidTime { get; set; }

        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string OperName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
        
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branchNO { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string branchName { get; set; }

        /// <summary>
        /// 发展人员
        /// </summary>
        public decimal amount { get; set; }

        /// <summary>
        /// 发展时间
        /// </summary>
        public DateTime createDate { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string state { get; set; }

        /// <summary>
        /// 集团操作员
        /// </summary>
        public string GroupOper { get; set; }
        /// <summary>
        /// 门店操作员
        /// </summary>
        public string MPOperId { get; set; }
        /// <summary>
        /// 门店操作员姓名
        /// </summary>
        public string MPOperName { get; set; }
        
    }

    /// <summary>
    /// Points rule per series or type: spending Amount earns Point, for example Amount 100 with
    /// Point 10.
    /// </summary>
    [Serializable]
    public class PlusMemberPointSeriesModel
    {
        /// <summary>
        /// 项目编号
        /// </summary>
        public string ProjectNO { get; set; }
        /// <summary>
        /// 菜品系列编号
        /// </summary>
        public string SeriesNo { get; set; }
        /// <summary>
        /// 菜品类别编号
        /// </summary>
        public string TypeNo { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 赠送积分
        /// </summary>
        public int Point { get; set; }

        /// <summary>
        /// 菜品系列名称
        /// </summary>
        public string SeriesName { get; set; }
        /// <summary>
        /// 菜品类别名称
        /// </summary>
        public string TypeName { get; set; }
    }

    /// <summary>
    /// Points rule settings whose multipliers and ranges are nullable, so that an unset value stays
    /// distinct from zero.
    /// </summary>
    [Serializable]
    public class PlusMemberPointModel : BaseViewModel
    {
        /// <summary>
        /// Starts the series list empty so that rules can be added without a null check.
        /// </summary>
        public PlusMemberPointModel()
        {
            // Per-series rules, each a PlusMemberPointSeriesModel.
            this.ListDishSeriesCalc = new List<PlusMemberPointSeriesModel>();
        }
        /// <summary>
        /// Action to perform, passed as a string.
        /// </summary>
        public virtual string actionType { get; set; }
        /// <summary>
        /// Project name.
        /// </summary>
        public virtual string ProjectName { get; set; }
        /// <summary>
        /// Project number.
        /// </summary>
        public virtual string ProjectNO { get; set; }
        /// <summary>
        /// Area flag as a string.
        /// </summary>
        public virtual string Areaflag { get; set; }
        /// <summary>
        /// Birthday flag as a string.
        /// </summary>
        public virtual string Calcbth { get; set; }
        /// <summary>
        /// Multiplier, nullable when unset.
        /// </summary>
        public virtual Nullable<int> Calcbthdaymul { get; set; }
        /// <summary>
        /// Month flag as a string.
        /// </summary>
        public virtual string Calcbthmoth { get; set; }
        /// <summary>
        /// Multiplier, nullable when unset.
        /// </summary>
        public virtual Nullable<int> Calcbthmonmul { get; set; }
        /// <summary>
        /// Day flag paired with Calcday and Calcdaymul.
        /// </summary>
        public virtual string Calcdayflag { get; set; }
        /// <summary>
        /// Nullable day value.
        /// </summary>
        public virtual Nullable<int> Calcday { get; set; }
        /// <summary>
        /// Multiplier, nullable when unset.
        /// </summary>
        public virtual Nullable<int> Calcdaymul { get; set; }
        /// <summary>
        /// Week flag paired with Calcweek and Calcweekmul.
        /// </summary>
        public virtual string Calcweekflag { get; set; }
        /// <summary>
        /// Nullable week value.
        /// </summary>
        public virtual Nullable<int> Calcweek { get; set; }
        /// <summary>
        /// Multiplier, nullable when unset.
        /// </summary>
        public virtual Nullable<int> Calcweekmul { get; set; }
        /// <summary>
        /// Nullable amount.
        /// </summary>
        public virtual Nullable<decimal> Amount { get; set; }
        /// <summary>
        /// Nullable calc value.
        /// </summary>
        public virtual Nullable<int> Calc { get; set; }
        /// <summary>
        /// Nullable calc time.
        /// </summary>
        public virtual Nullable<int> Calctime { get; set; }
        /// <summary>
        /// Special calculation flag as a string.
        /// </summary>
        public virtual string Speccalc { get; set; }
        /// <summary>
        /// Time of the last update.
        /// </summary>
        public virtual Nullable<DateTime> Lastupdatetime { get; set; }
        /// <summary>
        /// Time-range flag paired with Timebegin, Timeend and Calctimemul.
        /// </summary>
        public virtual string Timeflag { get; set; }
        /// <summary>
        /// Range start, nullable.
        /// </summary>
        public virtual Nullable<DateTime> Timebegin { get; set; }
        /// <summary>
        /// Range end, nullable.
        /// </summary>
        public virtual Nullable<DateTime> Timeend { get; set; }
        /// <summary>
        /// Multiplier, nullable when unset.
        /// </summary>
        public virtual Nullable<int> Calctimemul { get; set; }
        /// <summary>
        /// Date-range flag paired with Daybegin, Dayend and DateSectionMul.
        /// </summary>
        public virtual string Dayflag { get; set; }
        /// <summary>
        /// Range start, nullable.
        /// </summary>
        public virtual Nullable<DateTime> Daybegin { get; set; }
        /// <summary>
        /// Range end, nullable.
        /// </summary>
        public virtual Nullable<DateTime> Dayend { get; set; }
        /// <summary>
        /// Multiplier, nullable when unset.
        /// </summary>
        public virtual Nullable<int> DateSectionMul { get; set; }

        /// <summary>
        /// Points per series or type; the constructor fills it with an empty list.
        /// </summary>
        public IList<PlusMemberPointSeriesModel> ListDishSeriesCalc { get; set; }
    }

    /// <summary>
    /// Red-packet promotion with weekday switches and top-up tiers; ListRecharge has no default, so
    /// it is null until assigned.
    /// </summary>
    [Serializable]
    public class RedModel : BaseViewModel
    {
        /// <summary>
        /// 优惠方案编号
        /// </summary>
        public virtual string Promotionno { get; set; }
        /// <summary>
        /// 优惠方款名称 二维码名称
        /// </summary>
        public virtual string Salename { get; set; }
        /// <summary>
        /// 备注 二维码备注
        /// </summary>
        public virtual string Remark { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual string StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual string EndTime { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public virtual Nullable<DateTime> BeginDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public virtual Nullable<DateTime> EndDate { get; set; }
        /// <summary>
        /// 开始日期显示
        /// </summary>
        public virtual Nullable<DateTime> BeginDateE { get; set; }
        /// <summary>
        /// 结束日期显示
        /// </summary>
        public virtual Nullable<DateTime> EndDateE { get; set; }
        /// <summary>
        /// 会员类型编号
        /// </summary>
        public virtual string Membertypeno { get; set; }
        /// <summary>
        /// 类型 J:节日红包
        /// </summary>
        public virtual string Model { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        public virtual string CityNo { get; set; }
        /// <summary>
        /// 星期一
        /// </summary>
        public virtual string Mon { get; set; }
        /// <summary>
        /// 星期二
        /// </summary>
        public virtual string Tues { get; set; }
        /// <summary>
        /// 星期三
        /// </summary>
        public virtual string Wed { get; set; }
        /// <summary>
        /// 星期四
        /// </summary>
        public virtual string Thurs { get; set; }
        /// <summary>
        /// 星期五
        /// </summary>
        public virtual string Friday { get; set; }
        /// <summary>
        /// 星期六
        /// </summary>
        public virtual string Sat { get; set; }
        /// <summary>
        /// 星期日
        /// </summary>
        public virtual string Sun { get; set; }
        /// <summary>
        /// 红包金额
        /// </summary>
        public virtual Nullable<decimal> Rate { get; set; }
        /// <summary>
        /// Top-up tiers for this promotion; not set up by any constructor.
        /// </summary>
        public IList<ListRechargeModel> ListRecharge { get; set; }
    }
}
