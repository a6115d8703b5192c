/*
 * Plain data for one wf.dishoutlog row: the bill, table and dish with its spec, quantity and
 * price, the operator and several times, plus IntId, which marks a dish line or a remark line.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// wf.dishoutlog 水吧通知删除的菜动作记录
    /// </summary>
    [Serializable]
    public class DishOutLogModel
    {
        public virtual int FlowID { get; set; }
        public virtual string Billno { get; set; }
        public virtual string Tableno { get; set; }
        public virtual string Dishno { get; set; }
        public virtual string Spec { get; set; }
        /// <summary>
        /// Num and Price are nullable decimals, so an unset quantity or price stays null rather
        /// than reading as 0.
        /// </summary>
        public virtual decimal? Num { get; set; }
        public virtual decimal? Price { get; set; }
        public virtual string PrintMemo { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
        public virtual DateTime? Ordertime { get; set; }
        /// <summary>
        /// Warn and Warn2 are two separate nullable times, and each stays null until set.
        /// </summary>
        public virtual DateTime? Warn { get; set; }
        public virtual DateTime? Warn2 { get; set; }
        /// <summary>
        /// Nullable, so a missing barcode stays null rather than 0.
        /// </summary>
        public virtual int? Barcode { get; set; }
        public virtual string Memo { get; set; }
        public virtual string DishName { get; set; }
        public virtual string TableName { get; set; }
        /// <summary>
        /// 种类（1、菜肴；2、备注）
        /// </summary>
        public virtual int IntId { get; set; }
    }
}
