/*
 * Holds a bill record with its order dish lines. The constructor sets defaults so a new instance
 * has id 0, empty bill number and operator, the construction time, table "Q000" and mode "1".
 * ModelName derives a display label from Mode.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Core;

namespace EVMETOR.Middleware.Models.Pos
{
    [Serializable]
    public class HangBillModel
    {

        public HangBillModel()
        {
            IntId = 0;
            Hangbillno = string.Empty;
            // Local clock time at construction, not a business day or UTC value.
            Operdate = DateTime.Now;
            OperID = string.Empty;
            Tableno = "Q000";
            Mode = "1";
        }

        /// <summary>
        /// 挂账id
        /// </summary>
        public virtual long  IntId { get; set; }

        /// <summary>
        /// 挂账号
        /// </summary>
        public virtual string Hangbillno { get; set; }

        /// <summary>
        /// 挂账日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 桌位
        /// </summary>
        public virtual string Tableno { get; set; }

        /// <summary>
        /// 模式
        /// </summary>
        public virtual string Mode { get; set; }

        /// <summary>
        /// 模式名称
        /// </summary>
        public virtual string ModelName { 
            get
            {
                 // "1".Equals(Mode) returns false for a null Mode, so null yields 其它 instead of
                 // throwing.
                 if ("1".Equals(Mode))      
                 {
                     return "快餐";
                 }
                 return "其它";
            }
             // The empty setter discards assigned values, so the label is always derived from
             // Mode.
             set { } }

        /// <summary>
        /// The constructor does not set this, so Details stays null until assigned.
        /// </summary>
        public IList<OrderDishModel> Details { get; set; }
    }
}
