/*
 * Serializable request pair: a member number and the card number of the operator it comes from.
 */
using System;
using System.Linq.Expressions;

namespace EVMETOR.Mobile.Common.ServiceModel
{
    [Serializable]
    public class MemberManageInfo
    {
        /// <summary>
        /// 会员号
        /// </summary>
        public string MemberNo { get; set; }
        /// <summary>
        /// 来源操作员卡号
        /// </summary>
        public string OperId { get; set; }
    }
}
