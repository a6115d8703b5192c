using System;
namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// 会员赠送抵用券
    /// </summary>
    [Serializable]
    public class VipMemberTicketModel
    {
        /// <summary>
        /// 选中状态
        /// </summary>
        public bool Selected
        {
            // Only UI state. It is not part of the voucher data.
            get; set; }

        /// <summary>
        /// 抵用券号
        /// </summary>
        public string TicketNo
        {
            get; set; }

        /// <summary>
        /// 抵用券名称
        /// </summary>
        public string TicketName
        {
            get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string MemberNo
        {
            get; set; }

        /// <summary>
        /// 会员抵用券张数
        /// </summary>
        public decimal TicketAmount
        {
            get; set; }

        /// <summary>
        /// 会员抵用券消费限额
        /// </summary>
        public decimal LimitConsumeAmount
        {
            get; set; }
        /// <summary>
        /// 使用开始日期
        /// </summary>
        public DateTime BeginDate
        {
            get; set; }

        /// <summary>
        /// 使用结束日期
        /// </summary>
        public DateTime EndDate
        {
            get; set; }

        /// <summary>
        /// 赠送支付方式
        /// </summary>
        public string PayNo
        {
            get; set; }

        /// <summary>
        /// 会员抵用券消费金额
        /// </summary>
        public decimal Cost
        {
            get; set; }

        /// <summary>
        /// 赠送部门
        /// </summary>
        public string BranchNo
        {
            get; set; }

        /// <summary>
        /// 会员抵用券使用标志
        /// </summary>
        public string UsedFlag
        {
            get; set; }

        /// <summary>
        /// 会员赠送操作员
        /// </summary>
        public string OperId
        {
            get; set; }
        /// <summary>
        /// 会员赠送时间
        /// </summary>
        public DateTime OperDate
        {
            get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName
        {
            get; set; }
        /// <summary>
        /// 卡号(Memo屏蔽30字符)
        /// </summary>
        public string CardNo
        {
            get; set; }
        /// <summary>
        /// 售价(赠送金额)
        /// </summary>
        public decimal Num_buyprice
        {
            get; set; }
        /// <summary>
        /// 是否按使用部门限制
        /// </summary>
        public string IsBranchLimit
        {
            get; set; }
        /// <summary>
        /// 抵用券描述
        /// </summary>
        public string TicketDescription
        {
            get; set; }
        /// <summary>
        /// 使用部门列表
        /// </summary>
        public string UseBranchNo
        {
            get; set; }

        /**** 增加外卖使用限制 注意：该属性为字符串类型*****/
        public String use_env
        {
            // This is a string, like use_env on VipDishTicketModel, so compare it as text.
            get; set; }

        /// <summary>
        /// 沽清table_no专用
        /// </summary>
        public string MarkingTagNo { set; get; }


        /// <summary>
        /// 优惠券预结条数
        /// </summary>
        public virtual System.Nullable<int> num_prebill_cnt { get; set; }


        /// <summary>
        /// 预留天数(优惠券预约时需使用该参数。会使用该值和dt_paydate来判断优惠券在多少天后才可使用）
        /// </summary>
        public virtual System.Nullable<int> num_preday_cnt { get; set; }


        /// <summary>
        /// Timing:优惠券用餐时段
        /// </summary>
        public virtual string use_fw { get; set; }


        /// <summary>
        /// 使用日期
        /// </summary>
        public virtual string vch_use_day { get; set; }


        /// <summary>
        /// The week
        /// </summary>
        /// <remarks>如果为空，则不限制</remarks>
        public virtual string week { get; set; }

        #region 自助点餐会员结账用到的券字段

        /// <summary>券面额</summary>
        public decimal Amount { get; set; }
        /// <summary>最低消费金额(0或以下为不限)</summary>
        public decimal AmountMin { get; set; }
        /// <summary>剩余可抵金额</summary>
        public decimal Remaind { get; set; }
        /// <summary>适用类型:a消费积分 c储值 d折扣 e特定菜品促销折价 f菜品券 g单笔小票折价券</summary>
        public string Flagscope { get; set; }
        /// <summary>券标志(折扣券:1折扣 2金额 3抹零)</summary>
        public string Flag { get; set; }
        public string Voucher_Type_Name { get; set; }
        public TicketState TicketState { get; set; }
        /// <summary>菜品券所对应的菜品编号及规格</summary>
        public string DishNoAndSpec { get; set; }
        public VipDishTicketModel VipDishTicket { get; set; }
        public decimal VipDishTicketYHAmount { get; set; }

        #endregion
    }
}
