using System;

namespace EVMETOR.Renbenor.Model.Mft
{
    /// <summary>
    /// 库存报废列表模型
    /// 实现与窗体绑定的属性及方法
    /// </summary>
    public class MS_SheetListModel
    {
               
        /// <summary>
        /// 单号
        /// </summary>
        public virtual string sheet_no
        {
            // Every property is virtual, so a subclass can override it, for example to add change
            // notification for form binding.
            get;
            set;
        }

        /// <summary>
        /// 店号
        /// </summary>
        public virtual string branch_no
        { 
            get;
            set;
        }

        /// <summary>
        /// 店名
        /// </summary>
        public virtual string branch_name
        {
            get;
            set;
        }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string oper_id
        {
            get;
            set;
        }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime oper_date
        {
            // oper_date is a non-nullable DateTime, so an unset value is DateTime.MinValue rather
            // than null.
            get;
            set;
        }

        /// <summary>
        /// 总金额
        /// </summary>
        public virtual decimal? sheet_amt
        {
            // sheet_amt is nullable, so it can be null for a list row with no total.
            get;
            set;
        }

        /// <summary>
        /// 摘要
        /// </summary>
        public virtual string memo
        {
            get;
            set;
        }

        /// <summary>
        /// 审核标志
        /// </summary>
        public virtual string approve_flag
        {
            get;
            set;
        }    
    }
}
