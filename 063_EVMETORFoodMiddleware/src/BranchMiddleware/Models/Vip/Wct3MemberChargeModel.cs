/*
 * Carries one member charge transaction: flow and trade numbers, interface and pay-way codes,
 * amounts, and the branch, operator, member and result fields. The constructor sets state to "1"
 * and message, memberNo and memberName to empty strings, so those four are non-null on a new
 * instance. The other strings stay null. payWayName turns the pay_way code into a display name.
 * Unlike most models beside it, this class has no [Serializable] attribute.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    public class Wct3MemberChargeModel
    {
        public string flow_no { get; set; }
        public int? interface_type { get; set; }
        public int? is_web { get; set; }
        public string pay_way { get; set; }
        /// <summary>
        /// This property is read-only and computed on each read. For example, "wx" or "WX" gives
        /// 微信, "ALI" comes back as "ALI", and a null pay_way returns null, because the Equals call
        /// below is false for null.
        /// </summary>
        public string payWayName
        {
            get
            {
                // The comparison uses CurrentCultureIgnoreCase, so the match follows the culture
                // of the running thread rather than an ordinal rule.
                if (string.Equals(pay_way, "WX", StringComparison.CurrentCultureIgnoreCase))
                {
                    return "微信";
                }
                else
                {
                    return pay_way;
                }
            }
        }
        public string app_name { get; set; }
        public string softdog_id { get; set; }
        public string branch_no { get; set; }
        public string server_ip { get; set; }
        /// <summary>
        /// total_amount and present_amount are non-nullable decimals, so unset amounts read as 0.
        /// </summary>
        public decimal total_amount { get; set; }
        public string zalreno_id { get; set; }
        public string order_title { get; set; }
        public string branch_name { get; set; }
        public string evmetor_posid { get; set; }
        public string evmetor_oper_id { get; set; }
        public string evmetor_oper_name { get; set; }
        public string out_trade_no { get; set; }
        public string merchant_no { get; set; }
        /// <summary>
        /// pay_create_date is nullable, so a charge without a creation time keeps null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? pay_create_date { get; set; }
        public string payflag { get; set; }
        public string phoneno { get; set; }
        public string sxid { get; set; }
        public decimal present_amount { get; set; }
        public string table_no { get; set; }

        

        public string state { get; set; }
        public string message { get; set; }
        public string Key { get; set; }

        //Memo description start
        public string memberNo { get; set; }
        public string memberName { get; set; }
        //Memo description end

        public Wct3MemberChargeModel()
        {
            // Only these four fields get start values; readers of the other strings still need
            // null checks.
            state = "1"; 
            message = "";
            memberNo = "";
            memberName = "";
        }
    }
}
