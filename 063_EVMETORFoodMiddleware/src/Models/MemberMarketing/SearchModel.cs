using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.MemberMarketing
{
    // 会员营销 model
    public class SearchModel
    {

        /// <summary>
        /// 点餐员
        /// </summary>
        public string Salename { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// Kept as a string flag instead of a bool, so callers must agree on its values.
        /// </summary>
        public string hasDeletedMember { get; set; }

        /// <summary>
        /// Default false, so a new instance reports that no query has run.
        /// </summary>
        public bool hasQuery { get; set; }

        public string Flag { get; set; }

        public string action { get; set; }

        public string vch_ticketName { get; set; }

        public string ticketNO { get; set; }

        public string Promotionno { get; set; }

        public string flagCXJR { get; set; }

        /// <summary>
        /// 会员状态  注销 正常 挂失
        /// </summary>
        public string state { get; set; }

        public string includeZB { get; set; }

        /// <summary>
        /// Range start and end. Both are nullable, so either side may be left open.
        /// </summary>
        public Nullable<DateTime> BeginDate { get; set; }

        public Nullable<DateTime> EndDate { get; set; }

        /// <summary>
        /// 入会日期区间
        /// </summary>
        public Nullable<DateTime> BeginDateE { get; set; }

        /// <summary>
        /// 入会日期区间
        /// </summary>
        public Nullable<DateTime> EndDateE { get; set; }

        /// <summary>
        /// 建档日期区间
        /// </summary>
        public Nullable<DateTime> BeginDate01 { get; set; }

        /// <summary>
        /// 建档日期区间
        /// </summary>
        public Nullable<DateTime> EndDate01 { get; set; }

        /// <summary>
        /// 会员类型
        /// </summary>
        public string MemberType1 { get; set; }

        /// <summary>
        /// 会员状态
        /// </summary>
        public string MemberState { get; set; }

        /// <summary>
        /// Tag filter fields, matching the MarketingTagModel properties.
        /// </summary>
        public string markingTagNo { get; set; }

        public string MarkingTagName { get; set; }

        public string MarkingTagType { get; set; }

        public string TagRemark { get; set; }

        //扩展查询
        public string queryWhere { get; set; }
        //扩展查询  更改后
        public string queryWhereChange { get; set; }
        /// <summary>
        /// Branch filter value posted from the page as a single string.
        /// </summary>
        public string branchNO_value { get; set; }

        /// <summary>
        /// Defaults to false. Both flags are off unless the caller sets them.
        /// </summary>
        public bool isSpecialDate { get; set; }
        public bool showStop { get; set; }

        /// <summary>
        /// The single ticket being edited, null unless the caller assigns one.
        /// </summary>
        public TicketModel ListTicket { get; set; }

        /// <summary>
        /// Ticket rows read from an Excel upload, and Type tells what the upload is for.
        /// </summary>
        public IList<TicketModel> ListTicketTL { get; set; }  //excel 记录

        public string Type { get; set; } //excel 用途

        public string KeyCode { get; set; }

        public string sendBranchNO { get; set; }

        /// <summary>
        /// Paired nullable date ranges, and each bound may be left open.
        /// </summary>
        public Nullable<DateTime> BD { get; set; }


        public Nullable<DateTime> ED { get; set; }

        public Nullable<DateTime> BD_B { get; set; }


        public Nullable<DateTime> ED_B { get; set; }


        /// <summary>
        /// Nullable decimal bounds, where null means that side is not used in the filter.
        /// </summary>
        public Nullable<decimal> A { get; set; }

        public Nullable<decimal> B { get; set; }


        public Nullable<decimal> C { get; set; }

        /// <summary>
        /// A plain int, so it defaults to 0 when not posted.
        /// </summary>
        public int T { get; set; }

        public string PG { get; set; }

        public string Type02 { get; set; }

        public string dateType { get; set; }

        /// <summary>
        /// Each numbered pair is a lower and upper bound. Null leaves that side open.
        /// </summary>
        public Nullable<decimal> storedMoney1 { get; set; }
        public Nullable<decimal> storedMoney2 { get; set; }
        public Nullable<decimal> CA1 { get; set; }
        public Nullable<decimal> CA2 { get; set; }
        public Nullable<int> CT1 { get; set; }
        public Nullable<int> CT2 { get; set; }
        public Nullable<decimal> cardBalance1 { get; set; }
        public Nullable<decimal> cardBalance2 { get; set; }
        public Nullable<int> integral1 { get; set; }
        public Nullable<int> integral2 { get; set; }
        //分页排序
        public Nullable<int> sortType { get; set; }
        /// <summary>
        /// Null means no row limit was given.
        /// </summary>
        public Nullable<int> topNum { get; set; }
        public Nullable<int> gender { get; set; }
        /// <summary>
        /// Age range bounds, and either may be null.
        /// </summary>
        public Nullable<int> age1 { get; set; }
        public Nullable<int> age2 { get; set; }
        public string OtherPresentID { get; set; }
        /// <summary>
        /// An int flag that defaults to 0 when not sent.
        /// </summary>
        public int multiSpec { get; set; }

        public string shareRules { get; set; }
        public string shareType { get; set; }
        public string Description { get; set; }
        public string isOpen { get; set; }

        public string onlyNew { get; set; }
        /// <summary>
        /// Defaults to 0 when not posted.
        /// </summary>
        public int limitMinNew { get; set; }

        public string ProjectNo { get; set; }
        public string ProjectName { get; set; }
    }

    /// <summary>
    /// Fields for searching and editing purchase promotions. actionType chooses between search, add
    /// and edit.
    /// </summary>
    public class SearchModelPM
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string sheetNO { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string branchNO { get; set; }

        /// <summary>
        /// Posted as is. Its meaning is set by the page that sends it.
        /// </summary>
        public string p { get; set; }

        public string ID { get; set; }

        /// <summary>
        /// 优买活动名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 购买金额
        /// </summary>
        public string PurchaseMoney { get; set; }

        /// <summary>
        /// 续费金额
        /// </summary>
        public string RenewMoney { get; set; }

        /// <summary>
        /// 优惠类型 1.优惠金额 2.优惠折扣
        /// </summary>
        public string PreferentialType { get; set; }

        /// <summary>
        /// 优惠金额/折扣
        /// </summary>
        public string FixedDiscount { get; set; }

        /// <summary>
        /// 餐桌折扣
        /// </summary>
        public string MarketingNO { get; set; }

        /// <summary>
        /// 点菜赠送
        /// </summary>
        public string PGMarketingNO { get; set; }

        /// <summary>
        /// 反充积分
        /// </summary>
        public string PointMarketingNO { get; set; }

        /// <summary>
        /// 赠送周期
        /// </summary>
        public string CycleMarketingNO { get; set; }

        /// <summary>
        /// 生效周期
        /// </summary>
        public string Cycle { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string CycleStartDate { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string CycleStartTime { get; set; }

        /// <summary>
        /// 有效时间
        /// </summary>
        public int EffectiveTime { get; set; }

        /// <summary>
        /// 间隔时间
        /// </summary>
        public int RememberTime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// Action操作类型  s:搜索 a:新增 e:编辑
        /// </summary>
        public string actionType { get; set; }

        /// <summary>
        /// 启用标志 Y/N
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 指定会员
        /// </summary>
        public string memberNO { get; set; }
        /// <summary>
        /// 续费赠送积分
        /// </summary>
        public int OPMPointAward { get; set; }
        /// <summary>
        /// Pairs with OPMPointAward, and like it defaults to 0 when not posted.
        /// </summary>
        public int NPMPointAward { get; set; }
        /// <summary>
        /// 延长有效期
        /// </summary>
        public int OPMEffectiveTimeExtend { get; set; }
        /// <summary>
        /// 赠送百亿券流水号(充值缴费)
        /// </summary>
        public string OPMTicketFlowNumber { get; set; }
        /// <summary>
        /// 赠送百亿券流水号(反充积分)
        /// </summary>
        public string NPMTicketFlowNumber { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? DateBegin { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? DateEnd { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 筛选开关   F:开启 N:关闭
        /// </summary>
        public string filterON { get; set; }
        /// <summary>
        /// 筛选字符串
        /// </summary>
        public string filterString { get; set; }

        /// <summary>
        /// 剩余有效期
        /// </summary>
        public string RemainDay { get; set; }

        /// <summary>
        /// 加点会员卡类型
        /// </summary>
        public string PlusMemberType { get; set; }

        /// <summary>
        /// Ticket rows use the Vip pull-new model here, not TicketModel.
        /// </summary>
        public IList<EVMETOR.Food.Middleware.Models.Vip.MemberPullNewDZCPModel> ListTicket { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator { get; set; }

        public string referencePrice { get; set; }


        /// <summary>
        /// Changed rows and deleted rows travel in separate lists, so one save can handle both.
        /// </summary>
        public IList<EVMETOR.Food.Middleware.Models.Pur.MaterialPurchasePriceModel> DetailsM { get; set; } //有修改

        public IList<EVMETOR.Food.Middleware.Models.Pur.MaterialPurchasePriceModel> DetailsDel { get; set; }      //删除的

        /// <summary>
        /// Member day settings come as strings, and OpenMD turns the feature on or off.
        /// </summary>
        public string MemberDayType { get; set; }

        public string WeekMD { get; set; }

        public string MonthMD { get; set; }

        public string FixedDiscountMD { get; set; }

        /// <summary>
        /// 储值日
        /// </summary>
        public string MemberDay { get; set; }
        /// <summary>
        /// 储值日折扣
        /// </summary>
        public string MarketingNOMD { get; set; }

        /// <summary>
        /// 是否启动储值日
        /// </summary>
        public string OpenMD { get; set; }


        /// <summary>
        /// Same name as SearchModel.KeyCode, but the two classes do not share it.
        /// </summary>
        public string KeyCode { get; set; }


        /// <summary>
        /// 会员类型系列
        /// </summary>
        public string SeriesNO { get; set; }  //会员类型系列编号

        public string TypeNO { get; set; }  //普通

        /// <summary>
        /// 计划会员等级
        /// </summary>
        public string PlanMemberLevel { get; set; }  //计划会员等级
    }


    /// <summary>
    /// One ticket definition. The constructor fills defaults, so new tickets are branch limited and
    /// have an empty code.
    /// </summary>
    public class TicketModel
    {
        /// <summary>
        /// ID 没用
        /// </summary>
        public Nullable<int> SeqID { get; set; }

        /// <summary>
        /// 是否是餐厅券1 还是vip券0
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 是否是代金券，折扣券
        /// </summary>
        public string ticketType { get; set; }

        /// <summary>
        /// 代金券编号
        /// </summary>
        public string ch_ticketNO { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string vch_ticketName { get; set; }

        /// <summary>
        /// 家／外带消费
        /// </summary>
        public string use_env { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public Nullable<int> num_ticket { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string vch_operID { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public Nullable<decimal> num_amt { get; set; }

        /// <summary>
        /// 实付
        /// </summary>
        public Nullable<decimal> num_ticket_amt { get; set; }

        /// <summary>
        /// 产品说明
        /// </summary>
        public string vch_message { get; set; }

        /// <summary>
        /// 开始日期 
        /// </summary>
        public string date_begin { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string date_end { get; set; }

        /// <summary>
        /// 时间开始
        /// </summary>
        public string time_begin { get; set; }

        /// <summary>
        /// 时间结束
        /// </summary>
        public string time_end { get; set; }

        /// <summary>
        /// 1:按间距，2：按日期
        /// </summary>
        public Nullable<int> format { get; set; }

        /// <summary>
        /// These only apply when format is 1, the spacing mode; date_begin and date_end apply for
        /// mode 2.
        /// </summary>
        public Nullable<int> behindDay { get; set; }

        public Nullable<int> beforeDay { get; set; }

        public Nullable<int> beginDay { get; set; }

        public Nullable<int> endDay { get; set; }

        /// <summary>
        /// 星期
        /// </summary>
        public string week { get; set; }

        /// <summary>
        /// Nullable, so null means no per-day limit was given.
        /// </summary>
        public Nullable<int> num_preday_cnt { get; set; }

        public string ch_datetype { get; set; }

        public string use_fw { get; set; }

        /// <summary>
        /// vch_use_day
        /// </summary>
        public string vch_use_day { get; set; }

        /// <summary>
        /// 使用次数
        /// </summary>
        public Nullable<int> num_prebill_cnt { get; set; }


        /// <summary>
        /// 是否分店发送
        /// </summary>
        public virtual string IsBranchLimit { get; set; }

        /// <summary>
        /// 券说明
        /// </summary>
        public virtual string TicketDescription { get; set; }

        /// <summary>
        /// 使用餐厅
        /// </summary>
        public string UseBranchNo { get; set; }

        /// <summary>
        /// 使用分店的修改或保存用
        /// </summary>
        public string UseBranchNames { get; set; }

        /// <summary>
        /// Count carried as text, unlike num_ticket.
        /// </summary>
        public string Num { get; set; }

        public string ReturnPoint { get; set; }

        /// <summary>
        /// 此券流水号
        /// </summary>
        public string FlowId { get; set; }

        /// <summary>
        /// 此券是否时新增的
        /// </summary>
        public string isNewTicket { get; set; }

        /// <summary>
        /// IsBranchLimit starts as "Y" and ch_ticketNO as "", so a new ticket is never null on
        /// these two.
        /// </summary>
        public TicketModel()
        {
            this.IsBranchLimit = "Y";
            ch_ticketNO = "";
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string dt_begin { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string dt_end { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string dt_btime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string dt_etime { get; set; }

        /// <summary>
        /// 按间距1 或者按日期2
        /// </summary>
        public Nullable<int> ch_way { get; set; }

        /// <summary>
        /// Day count used with ch_way. Null means it was not given.
        /// </summary>
        public Nullable<int> num_day { get; set; }
    }
}
