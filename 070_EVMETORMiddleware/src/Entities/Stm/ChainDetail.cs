using System;
using EVMETOR.Core.Data;


namespace EVMETOR.Middleware.Entities.Stm
{   
	//节点物资清单表
	[Serializable]
	public class ChainDetail : BaseEntity
	{
        
		/// <summary>
		/// 单据编号
        /// </summary>
        public virtual string SheetNo { get; set; }

        /// <summary>
        /// 科室编号
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 物资编号（4位分类 + 3位流水）
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 明细编号（3位流水）
        /// </summary>
        public virtual int Id { get; set; }
        
        /// <summary>
        /// 库存价格
        /// </summary>
        public virtual decimal StockPrice { get; set; }
        
        /// <summary>
        /// 库房库存量
        /// </summary>
        public virtual decimal DistributionQty { get; set; }

        /// <summary>
        /// 科室库存量
        /// </summary>
        public virtual decimal Inventory { get; set; }
        
        /// <summary>
        /// 基本单位／包装单位
        /// </summary>
        public virtual decimal UnitRate { get; set; }

        /// <summary>
        /// 申领量
        /// </summary>
        public virtual decimal Apply { get; set; }
        
        /// <summary>
        /// 累计入量
        /// </summary>
        public virtual decimal Already { get; set; }

        /// <summary>
        /// 库存申领量
        /// </summary>
        public virtual decimal Aptitude { get; set; }
        
        /// <summary>
        /// 录入量
        /// </summary>
        public virtual decimal Num { get; set; }
        
        /// <summary>
        /// 入库单价
        /// </summary>
        public virtual decimal Price { get; set; }
        
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amount { get; set; }
        
        /// <summary>
        /// 在/停/撤 标志
        /// </summary>
        public virtual string Stockflag { get; set; }
        
        /// <summary>
        /// 出/入库剂量
        /// </summary>
        public virtual decimal SalesUnit { get; set; }
        
        /// <summary>
        /// 账面库存量
        /// </summary>
        public virtual decimal StoreNum { get; set; }

        /// <summary>
        /// 库申入申领数量
        /// </summary>
        public virtual decimal ApplyInventory { get; set; }
        
        /// <summary>
        /// 序号

        /// </summary>
        public virtual string No { get; set; }
        
        /// <summary>
        /// 分发科室编号
        /// </summary>
        public virtual string TransDeptNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string DetailMemo { get; set; }

        /// <summary>
        /// 备注1
        /// </summary>
        public virtual string DetailMemo1 { get; set; }

        /// <summary>
        /// 备注2
        /// </summary>
        public virtual string DetailMemo2 { get; set; }

        /// <summary>
        /// 处理标志
        /// </summary>
        public virtual string Dealflag { get; set; }

        /// <summary>
        /// 调单原因
        /// </summary>
        public virtual string Reason { get; set; }

		/// <summary>
		/// The empty constructor lets the entity be created before its properties are filled in by
		/// the mapping layer or by deserialization.
		/// </summary>
		public ChainDetail()
        {		
		}
    }
}
