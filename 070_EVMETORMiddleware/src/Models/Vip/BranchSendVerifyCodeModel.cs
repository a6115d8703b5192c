/*
 * Carries the customer number, name and mobile number, with operator, message, memo and branch,
 * for one verify-code send.
 */
using System;

namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    public class BranchSendVerifyCodeModel
    {
        public string cust_no { get; set; }
        public string cust_name { get; set; }
        public string mobile { get; set; }
        public string oper_id { get; set; }
        public string mess { get; set; }
        public string memo { get; set; }
        public string branch_no { get; set; }
    }
}
