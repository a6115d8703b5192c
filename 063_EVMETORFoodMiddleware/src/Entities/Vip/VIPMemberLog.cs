using EVMETOR.Core.Data;
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    /// <summary>
    /// Member operation log row; FlowID is long, unlike the int keys of the count log.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 会员操作日志
    /// </summary>
    public class VipMemberLog : BaseEntity
    {
        /// <summary>
        /// Auto_id
        /// </summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// 会员编码
        /// </summary>
        public virtual string Memberno { get; set; }
        /// <summary>
        /// 操作
        /// </summary>
        public virtual string Matter { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string Branchno { get; set; }
    }
}
