using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 会员其他
    /// </summary>
    [Serializable]
    public class VipMemberOtherModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public virtual long FlowID { get; set; }

        /// <summary>
        /// 会员编号
        /// </summary>
        public virtual string Memberno { get; set; }

        /// <summary>
        /// 项目
        /// </summary>
        public virtual string Item { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 操作员编码
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 操作日期(ERP更新后的日期)
        /// </summary>
        public virtual Nullable<System.DateTime> Operdate { get; set; }

        /// <summary>
        /// DBL_BD 数据同步时间
        /// </summary>
        public virtual Nullable<System.DateTime> Lastupdatetime { get; set; }
    }
}
