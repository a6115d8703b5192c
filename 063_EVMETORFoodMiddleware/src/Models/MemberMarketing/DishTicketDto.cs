/*
 * Defines the coupon data shapes for member marketing, and all the logic lives in property getters
 * and setters. DishTicketDto2 stores raw coded columns (ch_type, ch_stopflag, ch_state,
 * vch_operid, vch_audit) and computes display text from them on every read. Those computed
 * properties have the same names as DishTicketDto's plain properties (tickeType, isStop, state,
 * oper, auditor). DishTicketModel pairs each public field with a property that reads and writes
 * that same field, so both names always show the same value. DishTicketDetail is the per-dish row
 * held in DishTicketModel.Details.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.MemberMarketing
{
    public class DishTicketDto
    {
        /// <summary>
        /// 优惠券编号
        /// </summary>
        public string ch_ticketno { get; set; }
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string vch_ticketname { get; set; }
        /// <summary>
        /// 优惠券类型
        /// </summary>
        public string tickeType { get; set; }

        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal num_amount { get; set; }
        /// <summary>
        /// 是否停用
        /// </summary>
        public string isStop { get; set; }
        /// <summary>
        /// 审核状态
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 操作员编码
        /// </summary>
        public string oper { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public System.DateTime dt_operdate { get; set; }
        /// <summary>
        /// 审核员编码
        /// </summary>
        public string auditor { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public Nullable<System.DateTime> dt_audit { get; set; }

    }


    /// <summary>
    /// 卡券分页列表显示对象
    /// </summary>
    public class DishTicketDto2
    {
        /// <summary>
        /// 优惠券编号
        /// </summary>
        public string ch_ticketno { get; set; }
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string vch_ticketname { get; set; }
        /// <summary>
        /// 优惠券类型
        /// </summary>
        public string ch_type { get; set; }

        /// <summary>
        /// Read-only and recomputed on each get from ch_type. Codes are compared exactly, with no
        /// trimming or parsing, so "2" gives 折让券 but " 2", "02" or null all fall through to 未知.
        /// </summary>
        public string tickeType
        {
            get
            {
                //0:赠送券1:升级券 2:折让券 3:整单折扣券
                if (ch_type == "0")
                {
                    return "赠送券";
                }
                else if (ch_type == "1")
                {
                    return "升级券";
                }
                else if (ch_type == "2")
                {
                    return "折让券";
                }
                else if (ch_type == "3")
                {
                    return "整单折扣券";
                }
                // Fallback for any code other than "0" to "3", including null and the empty
                // string.
                return "未知";
            }
        }
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal num_amount { get; set; }
        /// <summary>
        /// 是否停用
        /// </summary>
        public string ch_stopflag { get; set; }

        /// <summary>
        /// Has no setter and is derived entirely from ch_stopflag.
        /// </summary>
        public string isStop
        {
            get
            {
                // Only an exact, case-sensitive "Y" yields 是; "y", "N", null or anything else
                // yields 否.
                return ch_stopflag == "Y" ? "是" : "否";
            }
        }

        /// <summary>
        /// 审核状态
        /// </summary>
        public string ch_state { get; set; }

        /// <summary>
        /// Read-only status text computed from ch_state.
        /// </summary>
        public string state
        {
            get
            {
                // "Y" maps to 已审核 and "C" maps to 已作废; every other value, including null and
                // lowercase letters, maps to 未审核.
                if (ch_state == "Y")
                {
                    return "已审核";
                }
                else if (ch_state == "C")
                {
                    return "已作废";
                }
                return "未审核";

            }
        }

        /// <summary>
        /// 操作员编码
        /// </summary>
        public string vch_operid { get; set; }

        /// <summary>
        /// Returns vch_operid unchanged, with no lookup or trimming; it has no setter.
        /// </summary>
        public string oper { get { return vch_operid; } }

        /// <summary>
        /// 操作时间
        /// </summary>
        public System.DateTime dt_operdate { get; set; }

        /// <summary>
        /// 审核员编码
        /// </summary>
        public string vch_audit { get; set; }

        /// <summary>
        /// Maps the audit code to display text; only the code 0000 is replaced.
        /// </summary>
        public string auditor
        {
            get
            {
                // The null test runs before Trim, so a null vch_audit is returned as null instead
                // of throwing. Trim only affects the comparison: " 0000 " becomes "System", while
                // any other value is returned with its original whitespace.
                if (vch_audit != null && vch_audit.Trim() == "0000")
                {
                    return "System";
                }
                else
                {
                    return vch_audit;
                }
            }
        }
        /// <summary>
        /// 审核时间
        /// </summary>
        public Nullable<System.DateTime> dt_audit { get; set; }
    }

    /// <summary>
    /// Most properties here are wrappers over the public fields declared below them, so setting
    /// ticketNo and reading ch_ticketno (or the reverse) sees the same value. BranchNo, Details,
    /// byDetail, shared and collectLimit are independent auto-properties.
    /// </summary>
    public class DishTicketModel
    {
        /// <summary>
        /// 门店
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 优惠券编号
        /// </summary>
        public string ticketNo
        {
            get
            {
                return this.ch_ticketno;
            }
            set { this.ch_ticketno = value; }
        }

        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string couponName
        {
            get
            {
                return this.vch_ticketname;
            }
            set { this.vch_ticketname = value; }

        }

        /// <summary>
        /// 优惠券类型
        /// </summary>
        public string type
        {
            get
            {
                return this.ch_type;

            }
            set { this.ch_type = value; }
        }

        /// <summary>
        /// 优惠券折扣
        /// </summary>
        public decimal discount
        {
            get
            {
                return this.num_amount;
            }
            set { this.num_amount = value; }
        }

        /// <summary>
        ///是否停用
        /// </summary>
        public string isStop
        {
            get
            {
                return this.ch_stopflag;

            }
            set { this.ch_stopflag = value; }
        }

        /// <summary>
        /// 操作员
        /// </summary>
        public string OperName
        {
            get
            {
                return this.vch_operid;
            }
            set { this.vch_operid = value; }
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperDate
        {
            get
            {
                return this.dt_operdate;
            }
            set { this.dt_operdate = value; }
        }

        /// <summary>
        /// Has no initializer, so it stays null until it is assigned; callers must check for null
        /// before enumerating it.
        /// </summary>
        public DishTicketDetail[] Details { get; set; }


        /// <summary>
        /// Storage for the wrapper properties above; writing a field here changes what the matching
        /// property returns.
        /// </summary>
        public string ch_ticketno;
        public string vch_ticketname;
        public string ch_type;
        public decimal num_amount;
        public string ch_stopflag;
        public string vch_operid;
        public DateTime dt_operdate;

        /// <summary>
        /// Wraps vch_TimeType, which is declared on the same line as this property's closing brace.
        /// </summary>
        public string TimeType
        {
            get
            {
                return vch_TimeType;
            }
            set
            {
                vch_TimeType = value;
            }
        }public string vch_TimeType;


        /// <summary>
        /// Single-line wrapper over vch_TicketDescription, declared on the next line.
        /// </summary>
        public string TicketDescription { get { return vch_TicketDescription; } set { vch_TicketDescription = value; } }
        public string vch_TicketDescription;

        public string byDetail { get; set; }

        /// <summary>
        /// Wraps vch_discount_projectno with no conversion in either direction.
        /// </summary>
        public string DiscountProjectNo
        {
            get
            {
                return vch_discount_projectno;
            }
            set
            {
                vch_discount_projectno = value;
            }
        }

        public string vch_discount_projectno;
        /// <summary>
        /// 共享
        /// </summary>
        public string shared { get; set; }
        /// <summary>
        /// 使用限制
        /// </summary>
        public int collectLimit { get; set; }
    }

    /// <summary>
    /// One dish row attached to a coupon through DishTicketModel.Details, identified by DishNo and
    /// Spec.
    /// </summary>
    public class DishTicketDetail
    {
        public string BranchNo { get; set; }
        public string DishNo { get; set; }
        public string DishName { get; set; }
        public string Spec { get; set; }
        public string UnitName { get; set; }
        public decimal amountZR { get; set; }
        public decimal MP
        {
            get;
            set;
        }
    }
}
