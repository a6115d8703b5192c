/*
 * Gives VipMemberCuramount two extension methods that each read one stored amount field and return
 * the decimal that SIEncrypt.DecryptAmount produces from it. GetRealMemberRemainAmount uses Amount
 * and GetRealMemberAmount uses RealAmount.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Entities;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip;
using EVMETOR.Food.Middleware.Utils;
using System.Dynamic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities
{
    /// <summary>
    /// 实体拓展方法
    /// </summary>
    public static class EntityExtensions
    {
        /// <summary>
        /// 获取当前会员的实际剩余金额
        /// </summary>
        /// <param name="memberAmt"></param>
        /// <returns></returns>
        public static decimal GetRealMemberRemainAmount(this VipMemberCuramount memberAmt)
        {
            // Amount is read straight off memberAmt, so a null receiver throws
            // NullReferenceException before DecryptAmount runs.
            var amtRemain = SIEncrypt.DecryptAmount(memberAmt.Amount);

            return amtRemain;
        }

        /// <summary>
        /// 获取当前会员的实际充值金额
        /// </summary>
        /// <param name="memberAmt"></param>
        /// <returns></returns>
        public static decimal GetRealMemberAmount(this VipMemberCuramount memberAmt)
        {
            // Takes the same path as the remaining-amount method but reads RealAmount instead of
            // Amount.
            var realAmt = SIEncrypt.DecryptAmount(memberAmt.RealAmount);

            return realAmt;
        }
    }
}
