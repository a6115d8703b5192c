using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    #region VipLocalPointLog
    /// <summary>
    /// 会员积分日志
    /// </summary>
    [Serializable]
    public class VipLocalPointLog : BaseEntity
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="VipLocalPointLog"/> class.
        /// </summary>
        public VipLocalPointLog():base()
        {
        }
        #endregion
		
		#region Primary Properties
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual System.Int64 FlowID { get; set; }

        /// <summary>
        /// 会员号
        /// </summary>
        public virtual System.String Memberno { get; set; }

        /// <summary>
        /// 类别（0发放、1赠送会员、2余额互转、3菜品兑换、4积分过期、5升级减 6升级加）
        /// </summary>
        public virtual System.String Type { get; set; }

        /// <summary>
        /// 付款单号
        /// </summary>
        public virtual System.String Payno { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public virtual System.Decimal? Point { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual System.String Memo { get; set; }

        /// <summary>
        /// 收银员编号
        /// </summary>
        public virtual System.String OperID { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual System.DateTime? Operdate { get; set; }

        /// <summary>
        /// 营业部编号
        /// </summary>
        public virtual System.String Branchno { get; set; }

        /// <summary>
        /// 上传标志（0已传，1未上传）
        /// </summary>
        public virtual System.String Upflag { get; set; }

        /// <summary>
        /// Card number of the member card involved; it has no documented meaning beyond this,
        /// unlike the other fields.
        /// </summary>
        public virtual System.String Cardno { get; set; }
        #endregion
    }
    #endregion
}
