using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;


namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Occupancy record for a table, keyed by branch, bill and table number. No mapping class for
    /// this entity is defined in this file.
    /// </summary>
    [Serializable]
    public class OrderTable_Hq : BaseEntity
    {
        /// <summary>
        /// 企业编号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 账单号
        /// </summary>
        public virtual string Billno { get; set; }
        /// <summary>
        /// 桌位号
        /// </summary>
        public virtual string TableNo { get; set; }
        /// <summary>
        /// 状态（维护中# 0=空台 # 1=占用）
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 人数
        /// </summary>
        public virtual int Person { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 经办人
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }
        /// <summary>
        /// 授权号
        /// </summary>
        public virtual string Cancel { get; set; }
        /// <summary>
        /// 授权时间
        /// </summary>
        public virtual DateTime? DtCancel { get; set; }
        /// <summary>
        /// 打印标志
        /// </summary>
        public virtual int Print { get; set; }
        /// <summary>
        /// 台位费
        /// </summary>
        public virtual decimal Cost { get; set; }
        /// <summary>
        /// 付款号
        /// </summary>
        public virtual string PayNo { get; set; }
        /// <summary>
        /// 预收款项
        /// </summary>
        public virtual decimal Deposit { get; set; }
        /// <summary>
        /// 并台标记
        /// </summary>
        public virtual string Continue { get; set; }
        /// <summary>
        /// 工作站
        /// </summary>
        public virtual string Workno { get; set; }
        /// <summary>
        /// 上传标志(0-还没有上传  null 正在上传 1-上传成功)
        /// </summary>
        public virtual string Upflag { get; set; }
    }


}
