using System;
using System.Collections.Generic;
namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// 会员单品菜品券
    /// </summary>
    [Serializable]
    public class VipDishTicketModel
    {
        /// <summary>
        /// The lists start out empty so that callers can add to them without checking for null.
        /// </summary>
        public VipDishTicketModel()
        {
            DishNos = new List<string>();
            Specs = new List<string>();
            DishNoAndSpecs = new List<string>();
            // The price starts at zero, not unset.
            NumBuyprice = decimal.Zero;
            DishNoAndSpecsAndZRdetial = new List<string>();
        }
        /// <summary>
        /// 会员单品菜品券优惠方式
        /// </summary>
        public string DishfavNo
        {
            get; set; }

        /// <summary>
        /// 会员单品菜品券ID
        /// </summary>
        public int int_id
        {
            get; set; }

        /// <summary>
        /// 操作菜品名称
        /// </summary>
        public string DishName
        {
            get; set; }

        /// <summary>
        /// 会员单品菜品券规格
        /// </summary>
        public string Spec
        {
            get; set; }

        /// <summary>
        /// 会员单品菜品券规格
        /// </summary>
        public List<string> Specs
        {
            get; set; }
        /// <summary>
        /// 券选择状态
        /// </summary>
        public bool IsChecked
        {
            get; set; }

        public string MemberNo
        {
            get; set; }

        /// <summary>
        /// 会员单品菜品券代号
        /// </summary>
        public string TicketNo
        {
            get; set; }

        /// <summary>
        /// 会员单品菜品券名称
        /// </summary>
        public string TicketName
        {
            get; set; }

        /// <summary>
        /// 会员单品菜品券代号
        /// </summary>
        public string TickeType
        {
            // The property name is spelled "TickeType" on purpose. Keep it when binding.
            get; set; }

        /// <summary>
        /// 折扣方式
        /// </summary>
        public string DiscountProjectNo
        {
            get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public decimal Amount
        {
            get; set; }

        /// <summary>
        /// 菜品
        /// </summary>
        public string DishNo
        {
            get; set; }

        /// <summary>
        /// 菜品
        /// </summary>
        public List<string> DishNos
        {
            get; set; }
      
        /// <summary>
        /// 菜品和规格的集合 用于区分消费时是否优化
        /// 例如 1002【1】1003【1】
        /// </summary>
        public List<string> DishNoAndSpecs
        {

            // Each entry joins a dish number with a spec in brackets, for example 1002【1】.
            get; set; }
        /// <summary>
        /// 将菜品做法也带入由菜品规格菜品做法计算单位价格
        /// </summary>
        public List<string> DishNoAndSpecsAndZRdetial
        {
            get; set; }

        /// <summary>
        ///会员单品菜品券名称
        /// </summary>
        public string DishfavName
        {
            get; set; }

        /// <summary>
        /// 到期日期
        /// </summary>
        public DateTime EndDate
        {
            get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime BeginDate
        {
            get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string BeginTime
        {
            get; set; }

        /// <summary>
        /// 到期时间
        /// </summary>
        public string EndTime
        {
            get; set; }

        /// <summary>
        /// 券当前时间范围内的状态
        /// </summary>
        public TicketState TicketState
        {
            get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get; set; }


        //菜品券按钮显示
        public string ButtonText
        {
            get; set; }

        /// <summary>
        /// 流水号ID
        /// </summary>
        public long FlowId
        {
            get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public decimal NumBuyprice
        {
            get; set; }
        
        /// <summary>
        /// 会员菜品券的菜品的ID
        /// </summary>
        public int DishIntId
        {
            get; set; }

        /// <summary>
        /// 使用地点
        /// </summary>
        public string UseBranchNo
        {
            get; set; }
        /// <summary>
        /// 是否按照营业点限制使用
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
        /// 菜品赠送规则的价格 缩单品活动服务端适配
        /// </summary>
        public decimal amountZR
        {
            get; set; }
        /// <summary>
        ///菜品赠送规则的做法 缩单品活动服务端适配
        /// </summary>
        public string byDetail
        {
            get; set; }
        public string Payno
        {
            get; set; }
        public string Flag
        {
            get; set; }
        public decimal disAmt
        {
            // Stored separately so that reports keep the amount taken off by a special-price
            // voucher.
            get; set; } //特价菜品抵用券划扣的金额,供之前会员折扣消费报表统计使用


        /// <summary>
        /// Kept as a string: "0" means dine-in and "1" means takeaway.
        /// </summary>
        public string use_env { get; set; }  //使用环境0堂食  1外卖




        /// <summary>
        ///PaiDan:沽清派单时需要用到
        ///用餐适用:堂食、包房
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

        #region 自助点餐会员结账用到的菜品券字段

        public decimal AmountMin { get; set; }
        public string Customername { get; set; }
        public DateTime DtStartDate { get; set; }
        public DateTime DtEndDate { get; set; }
        public DateTime? DtLock { get; set; }
        public string Flagscope { get; set; }
        public int IntLock { get; set; }
        public decimal Remaind { get; set; }
        public string UpdateModelId { get; set; }
        public string VouIsZD { get; set; }
        public decimal VouZDRate { get; set; }
        public string Voucher_Type_Cate { get; set; }
        public string Voucher_Type_No { get; set; }

        #endregion
    }
}
