using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>
    /// Price and TaxRate are non-nullable decimals, so they default to 0 when unset. Id is an int
    /// sequence number for the row, and Brno and Voucherno are the other identifying fields.
    /// </summary>
    [Serializable]
    public class VoucherDetail : BaseEntity
    {
        /// <summary>
        ///机构
        ///</summary>
        public virtual string Brno
        { get; set; }
        /// <summary>
        ///单号
        ///</summary>
        public virtual string Voucherno
        { get; set; }
        /// <summary>
        ///顺序号
        ///</summary>
        public virtual int Id
        { get; set; }
        /// <summary>
        ///商品编号
        ///</summary>
        public virtual string Materialno
        { get; set; }
        /// <summary>
        ///数量
        ///</summary>
        public virtual decimal? Num
        { get; set; }
        /// <summary>
        ///价格
        ///</summary>
        public virtual decimal Price
        { get; set; }
        /// <summary>
        ///赠送数量
        ///</summary>
        public virtual decimal? NumPresent
        { get; set; }
        /// <summary>
        ///销售数量
        ///</summary>
        public virtual decimal? NumSale
        { get; set; }
        /// <summary>
        ///库存数量
        ///</summary>
        public virtual decimal? NumStock
        { get; set; }
        /// <summary>
        ///库存价格
        ///</summary>
        public virtual decimal? PriceStock
        { get; set; }
        /// <summary>
        ///盘点数量
        ///</summary>
        public virtual decimal? NumInventory
        { get; set; }
        /// <summary>
        ///成本额金额
        ///</summary>
        public virtual decimal? CostAmount
        { get; set; }
        /// <summary>
        ///领货数量
        ///</summary>
        public virtual decimal? NumFetch
        { get; set; }
        /// <summary>
        ///库存管理标志
        ///</summary>
        public virtual string Stockflag
        { get; set; }
        /// <summary>
        ///申请数量
        ///</summary>
        public virtual decimal? Apply
        { get; set; } 
        ///<summary>
        ///包装单位
        ///</summary>
        public virtual string Presentunit { get; set; }
        ///<summary>
        ///单位转换系数
        ///</summary>
        public virtual decimal? UnitRate { get; set; }
        /// <summary>
        ///目标部门
        ///</summary>
        public virtual string TransDeptno
        { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo
        { get; set; }
        /// <summary>
        ///金额
        ///</summary>
        public virtual decimal? Amount
        { get; set; }
        /// <summary>
        ///入库数量
        ///</summary>
        public virtual decimal? StoreNum
        { get; set; }
        /// <summary>
        ///单位
        ///</summary>
        public virtual string UnitNo
        { get; set; }
        /// <summary>
        ///税率
        ///</summary>
        public virtual decimal TaxRate
        { get; set; }
        /// <summary>
        /// 保质期
        /// </summary>
        public DateTime? PurValidity { get; set; }
        /// <summary>
        /// 生产日期
        /// </summary>
        public DateTime? ProductionDate { get; set; }
    }
}
