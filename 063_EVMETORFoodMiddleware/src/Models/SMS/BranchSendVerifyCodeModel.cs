/*
 * Holds one SMS verification-code request for a branch: the recipient mobile, the code in mess, a
 * purpose memo, the operator, the branch, plus cust_no and cust_name. Each member is a plain
 * string auto-property with no default or check, so all start as null.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.SMS
{
    [Serializable]
    public  class BranchSendVerifyCodeModel
    {
            public string cust_no { get; set; }

            public string cust_name { get; set; }

            /// <summary>
            /// 手机号
            /// </summary>
            public string mobile { get; set; }

            /// <summary>
            /// 操作员ID
            /// </summary>
            public string oper_id { get; set; }

            /// <summary>
            /// 验证码
            /// </summary>
            public string mess { get; set; }

            /// <summary>
            /// 短信用途备注
            /// </summary>
            public string memo { get; set; }

            /// <summary>
            /// 所属门店
            /// </summary>
            public string branch_no { get; set; }
    }
}
