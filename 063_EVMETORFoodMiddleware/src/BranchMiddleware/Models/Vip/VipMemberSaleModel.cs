/*
 * A serializable pair of a salesperson's code and name, both virtual and null until set.
 */
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    [Serializable]
    public class VipMemberSaleModel
    {
        /// <summary>
        /// 销售人员编码
        /// </summary>

		public virtual string No{ get; set; }

        /// <summary>
        /// 销售人员姓名
        /// </summary>

		public virtual string Sale{ get; set; }
    }
}
