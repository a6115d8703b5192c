using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 清款{:单信息提供对象
    /// </summary>
	public class ProceedDish : BaseEntity
	{
		
		/// <summary>
		/// 門店
		/// </summary>
        public virtual string BranchNo { get; set; }
		
		/// <summary>
		/// 销售flow
		/// </summary>
        public virtual long IntFlowID { get; set; }
		
		/// <summary>
		/// 清款单号
		/// </summary>
        public virtual string Proceedno { get; set; }
		
		/// <summary>
		/// 桌台号
		/// </summary>
        public virtual string ChTableno { get; set; }
		
		/// <summary>
		/// 点菜順序号
		/// </summary>
        public virtual int IntId { get; set; }
		
		/// <summary>
		/// 商品编号
		/// </summary>
        public virtual string ChDishno { get; set; }
		
		/// <summary>
		/// 规格
		/// </summary>
        public virtual string VchSpec { get; set; }
		
		/// <summary>
		/// 销售数量
		/// </summary>
        public virtual decimal NumNum { get; set; }
		
		/// <summary>
		/// 退菜数量
		/// </summary>
        public virtual decimal NumBack { get; set; }
		
		/// <summary>
		/// 销售单价
		/// </summary>
        public virtual decimal NumPrice { get; set; }
		
		/// <summary>
		/// 原销售单价
		/// </summary>
        public virtual decimal NumPriceOrg { get; set; }
		
		/// <summary>
		/// 加钱單價
		/// </summary>
        public virtual decimal NumPriceAdd { get; set; }
		
		/// <summary>
		/// 折扣量
		/// </summary>
        public virtual int? IntDiscount { get; set; }
		
		/// <summary>
		/// 会{:
		/// </summary>
        public virtual string VchMemberno { get; set; }
		
		/// <summary>
		/// 折扣類別
		/// </summary>
        public virtual string ChConsult { get; set; }
		
		/// <summary>
		/// 套菜
		/// </summary>
        public virtual string ChSuitflag { get; set; }
		
		/// <summary>
		/// 組合
		/// </summary>
        public virtual string ChSuitno { get; set; }
		
		/// <summary>
		/// 特賣
		/// </summary>
        public virtual string ChSpecialflag { get; set; }
		
		/// <summary>
		/// 优惠商{:
		/// </summary>
        public virtual string ChFaviurable { get; set; }
		
		/// <summary>
		/// 赠送商品
		/// </summary>
        public virtual string ChPresentflag { get; set; }
		
		/// <summary>
		/// 特餐
		/// </summary>
        public virtual string ChHungflag { get; set; }
		
		/// <summary>
		/// 操作员
		/// </summary>
        public virtual string VchOperID { get; set; }
		
		/// <summary>
		/// 操作日期
		/// </summary>
        public virtual System.DateTime DtOperdate { get; set; }
		
		/// <summary>
		/// 计算机
		/// </summary>
        public virtual string VchComputer { get; set; }
		
		/// <summary>
		/// 帐单号
		/// </summary>
        public virtual string ChPayno { get; set; }
		
		/// <summary>
		/// 無線點菜機
		/// </summary>
        public virtual string WirlessNo { get; set; }
		
		/// <summary>
		/// 特殊烹{:
		/// </summary>
        public virtual string VchOrspe { get; set; }
		
		/// <summary>
		/// 點菜順序號
		/// </summary>
        public virtual string ChOrdishno { get; set; }
		
		/// <summary>
		/// 暂挂
		/// </summary>
        public virtual string ChSaveflag { get; set; }
		
		/// <summary>
		/// 預付買單
		/// </summary>
        public virtual string ChAlreadypay { get; set; }
		
		/// <summary>
		/// 父flowid
		/// </summary>
        public virtual int? ParentFlowid { get; set; }
		
		/// <summary>
		/// 是否已上传
		/// </summary>
        public virtual string ChUpflag { get; set; }
		
        /// <summary>
        /// Nullable, so a line with no suit item maps to a database null rather than zero.
        /// </summary>
        public virtual int? IntSuititem { get; set; }
		
		/// <summary>
		/// 套菜附加价格
		/// </summary>
        public virtual decimal NumPriceAddSuit { get; set; }
		
        public virtual string ChDishflag { get; set; }
		
        public virtual string VchTablePrint { get; set; }
		
        public virtual string ChHand { get; set; }
		
        public virtual string ChOrderstate { get; set; }
		
        /// <summary>
        /// Non-nullable decimal although the column is optional, so a null read from the database
        /// needs handling and a new object writes 0.
        /// </summary>
        public virtual decimal NumAmount { get; set; }
		
		/// <summary>
		/// 特賣買{:融合
		/// </summary>
        public virtual string ChSpecialflagM { get; set; }
		
        public virtual string ChMcountflag { get; set; }
		
        /// <summary>
        /// Paired with ChMcountflag. Like the other non-nullable decimals it defaults to 0 when
        /// unset.
        /// </summary>
        public virtual decimal NumMcount { get; set; }
		
		/// <summary>
		/// 折讓 Y/N
		/// </summary>
        public virtual string ChAllowanceflag { get; set; }
		
		/// <summary>
		/// 折讓单号
		/// </summary>
        public virtual string ChAllowanceno { get; set; }
		
		/// <summary>
		/// 折讓金额
		/// </summary>
        public virtual decimal NumAllowance { get; set; }
		
		/// <summary>
		/// 原flowid
		/// </summary>
        public virtual int IntOldid { get; set; }
		
        /// <summary>
        /// Non-nullable, so an unset value is stored as 0 rather than null.
        /// </summary>
        public virtual decimal NumChangamt { get; set; }
		
        /// <summary>
        /// Unlike NumPriceOrg this one is nullable, so null and 0 stay distinct when reading or
        /// writing.
        /// </summary>
        public virtual decimal? NumPriceOrg1 { get; set; }
		
        /// <summary>
        /// Single-character flag, mapped with a length of 1.
        /// </summary>
        public virtual string ChPageflag { get; set; }
		
        /// <summary>
        /// Stored in vch_posno, which differs from the property name, so column-name lookups must
        /// use the mapped name.
        /// </summary>
        public virtual string PosNo { get; set; }
		
		/// <summary>
		/// 整單折扣(1) / 菜品折扣(0)
		/// </summary>
        public virtual string vch_reason { get; set; }
	}
}
