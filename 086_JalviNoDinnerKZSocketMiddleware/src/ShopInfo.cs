/*
 * Data holder for one shop's account record: ids, dates, contact and address data, payment and
 * feature switches, and user counts; it has no logic.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class ShopInfo
    {
        public int Id { get; set; }
        public string dogno { get; set; }
        public string product { get; set; }
        public string shopid { get; set; }
        public string cust_no { get; set; }
        public string wx_id { get; set; }
        /// <summary>
        /// oper_date, stat_date, end_date and ref_date are nullable, so unset ones stay null.
        /// </summary>
        public DateTime? oper_date { get; set; }
        public DateTime? stat_date { get; set; }
        public DateTime? end_date { get; set; }
        public string shopname { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string address { get; set; }
        public string contacts { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public string memo { get; set; }
        public string LogoPic { get; set; }
        public string randomcode { get; set; }
        /// <summary>
        /// prikey, pubkey and modn are plain strings; nothing here reads or checks them.
        /// </summary>
        public string prikey { get; set; }
        public string pubkey { get; set; }
        public string modn { get; set; }
        public string tel { get; set; }
        /// <summary>
        /// ispay is a bool while pay_amt is a nullable decimal, so a row can be marked paid with no
        /// amount.
        /// </summary>
        public bool ispay { get; set; }
        public decimal? pay_amt { get; set; }
        public string sale_no { get; set; }
        public bool isnotmp { get; set; }
        public bool is_open_bosshelper { get; set; }
        public bool isonlymember { get; set; }
        public string vip_notice { get; set; }
        public DateTime? ref_date { get; set; }
        public string user_source { get; set; }
        /// <summary>
        /// new_user, cancel_user and cumulate_user are separate ints; cumulate_user is not computed
        /// from the other two here.
        /// </summary>
        public int new_user { get; set; }
        public int cancel_user { get; set; }
        public int cumulate_user { get; set; }
        public string dish_style { get; set; }
        public string transfer_mode { get; set; }
        public bool open_employee_management { get; set; }
    }
}
