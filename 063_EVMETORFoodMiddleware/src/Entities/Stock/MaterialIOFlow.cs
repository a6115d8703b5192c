namespace EVMETOR.Food.Middleware.Entities.Stock
{
    using System;
    using EVMETOR.Core.Data;

    /// <summary>
    /// 物料出入库详细
    /// </summary>
    [Serializable]
    public class MaterialIOFlow : BaseEntity
    {
        /// <summary>
        /// 流水号 
        /// </summary>
        public virtual int FlowId
        {
            // Primary key. Unlike the log tables, this column is not mapped as an identity, so the
            // caller must supply it.
            get;
            set;
        }

        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo
        {
            get;
            set;
        }

        /// <summary>
        /// 月日期	yyyy-mm-01
        /// </summary>
        public virtual DateTime Month
        {
            // Expected to be the first day of the month, as the summary says.
            get;
            set;
        }

        /// <summary>
        /// 凭证号 
        /// </summary>
        public virtual string VoucherNo
        {
            get;
            set;
        }

        /// <summary>
        /// 操作类型	CG加工配货
        /// </summary>
        public virtual string OperType
        {
            get;
            set;
        }

        /// <summary>
        /// 物料代码 	
        /// </summary>
        public virtual string MaterialNo
        {
            get;
            set;
        }

        /// <summary>
        /// 部门	
        /// </summary>
        public virtual string DeptNo
        {
            get;
            set;
        }

        /// <summary>
        /// 出入标志	-1−表示出库,1−表示入库
        /// </summary>
        public virtual int IOFlag
        {
            // The sign gives the direction: -1 for out and 1 for in. Quantities are presumably
            // summed as Num × IOFlag.
            get;
            set;
        }

        /// <summary>
        /// 物料单位 
        /// </summary>
        public virtual string UnitNo
        {
            get;
            set;
        }

        /// <summary>
        ///数量	在物料单位基础上计算得出
        /// </summary>
        public virtual decimal Num
        {
            get;
            set;
        }

        /// <summary>
        /// 金额	Amt=Num*单价 
        /// </summary>
        public virtual decimal Amt
        {
            get;
            set;
        }

        /// <summary>
        /// 基本单位		
        /// </summary>
        public virtual string MaterialUnitNo
        {
            get;
            set;
        }

        /// <summary>
        /// 折基本单位比率 	
        /// </summary>
        public virtual decimal Rate
        {
            get;
            set;
        }

        /// <summary>
        /// 基本单位数量	Material=Num*Rate 
        /// </summary>
        public virtual decimal Material
        {
            // Quantity converted to the base unit. For example, Num 3 with Rate 12 gives Material
            // 36.
            get;
            set;
        }

        /// <summary>
        /// 基本单位金额	Amount=Amt*Rate
        /// </summary>
        public virtual decimal Amount
        {
            // The summary gives Amount = Amt × Rate. For example, Amt 30 with Rate 12 gives 360.
            // The entity does not compute this itself.
            get;
            set;
        }

        /// <summary>
        /// 审核时间
        /// </summary>
        public virtual DateTime? Audit
        {
            // Null until the movement is audited.
            get;
            set;
        }

        /// <summary>
        /// 接收门店
        /// </summary>
        public virtual string BranchNoIn
        {
            get;
            set;
        }

        /// <summary>
        /// 供应商	暂时不用  
        /// </summary>
        public virtual string Provider
        {
            get;
            set;
        }

        /// <summary>
        /// 物料大类 
        /// </summary>
        public virtual string GroupType
        {
            get;
            set;
        }

        /// <summary>
        /// 上传标志	N未传
        /// </summary>
        public virtual string UpFlag
        {
            // "N" marks a row that has not been uploaded yet.
            get;
            set;
        }

        /// <summary>
        /// 日结标志
        /// </summary>
        public virtual string DayFlag
        {
            get;
            set;
        }
    }
}
