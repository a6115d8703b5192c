/*
 * Holds the host application's implementations of table, ordering, payment, printing, member,
 * login and encryption operations as static settable delegates, so this library can call them
 * without referencing the host. Each property stays null until the host assigns it, and invoking
 * an unassigned one throws NullReferenceException. Assignment must therefore happen before any
 * caller such as MemberService runs. Because the properties are static, one assignment is shared
 * by the whole process, and a later assignment replaces it for every caller.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace EVMETOR.Mobile.Common.Business
{
    public static class MobileHelper
    {
        public static Func<JObject, bool> OpenTable { get; set; }
        public static Func<JObject, string, string> ChangeTable { get; set; }
        public static Func<JObject, string> MergeTable { get; set; }
        public static Func<bool> GetPosMode { get; set; }
        public static Func<string> GetBranchName { get; set; }
        public static Func<JObject, string> SaveMakeOut { get; set; }

        public static Func<JObject, string> ReturnDish { get; set; }
        public static Func<JObject, decimal> CalcuateWipeZero { get; set; }

        /// <summary>
        /// Takes a member number and returns JSON text. MemberService reads the Memberno, Member,
        /// Point and Num_Amount keys from that text and treats a null parse result as no such
        /// member.
        /// </summary>
        public static Func<string, string> MemberQuery { get; set; }

        public static Func<JObject, string> Login { get; set; }

        public static Func<JObject, string> ChangePassword { get; set; }

        /// <summary>
        /// 支付宝生成pug
        /// </summary>
        public static Func<JObject, List<string>> GetAliPayUrl { get; set; }
        /// <summary>
        /// 支付宝扫码支付
        /// </summary>
        public static Func<JObject,string> AliPayCodePay { get; set; }
        /// <summary>
        /// 支付宝查询
        /// </summary>
        public static Func<JObject, List<string>> AliPayResult { get; set; }


        /// <summary>
        /// 微信生成pug
        /// </summary>
        public static Func<JObject, List<string>> GetWeChatUrl { get; set; }
        /// <summary>
        /// 微信扫码支付
        /// </summary>
        public static Func<JObject, string> WeChatCodePay { get; set; }
        /// <summary>
        /// 微信查询
        /// </summary>
        public static Func<JObject, List<string>> WeChatPayResult { get; set; }


        public static Func<JObject, string> RmbPay { get; set; }

        public static Func<JObject, string> ConfirmOrder { get; set; }

        public static Func<JObject, string> CheckDishkitchenPrint { get; set; }

        /// <summary>
        /// 厨打
        /// </summary>
        public static Func<JObject, bool> KitchenPrint { get; set; }

        /// <summary>
        /// 账单打印
        /// </summary>
        public static Func<JObject, bool> BillPrint { get; set; }


        public static Func<JObject, string> EncryptString { get; set; }

        public static Func<JObject, string> DecryptString { get; set; }

        public static Func<JObject,bool> ReservePrintBill { get; set; }

        public static Func<bool> RefreshFrmTable { get; set; }

        public static Func<JObject, string> SetTableUrgentOneDish { get; set; }

        public static Func<JObject, string> SetTableUrgent { get; set; }

        public static Func<JObject, string> SetTableUrgentOnClass { get; set; }
    }
}
