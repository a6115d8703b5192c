/*
 * Holds one member dish coupon: its ticket and dish identifiers, dish and spec lists, validity
 * dates and times, state, and limits on branch, dining mode, time slot, weekday and advance days.
 * It has no logic of its own; callers fill and read the properties. The constructor starts every
 * list empty and NumBuyprice at zero, so code can add to the lists right after construction
 * without a null check.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// Binary serialization of this type also walks every member type, so each new member must be
    /// of a serializable type too.
    /// </summary>
    [Serializable]
    public class VipDishTicketModel
    {
        /// <summary>
        /// The four lists are empty here, but their setters are public, so later code can still
        /// assign null to any of them.
        /// </summary>
        public VipDishTicketModel()
        {
            DishNos = new List<string>();
            Specs = new List<string>();
            DishNoAndSpecs = new List<string>();
            // A decimal already defaults to 0, so this keeps the value a new instance would have
            // anyway.
            NumBuyprice = 0;
            DishNoAndSpecsAndZRdetial = new List<string>();
        }

        /// <summary>
        /// 用于保存沽清的菜品优惠券ID
        /// </summary>
        public string DishfavNo { get; set; }
        
        public int int_id { get; set; }
        public string DishName { get; set; }
        public string Spec { get; set; }
        public List<string> Specs { get; set; }
        public bool IsChecked { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberNo { get; set; }
        public string TicketNo { get; set; }
        public string TicketName { get; set; }
        /// <summary>
        /// 任何源于优惠券的赠菜,都应将该字段设置为'券'
        /// </summary>
        public string TickeType { get; set; }
        public string DiscountProjectNo { get; set; }
        public decimal Amount { get; set; }
        public string DishNo { get; set; }
        /// <summary>
        /// 赠送菜品带指定规格的菜品群
        /// </summary>
        public List<string> DishNos { get; set; }
        /// <summary>
        /// 赠送菜品带指定规格的菜品群
        /// </summary>
        public List<string> DishNoAndSpecs { get; set; }
        /// <summary>
        /// 赠送菜品带指定规格的菜品群
        /// </summary>
        public List<string> DishNoAndSpecsAndZRdetial { get; set; }
        public string DishfavName { get; set; }
        /// <summary>
        /// EndDate and BeginDate are non-nullable, so a ticket that never had them set reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime EndDate { get; set; }
        public DateTime BeginDate { get; set; }
        /// <summary>
        /// BeginTime and EndTime are strings, unlike the date pair above, so any time-of-day check
        /// must parse them first.
        /// </summary>
        public string BeginTime { get; set; }
        public string EndTime { get; set; }
        /// <summary>
        /// If this is never set, it holds the zero-valued member of TicketState.
        /// </summary>
        public TicketState TicketState { get; set; }
        public string Remark { get; set; }
        public string ButtonText { get; set; }
        /// <summary>
        /// 定量ticket明细表flowid
        /// </summary>
        public long FlowId { get; set; }
        /// <summary>
        /// Unlike the nullable counts further down, this is a plain decimal, so "not set" and zero
        /// cannot be told apart.
        /// </summary>
        public decimal NumBuyprice { get; set; }
        public int DishIntId { get; set; }
        /// <summary>
        /// 指定支付门店代码
        /// </summary>
        public string UseBranchNo { get; set; }
        /// <summary>
        /// 门店限用标识  0不限  1指定部分门店
        /// </summary>
        public string IsBranchLimit { get; set; }

        /// <summary>
        /// 券描述
        /// </summary>
        public string TicketDescription { set; get; }
        public decimal amountZR { get; set; }
        public string byDetail { get; set; }
        public string Payno { get; set; }
        public string Flag { get; set; }
        /// <summary>
        /// amountZR and disAmt are plain decimals, so an unfilled value reads as 0.
        /// </summary>
        public decimal disAmt { get; set; }

        /// <summary>
        /// 使用环境(1堂食 2打包 3外卖 4团购 ，可以多种使用环境，使用逗号【，】 隔开)
        /// </summary>
        public string use_env { get; set; }



        /// <summary>
        ///PaiDan:沽清派单时需要用到
        ///用餐适用:堂食、包房
        /// </summary>
        public string MarkingTagNo { set; get; }
        /// <summary>
        /// Timing:优惠券用餐时段
        /// </summary>
        public virtual string use_fw { get; set; }

        /// <summary>
        /// 预留天数(优惠券预约时需使用该参数。会使用该值和dt_paydate来判断优惠券在多少天后才可使用）
        /// </summary>
        public virtual System.Nullable<int> num_preday_cnt { get; set; }

        /// <summary>
        /// 优惠券预结条数
        /// </summary>
        public virtual System.Nullable<int> num_prebill_cnt { get; set; }

        /// <summary>
        /// The week
        /// </summary>
        /// <remarks>如果为空，则不限制</remarks>
        public virtual string week { get; set; }

        /// <summary>
        /// 使用日期
        /// </summary>
        public virtual string vch_use_day { get; set; }
    }
}
