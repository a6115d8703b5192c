/*
 * Extension methods on VipMemberCuramount turn its stored Amount and RealAmount fields into
 * decimals through SIEncrypt.MdecryptForVip. Callers read the remaining balance and the full
 * amount without decoding the fields themselves.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Entities.Vip;

namespace EVMETOR.Middleware.Entities
{
    public static class EntityExtensions
    {
        /// <summary>
        /// 获取实际的会员余额
        /// </summary>
        public static decimal GetRealMemberRemainAmount(this VipMemberCuramount memberAmt)
        {
            return SIEncrypt.MdecryptForVip(memberAmt.Amount);
        }

     
        /// <summary>
        /// 获取实际的会员金额
        /// </summary>
        public static decimal GetRealMemberAmount(this VipMemberCuramount memberAmt)
        {
            return SIEncrypt.MdecryptForVip(memberAmt.RealAmount);
        }
    }
}
