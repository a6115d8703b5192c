using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 会员销售人员设置
    /// </summary>
    [Serializable]
    public class VipMemberSaleSetModel
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public virtual string vch_memberno { get; set; }
        /// <summary>
        /// 销售人员编码
        /// </summary>
        public virtual string vch_no { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public virtual Nullable<DateTime> dt_Sale { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string vch_sale { get; set; }
    }
}
