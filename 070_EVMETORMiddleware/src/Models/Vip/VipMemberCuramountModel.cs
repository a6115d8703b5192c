/*
 * Holds a member's current totals. Amount, Hangamount and RealAmount are strings while Point and
 * Mcount are nullable decimals, so the string amounts must be parsed before any arithmetic.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    /// <summary>
    /// VipMemberCuramountModel:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class VipMemberCuramountModel
    {
        #region Model
        public virtual string Memberno { get; set; }
        public virtual string Amount { get; set; }
        public virtual string Hangamount { get; set; }
        public virtual decimal? Point { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual string Branchno { get; set; }
        public virtual decimal? Mcount { get; set; }
        public virtual string RealAmount { get; set; }
        #endregion Model
     
    }
}
