using AutoMapper;
using System;
using System.Collections.Generic;
using EVMETOR.Core;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.Vip
{
    #region 门店会员商户退款-MemberStoresRefundMaster
    /// <summary>
    /// 门店会员商户退款-MemberStoresRefundMaster
    /// </summary>
    public class MemberStoresRefundMasterModel
    {
        #region Model
        /// <summary>
        /// 门店
        ///</summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 退款单号
        ///</summary>
        public virtual string Refoundno { get; set; }
        /// <summary>
        /// 操作员
        ///</summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 操作时间
        ///</summary>
        public virtual DateTime OperDate { get; set; }
        /// <summary>
        /// 审核人
        ///</summary>
        public virtual string Auditing { get; set; }
        /// <summary>
        /// 审核时间
        ///</summary>
        public virtual DateTime? Audit { get; set; }
        /// <summary>
        /// 状态
        ///</summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 备注
        ///</summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 月份
        ///</summary>
        public virtual string Month { get; set; }
        /// <summary>
        /// Details
        ///</summary>
        public virtual IList<MemberStoresRefundDetailModel> Details { get; set; }
        /// <summary>
        /// 操作员名称
        ///</summary>
        public virtual string OperName { get; set; }
        /// <summary>
        /// 审核人名称
        ///</summary>
        public virtual string AuditingName { get; set; }
        /// <summary>
        /// 门店代码
        ///</summary>
        public virtual string BranchName { get; set; }

        #endregion Model
    }

    #endregion

    #region 批量积分转入现金账户-BulkPointToCur
    /// <summary>
    /// One row per member in a bulk transfer of points into the cash account; marked serializable
    /// so the list can be stored or passed whole.
    /// </summary>
    [Serializable]
    public class BulkPointToCurModel
    {
        /// <summary>
        /// Member number and name carry no doc comment; they identify the row alongside Cardno.
        /// </summary>
        public string Memberno { get; set; }
        public string Member { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string Cardno { get; set; }
        /// <summary>
        /// 会员等级
        /// </summary>
        public string MemberType { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public decimal? Point { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string StateName { get; set; }
        /// <summary>
        /// 卡类型
        /// </summary>
        public string CardType { get; set; }

        /// <summary>
        /// 使用积分
        /// </summary>
        public decimal? UsePoint { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Amount { get; set; }

        /// <summary>
        /// 剩余积分
        /// </summary>
        public decimal? ResidualPoint { get; set; }

        /// <summary>
        /// 兑换积分
        /// </summary>
        public decimal? PointChange { get; set; }

    }
    #endregion
    #region 会员营销信息-DishSeriesCalc
    /// <summary>
    /// One pricing rule pairing a member grade with a set meal and category, giving the discount
    /// amount and points added per match.
    /// </summary>
    [Serializable]
    public class DishSeriesCalcModel
    {
        #region Model
        /// <summary>
        /// 会员等级
        ///</summary>
        public string MemberTypeNo { get; set; }
        /// <summary>
        /// 会员套餐
        ///</summary>
        public string SeriesNo { get; set; }
        /// <summary>
        /// 会员类别
        ///</summary>
        public string TypeNo { get; set; }
        /// <summary>
        /// 打折金额
        ///</summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 新增积分
        ///</summary>
        public int Point { get; set; }

        /// <summary>
        /// Display names paired with the codes above; they are filled for the grid and are not part
        /// of the rule key.
        /// </summary>
        public string MemberTypeName { get; set; }
        public string SeriesName { get; set; }
        public string TypeName { get; set; }
        public string PayModeNo { get; set; }
        public string PayModeName { get; set; }
        /// <summary>
        /// 积分倍率标志
        ///</summary>
        public string Pointflag { get; set; }

        #endregion Model
    }

    #endregion

    #region 会员门店-ViMemberBranch
    /// <summary>
    /// Per-store spending cap for a member; LimitAmount is a non-nullable decimal, so an unset
    /// limit reads as zero rather than null.
    /// </summary>
    [Serializable]
    public class MemberBranchModel
    {
        #region Model
        /// <summary>
        /// 门店号
        ///</summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 金额限制
        ///</summary>
        public virtual decimal LimitAmount { get; set; }

        #endregion Model
    }

    #endregion

    #region 会员门店使用日志表-ViMemberbranchlog
    /// <summary>
    /// Log entry recording a change to a member's store usage; Operdate is nullable, so rows may
    /// exist without a time.
    /// </summary>
    [Serializable]
    public class MemberBranchLogModel
    {
        #region Model
        /// <summary>
        /// 流水号
        ///</summary>
        public virtual int Flowid { get; set; }
        /// <summary>
        /// 门店号
        ///</summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 备注
        ///</summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 操作员
        ///</summary>
        public virtual string Operid { get; set; }
        /// <summary>
        /// 操作时间
        ///</summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public virtual string BranchName { get; set; }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public virtual string OperName { get; set; }
        #endregion Model
    }

    #endregion

    #region 会员门店挂账-ViMemberBranchHangin
    /// <summary>
    /// Store credit (hang-in) entry for a member; Hang holds the credit mode code and HangName its
    /// display text.
    /// </summary>
    [Serializable]
    public class MemberBranchHanginModel
    {
        #region Model
        /// <summary>
        /// 餐厅编号
        ///</summary>
        public virtual int Flowid { get; set; }
        /// <summary>
        /// 门店号
        ///</summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 挂账金额
        ///</summary>
        public virtual decimal Amount { get; set; }
        /// <summary>
        /// 挂账形式
        ///</summary>
        public virtual string Hang { get; set; }
        /// <summary>
        /// 备注
        ///</summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 操作员
        ///</summary>
        public virtual string Operid { get; set; }
        /// <summary>
        /// 操作时间
        ///</summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public virtual string BranchName { get; set; }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public virtual string OperName { get; set; }
        /// <summary>
        /// 挂账方式名称
        /// </summary>
        public virtual string HangName { get; set; }
        #endregion Model
    }

    #endregion

    #region 销售票券设置-MemberSaleTicketSet
    /// <summary>
    /// Sale setting for a ticket; Begin/End bound the validity period while BeginTime/EndTime are
    /// separate and non-virtual.
    /// </summary>
    [Serializable]
    public class MemberSaleTicketSetModel : BaseViewModel
    {
        #region Model
        /// <summary>
        /// 编号
        ///</summary>
        public virtual int FlowId { get; set; }
        /// <summary>
        /// ID
        ///</summary>
        public virtual int Id { get; set; }
        /// <summary>
        /// 需求方式
        ///</summary>
        public virtual string Way { get; set; }
        /// <summary>
        /// 票券号
        ///</summary>
        public virtual string TicketNo { get; set; }
        /// <summary>
        /// 票券名称
        ///</summary>
        public virtual string TicketName { get; set; }
        /// <summary>
        /// 活动方式
        ///</summary>
        public virtual string FavType { get; set; }
        /// <summary>
        /// 票数
        ///</summary>
        public virtual int? Ticket { get; set; }
        /// <summary>
        /// 天数
        ///</summary>
        public virtual int? Day { get; set; }
        /// <summary>
        /// 操作员
        ///</summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 操作时间
        ///</summary>
        public virtual DateTime OperDate { get; set; }
        /// <summary>
        /// 票价
        ///</summary>
        public virtual decimal Amt { get; set; }
        /// <summary>
        /// 票券价值
        ///</summary>
        public virtual decimal TicketAmt { get; set; }
        /// <summary>
        /// 标注
        ///</summary>
        public virtual string Message { get; set; }
        /// <summary>
        /// 有效期开始时间
        ///</summary>
        public virtual DateTime? Begin { get; set; }
        /// <summary>
        /// 有效期结束时间
        ///</summary>
        public virtual DateTime? End { get; set; }
        /// <summary>
        /// 开始时间
        ///</summary>
        public DateTime? BeginTime { get; set; }
        /// <summary>
        /// 结束时间
        ///</summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// "0" disables the store restriction; the constructor sets "Y", so new settings start
        /// restricted unless changed.
        /// </summary>
        public virtual string IsBranchLimit { get; set; }    //启用门店限制 0表示不启用
        public virtual string TicketDescription { get; set; }    //票券描述
        /// <summary>
        /// 票券可用门店编号，用于创建EL_SHOPS界面用于编辑票券描述用可用门店编号获取门店名称
        /// </summary>
        public string UseBranchNo { get; set; }
        /// <summary>
        /// 票券可用门店名称，为界面显示用
        /// </summary>
        public string UseBranchNames { get; set; }
        #endregion Model
        /// <summary>
        /// Defaults the store restriction on so a new setting never silently applies to every
        /// store.
        /// </summary>
        public MemberSaleTicketSetModel()
        {
            IsBranchLimit = "Y";
        }
    }

    #endregion

    #region 会员中心-MemberStatusChanged
    /// <summary>
    /// Carries one member status change such as a top-up: Amount is the credited value and
    /// Real_Amount the cash actually received, which may differ.
    /// </summary>
    [Serializable]
    public class MemberStatusChangedModel
    {
        #region Model

        /// <summary>
        /// 类型
        ///</summary>
        public virtual string Type { get; set; }
        /// <summary>
        /// 充值金额
        ///</summary>
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// 实收金额
        ///</summary>
        public virtual decimal Real_Amount { get; set; }
        /// <summary>
        /// 备注
        ///</summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 会员基数
        ///</summary>
        public virtual decimal BaseData { get; set; }
        /// <summary>
        /// 支付方式
        ///</summary>
        public virtual string PayModelNo { get; set; }

        /// <summary>
        /// 门店
        ///</summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        /// 操作员
        ///</summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 支付model
        /// </summary>
        public PayModeModel PayModel { get; set; }

        /// <summary>
        /// 积分
        ///</summary>
        public decimal Point { get; set; }

        /// <summary>
        /// 会员model
        ///</summary>
        public virtual VipMemberModel MemberModel { get; set; }

        /// <summary>
        /// 会员号
        ///</summary>
        public virtual string Memberno { get; set; }

        /// <summary>
        /// flowno
        ///</summary>
        public virtual string FlowNo_UUID { get; set; }

        /// <summary>
        /// Payment shop identifier used alongside PayModel; it has no doc comment.
        /// </summary>
        public string PayShopid { get; set; }
        #endregion Model

    }
    #endregion

    #region 门店会员商户退款-MemberStoresRefundMaster
    /// <summary>
    /// 门店会员商户退款-MemberStoresRefundMaster
    /// </summary>
    public class MemberStoresRefundDetailModel
    {
        #region Model
        /// <summary>
        /// 门店
        ///</summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 编号
        ///</summary>
        public virtual int FlowId { get; set; }
        /// <summary>
        /// 退款单号
        ///</summary>
        public virtual string Refoundno { get; set; }
        /// <summary>
        /// 会员类别
        ///</summary>
        public virtual string MemberType { get; set; }
        /// <summary>
        /// 可退款金额
        ///</summary>
        public virtual decimal Amount { get; set; }
        /// <summary>
        /// 是
        ///</summary>
        public virtual bool Selected { get; set; }
        /// <summary>
        /// 类别名称
        ///</summary>
        public virtual string TypeName { get; set; }
        /// <summary>
        /// 扣率
        ///</summary>
        public virtual decimal BuckleRatio { get; set; }
        /// <summary>
        /// 退款金额
        ///</summary>
        public virtual decimal RefundAmount { get; set; }

        #endregion Model
    }

    #endregion

    #region 会员票券管理表-MemberTicketMaster
    /// <summary>
    /// 会员票券管理表-MemberTicketMaster
    /// </summary>
    [Serializable]
    public class MemberTicketMasterModel : BaseViewModel
    {
        #region Model
        /// <summary>
        /// 票券流水号
        ///</summary>
        public int int_flowid { get; set; }
        /// <summary>
        /// 票券编号
        ///</summary>
        public virtual string Ticketno { get; set; }
        /// <summary>
        /// 票券名称
        ///</summary>
        public virtual string Ticketname { get; set; }
        /// <summary>
        /// 操作人
        ///</summary>
        public virtual string Operid { get; set; }
        /// <summary>
        /// 操作时间
        ///</summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 可用环境
        ///</summary>
        public virtual string use_env { get; set; }
        /// <summary>
        /// 启用门店限制
        /// </summary>
        public virtual string IsBranchLimit { get; set; }
        /// <summary>
        /// 门店描述
        ///</summary>
        public virtual string Msg { get; set; }
        /// <summary>
        /// 票券描述
        ///</summary>
        public virtual string TicketDescription { get; set; }
        #endregion Model
        /// <summary>
        /// Store numbers and names where the ticket may be used; names are for display only.
        /// </summary>
        public string UseBranchNo { get; set; }
        public string UseBranchNames { get; set; }
        /// <summary>
        /// Same default as the sale setting: tickets start with the store restriction enabled.
        /// </summary>
        public MemberTicketMasterModel()
        {
            IsBranchLimit = "Y";
        }
        /// <summary>
        /// 有效期开始时间
        ///</summary>
        public virtual DateTime? Begin { get; set; }
        /// <summary>
        /// 有效期结束时间
        ///</summary>
        public virtual DateTime? End { get; set; }
        /// <summary>
        /// 格式（0、兑换数量，1、兑换金额）
        ///</summary>
        public virtual string format { get; set; }
        /// <summary>
        /// Weekday availability for the ticket, kept as free text.
        /// </summary>
        public String week { get; set; }
    }

    /// <summary>
    /// Holds a single tag number used for member marking.
    /// </summary>
    public class MarkTag
    {
        public string TagNo { get; set; }
    }

    #endregion
    #region 短信Log-MemberMsg
    /// <summary>
    /// 短信Log-MemberMsg
    /// </summary>
    [Serializable]
    public class MemberMsgModel : BaseViewModel
    {
        #region Model
        /// <summary>
        /// 流水号
        ///</summary>
        public virtual decimal Flowid { get; set; }
        /// <summary>
        /// 会员ID
        ///</summary>
        public virtual string Custno { get; set; }
        /// <summary>
        /// 分组ID
        ///</summary>
        public virtual string Groupno { get; set; }
        /// <summary>
        /// 电话号码
        ///</summary>
        public virtual string Mobile { get; set; }
        /// <summary>
        /// 操作员
        ///</summary>
        public virtual string Operid { get; set; }
        /// <summary>
        /// 操作时间
        ///</summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 发送时间
        ///</summary>
        public virtual DateTime? Senddate { get; set; }
        /// <summary>
        /// 消息内容
        ///</summary>
        public virtual string Mess { get; set; }
        /// <summary>
        /// Region
        ///</summary>
        public virtual string Region { get; set; }
        /// <summary>
        /// 消息ID
        ///</summary>
        public virtual decimal? Messid { get; set; }
        /// <summary>
        /// 备注
        ///</summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 会员名称
        ///</summary>
        public virtual string Custname { get; set; }
        /// <summary>
        /// 计划Id
        ///</summary>
        public virtual decimal? Planid { get; set; }
        /// <summary>
        /// 通道类型
        ///</summary>
        public virtual string Inouttype { get; set; }

        /// <summary>
        /// 门店
        ///</summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        /// 发送日志
        ///</summary>
        public virtual string Error { get; set; }

        #endregion Model
    }

    #endregion
    #region 会员票券发放-MemberTicket
    /// <summary>
    /// Issue of a ticket to a member; the string day/date/time fields hold form input before it is
    /// parsed into Begin/End.
    /// </summary>
    [Serializable]
    public class MemberTicketModel : BaseViewModel
    {
        #region Model
        /// <summary>
        /// 票券号
        ///</summary>
        public virtual string Ticketno { get; set; }
        /// <summary>
        /// 卡号
        ///</summary>
        public virtual string Memberno { get; set; }
        /// <summary>
        /// 数量
        ///</summary>
        public virtual decimal Ticket { get; set; }
        /// <summary>
        /// 面值
        ///</summary>
        public virtual decimal Amt { get; set; }
        /// <summary>
        /// 有效开始时间
        ///</summary>
        public virtual DateTime? Begin { get; set; }
        /// <summary>
        /// 有效结束时间
        ///</summary>
        public virtual DateTime? End { get; set; }
        /// <summary>
        /// 付款单号
        ///</summary>
        public virtual string Payno { get; set; }
        /// <summary>
        /// 票券成本
        ///</summary>
        public virtual decimal? Cost { get; set; }
        /// <summary>
        /// 门店
        ///</summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 标志
        ///</summary>
        public virtual string Flag { get; set; }
        /// <summary>
        /// 实成本
        ///</summary>
        public virtual decimal? RealCost { get; set; }
        /// <summary>
        /// 备注
        ///</summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 发送短信
        ///</summary>
        public virtual string Msg { get; set; }
        /// <summary>
        /// 发放数量
        /// </summary>
        public virtual string ticketNum { get; set; }
        /// <summary>
        /// 有效开始天
        /// </summary>
        public virtual string BeginDay { get; set; }
        /// <summary>
        /// 有效结束天
        /// </summary>
        public virtual string EndDay { get; set; }
        /// <summary>
        /// 有效开始日期
        /// </summary>
        public virtual string BeginDate { get; set; }
        /// <summary>
        /// 有效结束日期
        /// </summary>
        public virtual string EndDate { get; set; }
        /// <summary>
        /// 有效开始时刻
        /// </summary>
        public string BeginTime { get; set; }
        /// <summary>
        /// 有效结束时刻
        /// </summary>
        public string EndTime { get; set; }
        #endregion Model
    }

    /// <summary>
    /// 会员票券使用门店表-MemberTicketUseBranch
    /// </summary>
    [Serializable]
    public class MemberTicketUseBranchModel
    {
        #region Model
        /// <summary>
        /// 票券编号
        ///</summary>
        public virtual string Ticketno { get; set; }
        /// <summary>
        /// 门店编号
        ///</summary>
        public virtual string UseBranchNo { get; set; }
        #endregion
    }
    #endregion

    #region 会员等级累积积分-MemberTypeIntegral
    /// <summary>
    /// 会员等级累积积分-MemberTypeIntegral
    /// </summary>
    [Serializable]
    public class MemberTypeIntegralModel
    {
        #region Model
        /// <summary>
        /// 流水号
        ///</summary>
        public virtual int? Flowid { get; set; }
        /// <summary>
        /// 会员类型编码
        ///</summary>
        public virtual string TypeNo { get; set; }
        /// <summary>
        /// 积分编号
        ///</summary>
        public virtual int? Id { get; set; }
        /// <summary>
        /// 最小值
        ///</summary>
        public virtual decimal? Begin { get; set; }
        /// <summary>
        /// 最大值
        ///</summary>
        public virtual decimal? End { get; set; }
        /// <summary>
        /// 最大值
        ///</summary>
        public virtual decimal? Deposit { get; set; }
        /// <summary>
        /// 操作员
        ///</summary>
        public virtual string Operid { get; set; }
        /// <summary>
        /// 操作时间
        ///</summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 积分倍数
        ///</summary>
        public virtual decimal? Rate { get; set; }

        #endregion Model
    }

    #endregion
    /// <summary>
    /// Rule for paying with points at stores; DataDetial carries the detail rows as an untyped
    /// DataTable, so its columns are fixed only by whoever fills it.
    /// </summary>
    public class PointPayBranchRuleModel
    {
        /// <summary>
        /// 方案编号
        /// </summary>
        public string Promotionno { get; set; }
        /// <summary>
        /// 停用
        /// </summary>
        public string Stopflag { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string Begin { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string End { get; set; }
        /// <summary>
        /// 方案名称
        /// </summary>
        public string Salename { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string Operatorid { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public string Operatedate { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public string Auditor { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public string Auditdate { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 数据内容
        /// </summary>
        public System.Data.DataTable DataDetial { get; set; }
        /// <summary>
        /// 系列营销时间
        /// </summary>
        public string BeginTime { get; set; }
        /// <summary>
        /// 系列营销时间
        /// </summary>
        public string EndTime { get; set; }

        /// <summary>
        /// Rates applied when points pay part of a bill; both are plain decimals with no range
        /// enforced here.
        /// </summary>
        public decimal PointPayRate { get; set; }
        public decimal PayRate { get; set; }

        /// <summary>
        /// Store display name, filled alongside BranchNo.
        /// </summary>
        public string BranchName { get; set; }

    }

    /// <summary>
    /// Scenario marketing plan; dates are kept as strings, so ordering and validity are not checked
    /// by this type.
    /// </summary>
    public class ScenarioMarketingModel
    {
        /// <summary>
        /// 方案编号
        /// </summary>
        public string Promotionno { get; set; }
        /// <summary>
        /// 停用
        /// </summary>
        public string Stopflag { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string Begin { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string End { get; set; }
        /// <summary>
        /// 方案名称
        /// </summary>
        public string Salename { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 会员类型编号
        /// </summary>
        public string Membertypeno { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string Operatorid { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public string Operatedate { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public string Auditor { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public string Auditdate { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 数据内容
        /// </summary>
        public System.Data.DataTable DataDetial { get; set; }
        /// <summary>
        /// 有效日期
        /// </summary>
        public Int32 Day { get; set; }

        /// <summary>
        /// 系列营销时间
        /// </summary>
        public string Weak { get; set; }
        /// <summary>
        /// 活动模式
        /// </summary>
        public string Model { get; set; }
    }

    #region 会员日志列表-VipMemberLog
    /// <summary>
    /// 会员日志列表-VipMemberLog
    /// </summary>
    [Serializable]
    public class VipMemberLogModel
    {
        #region Model
        /// <summary>
        /// 日志号
        ///</summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// 会员号
        ///</summary>
        public virtual string Memberno { get; set; }
        /// <summary>
        /// 事项
        ///</summary>
        public virtual string Matter { get; set; }
        /// <summary>
        /// 备注
        ///</summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 操作员
        ///</summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 操作时间
        ///</summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 门店
        ///</summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public string OperName { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }
        #endregion Model
    }

    #endregion

    #region 会员等级预存积分设定-MemberTypeDeposit
    /// <summary>
    /// 会员等级预存积分设定-MemberTypeDeposit
    /// </summary>
    [Serializable]
    public class MemberTypeDepositModel
    {
        #region Model
        /// <summary>
        /// 会员积分流水
        ///</summary>
        public virtual int? Flowid { get; set; }
        /// <summary>
        /// 会员类型
        ///</summary>
        public virtual string TypeNo { get; set; }
        /// <summary>
        /// 预存编码
        ///</summary>
        public virtual int? Id { get; set; }
        /// <summary>
        /// 最小值
        ///</summary>
        public virtual decimal? Begin { get; set; }
        /// <summary>
        /// 最大值
        ///</summary>
        public virtual decimal? End { get; set; }
        /// <summary>
        /// 积分
        ///</summary>
        public virtual decimal? Deposit { get; set; }
        /// <summary>
        /// 操作员
        ///</summary>
        public virtual string Operid { get; set; }
        /// <summary>
        /// 操作时间
        ///</summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 积分倍数
        ///</summary>
        public virtual decimal? Rate { get; set; }

        #endregion Model
    }

    #endregion

    #region 礼品列表-Gift
    /// <summary>
    /// 礼品列表-Gift
    /// </summary>
    [Serializable]
    public class GiftModel
    {
        #region Model
        /// <summary>
        /// 礼品流水
        ///</summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// 礼品编码
        ///</summary>
        public virtual string Giftno { get; set; }
        /// <summary>
        /// 礼品名称
        ///</summary>
        public virtual string Giftname { get; set; }
        /// <summary>
        /// 积分
        ///</summary>
        public virtual decimal? Point { get; set; }
        /// <summary>
        /// 补差价
        ///</summary>
        public virtual decimal? AddPrice { get; set; }
        /// <summary>
        /// 是菜品
        ///</summary>
        public virtual string Dishflag { get; set; }

        /// <summary>
        /// Category display name and grid selection flag, not stored with the gift.
        /// </summary>
        public virtual string TypeName { get; set; }
        public bool is_select { get; set; }

        #endregion Model
    }

    #endregion

    #region 优惠价菜品修改列表-MemberTypeCountDish
    /// <summary>
    /// 优惠价菜品修改列表-MemberTypeCountDish
    /// </summary>
    [Serializable]
    public class MemberTypeCountDishModel
    {
        #region Model
        /// <summary>
        /// 会员类别
        ///</summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// 菜品明细
        ///</summary>
        public virtual string Dishno { get; set; }
        /// <summary>
        /// 菜品规格
        ///</summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 数量折扣
        ///</summary>
        public virtual string Countflag { get; set; }
        /// <summary>
        /// 数量
        ///</summary>
        public virtual decimal? Count { get; set; }
        /// <summary>
        /// 变价折扣
        ///</summary>
        public virtual string Changeflag { get; set; }
        /// <summary>
        /// 变价
        ///</summary>
        public virtual decimal? Change { get; set; }

        /// <summary>
        /// Grid selection state for the editor, not part of the stored row.
        /// </summary>
        public bool IsSelected { get; set; }
        /// <summary>
        /// Current dish price used as the base for TotalAmount.
        /// </summary>
        public decimal Amount { get; set; }//菜品现价
        /// <summary>
        /// Null Change counts through TryDec; e.g. Amount 50 and Change 0.8 give 40.
        /// </summary>
        public decimal TotalAmount { get { return Amount.TryDec() * Change.TryDec(); } }//总金额 = 菜品原价 * 优惠率
        public string DishName { get; set; }
        /// <summary>
        /// Dish code converted to numeric text for sorting or matching.
        /// </summary>
        public string IntID { get; set; }//菜品编号转成数字
        /// <summary>
        /// Marks a complimentary dish.
        /// </summary>
        public string ChSpecialflag { get; set; }//赠菜标志
        /// <summary>
        /// Sold amount carried for display with the discount row.
        /// </summary>
        public decimal SoldMoney { get; set; }
        #endregion Model
    }

    #endregion

    #region 会员类型门店设置表-MemberTypeUse
    /// <summary>
    /// 会员类型门店设置表-MemberTypeUse
    /// </summary>
    [Serializable]
    public class MemberTypeUseModel
    {
        /// <summary>
        /// 门店
        ///</summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 会员类型
        ///</summary>
        public virtual string TypeNo { get; set; }
        /// <summary>
        /// 标识
        ///</summary>
        public virtual string Flag { get; set; }

        /// <summary>
        /// Anything other than exactly "0" counts as selected, including null or empty Flag.
        /// </summary>
        public bool Selected
        {
            get
            {
                if (Flag == "0") return false; else return true;
            }
        }

        /// <summary>
        /// Store display name for the selection list.
        /// </summary>
        public string BranchName { get; set; }
    }
    #endregion

    #region 礼品列表-Gift
    /// <summary>
    /// 礼品列表-Gift
    /// </summary>
    [Serializable]
    public class PointDishModel
    {
        #region Model
        /// <summary>
        /// 礼品流水
        ///</summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// 礼品编码
        ///</summary>
        public virtual string Giftno { get; set; }
        /// <summary>
        /// 礼品名称
        ///</summary>
        public virtual string Giftname { get; set; }
        /// <summary>
        /// 积分
        ///</summary>
        public virtual decimal? Point { get; set; }
        /// <summary>
        /// 是菜品
        ///</summary>
        public virtual string Dishflag { get; set; }
        /// <summary>
        /// 是菜品
        ///</summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// Grid selection state for the point dish list.
        /// </summary>
        public bool IsSelected { get; set; }
        /// <summary>
        /// Quantity of the dish exchanged for points.
        /// </summary>
        public int Amount { get; set; }
        /// <summary>
        /// Dish code converted to numeric text.
        /// </summary>
        public string IntID { get; set; }//菜品编号转成数字
        /// <summary>
        /// Point is nullable, so a missing value yields a null product converted by TryDec; e.g.
        /// quantity 3 at 200 points gives 600.
        /// </summary>
        public decimal TotalPoint { get { return (Amount * Point).TryDec(); } }//总积分 = 积分*数量
        /// <summary>
        /// Marks a complimentary dish.
        /// </summary>
        public string ChSpecialflag { get; set; }//赠菜标志
        #endregion Model
    }

    #endregion

    #region 会员充值界面-VipDepositLog
    /// <summary>
    /// 会员充值界面-VipDepositLog
    /// </summary>
    [Serializable]
    public class VipDepositLogModel : BaseViewModel
    {
        #region Model
        /// <summary>
        /// 会员流水
        ///</summary>
        public virtual int Flowid { get; set; }
        /// <summary>
        /// 会员号
        ///</summary>
        public virtual string Memberno { get; set; }
        /// <summary>
        /// 价值
        ///</summary>
        public virtual decimal? Deposit { get; set; }
        /// <summary>
        /// 付款
        ///</summary>
        public virtual decimal? Realamount { get; set; }
        /// <summary>
        /// 充值方式
        ///</summary>
        public virtual string Depositmode { get; set; }
        /// <summary>
        /// 付款方式
        ///</summary>
        public virtual string Paymode { get; set; }
        /// <summary>
        /// 操作员
        ///</summary>
        public virtual string Operid { get; set; }
        /// <summary>
        /// 操作时间
        ///</summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 备注
        ///</summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 门店
        ///</summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 标志
        ///</summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        /// 卡号
        ///</summary>
        public virtual string Cardno { get; set; }
        /// <summary>
        /// 充值流水
        ///</summary>
        public virtual int? Unflowid { get; set; }
        /// <summary>
        /// 数据库表
        ///</summary>
        public virtual string Baseflag { get; set; }
        /// <summary>
        /// 计算机名
        ///</summary>
        public virtual string Computer { get; set; }
        #endregion Model

    }

    #endregion
}
