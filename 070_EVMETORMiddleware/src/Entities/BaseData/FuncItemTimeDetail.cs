using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
    /// <summary>
    /// 计时菜品的明细 (对应的数据表格是 selrofen_func_item_time_detail)
    /// </summary>
    [Serializable]
    public class FuncItemTimeDetail: BaseEntity
    {
        /// <summary>
        /// dbo.selrofen_billdetail表格的 lngFlowID
        /// </summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public virtual string BillNo { get; set; }

        /// <summary>
        /// 餐桌号
        /// </summary>
        public virtual string TableNo { get; set; }
        /// <summary>
        /// 功能菜品口号
        /// </summary>
        public virtual string FunNo { get; set; }
        /// <summary>
        /// 从 0 开始分门
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual DateTime? dtBegin { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime? dtEnd { get; set; }
        /// <summary>
        /// 下单时间 
        /// </summary>
        public virtual DateTime? Begin2 { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amt { get; set; }
        /// <summary>
        /// 计价时间
        /// </summary>
        public virtual int Start_Minute { get; set; }

        /// <summary>
        /// 状态( 'F'  结束 'M'  上菜 'S'  开始 'N'  未计时  'W'  暂停)
        /// </summary>
        public virtual string State { get; set; }
    }
}
