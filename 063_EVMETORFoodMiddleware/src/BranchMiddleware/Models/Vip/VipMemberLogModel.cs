using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 会员日志
    /// </summary>
    [Serializable]
    public class VipMemberLogModel
    {
        #region MyRegion
        
        /// <summary>
        ///  ID
        /// </summary>
        public virtual long FlowID { get; set; }

        /// <summary>
        ///  会员编号
        /// </summary>
        public virtual string Memberno { get; set; }

        /// <summary>
        ///  事项
        /// </summary>
        public virtual string Matter { get; set; }

        /// <summary>
        ///  备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        ///  操作员编码(操作员代码)
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        ///  操作日期(ERP更新后的日期)
        /// </summary>
        public virtual Nullable<System.DateTime> Operdate { get; set; }

        /// <summary>
        ///  门店号
        /// </summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        /// OperName and BranchName are display names filled in for showing the log; they sit beside
        /// the stored codes and are not saved with them.
        /// </summary>
        public string OperName { get; set; }

        public string BranchName { get; set; }
        #endregion
    }
}
