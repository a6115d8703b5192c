using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.Processing;
using EVMETOR.Food.Middleware.Models.Pur;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
	/// 物料信息
	/// </summary>	
	[Serializable]
	public class MaterialModel : BaseViewModel
	{
		/// <summary>
		/// 物料代码
		/// </summary>		
		public virtual string MaterialNo {get;set;}
		/// <summary>
		/// 附属代码
		/// </summary>		
		public virtual string Subno {get;set;}
		/// <summary>
		/// 物料名称
		/// </summary>		
		public virtual string MaterialName {get;set;}
		/// <summary>
		/// 拼音简码
		/// </summary>		
		public virtual string Spell {get;set;}
		/// <summary>
		/// 规格
		/// </summary>		
		public virtual string Spec {get;set;}
		/// <summary>
		/// 物料系列种类代码
		/// </summary>		
		public virtual string MaterialSeriesNo {get;set;}
		/// <summary>
		/// 物料类别代码
		/// </summary>		
		public virtual string MaterialTypeNo {get;set;}
		/// <summary>
		/// 进货单位代码
		/// </summary>		
		public virtual string MaterialUnitNo {get;set;}
		/// <summary>
		/// 库存单位代码
		/// </summary>		
		public virtual string MaterialStockunitNo {get;set;}
		/// <summary>
		/// 销售单位代码
		/// </summary>		
		public virtual string MaterialSalesUnitNo {get;set;}
		/// <summary>
		/// 进货单位，库存单位，销货单位三者转换比
		/// </summary>		
		public virtual decimal? MaterialUnitRate {get;set;}
		/// <summary>
		/// 最大安全库存量
		/// </summary>		
		public virtual decimal? Max {get;set;}
		/// <summary>
		/// 最小安全库存量
		/// </summary>		
		public virtual decimal? Min {get;set;}
		/// <summary>
		/// 二级仓标志
		/// </summary>		
		public virtual string Store2flag {get;set;}
		/// <summary>
        /// 自动扣料
		/// </summary>		
		public virtual string Autosubtract {get;set;}
		/// <summary>
		/// 非自动扣料类
		/// </summary>		
		public virtual string Half {get;set;}
		/// <summary>
		/// 停用标志
		/// </summary>		
		public virtual string Stopflag {get;set;}
		/// <summary>
		/// 进货单价
		/// </summary>		
		public virtual decimal? Price {get;set;}
		/// <summary>
		/// 优先供应商
		/// </summary>		
		public virtual string ProviderNo {get;set;}
		/// <summary>
		/// 下发指武
		/// </summary>		
		public virtual string Downflag {get;set;}
		/// <summary>
		/// 库存计算方式
		/// </summary>		
		public virtual string Stock {get;set;}
		/// <summary>
		/// 退货偿付系数
		/// </summary>		
		public virtual string Backnum {get;set;}
		/// <summary>
		/// 原料药化标志
		/// </summary>		
		public virtual string Ygyh {get;set;}
        /// <summary>
        /// 计划采购参与标志
        /// </summary>		
        public virtual string Planflag { get; set; }
        /// <summary>
        /// 称重申报物料标志
        /// </summary>		
        public virtual string Kiloflag { get; set; }
        /// <summary>
        /// 物料转换列入盘点
        /// </summary>		
        public virtual string Transflag { get; set; }

        /// <summary>
        /// 门店自制
        /// </summary>		
        public virtual string Stockselfflag { get; set; }
        /// <summary>
        /// 配送中心出库单位
        /// </summary>		
        public virtual string Sendunitno { get; set; }
        /// <summary>
        /// 门店小单位
        /// </summary>		
        public virtual decimal? Sendrate { get; set; }
        /// <summary>
        /// 配送中心小单位
        /// </summary>		
        public virtual string Minunitno { get; set; }
        /// <summary>
        /// 门店小单位
        /// </summary>		
        public virtual decimal? Minrate { get; set; }
        /// <summary>
        /// 出库部门
        /// </summary>		
        public virtual string Deptno { get; set; }

        /// <summary>
        /// 实际成本单价
        /// </summary>		
        public virtual decimal? StockPrice { get; set; }
        /// <summary>
        /// 默认领用部门
        /// </summary>		
        public virtual string Defaultdept { get; set; }
        /// <summary>
        /// 可加工标志 Y,N
        /// </summary>		
        public virtual string BranchProcessable { get; set; }
        /// <summary>
        /// 保质期启用标志
        /// </summary>		
        public virtual string IsValidity { get; set; }
        /// <summary>
        /// 保质期
        /// </summary>		
        public virtual decimal? ShelfLife { get; set; }
        /// <summary>
        /// 保质期单位
        /// </summary>		
        public virtual string ValidityUnit { get; set; }

        /// <summary>
        /// 是否可以设置保质期
        /// </summary>		
        public virtual bool IsCanSettingValidity { get; set; }
        /// <summary>
        /// 指定库存限额仓库
        /// </summary>		
        public virtual string BindBranchWarehouseNo { get; set; }

        /// <summary>
        /// 标签效期预警方式
        /// </summary>		
        public virtual decimal? LabelValidWarn { get; set; }

        /// <summary>
        /// 普通物料默认标签价效期
        /// </summary>
        public virtual decimal? LabelValidValue { get; set; }

        /// <summary>
        /// 物料系列种类名称
        /// </summary>		
        public virtual string MaterialSeriesName { get; set; }
        /// <summary>
        /// 物料类别名称
        /// </summary>		
        public virtual string MaterialTypeName { get; set; }
        /// <summary>
        /// 进货单位名称
        /// </summary>		
        public virtual string MaterialUnitName { get; set; }
        /// <summary>
        /// 库存单位名称
        /// </summary>		
        public virtual string MaterialStockunitName { get; set; }
        /// <summary>
        /// 销售单位名称
        /// </summary>		
        public virtual string MaterialSalesUnitName { get; set; }
        /// <summary>
        /// 门店小单位
        /// </summary>		
        public virtual string MinunitName { get; set; }
        /// <summary>
        /// 配送中心出库单位
        /// </summary>		
        public virtual string SendUnitName { get; set; }

        /// <summary>
        /// 初始化停用是否为是否
        /// </summary>
        public virtual string StopflagText
        {
            // Only an exact, case-sensitive "Y" shows as yes; null, empty, "y" or any other value
            // shows as no.
            get
            {
                if (!string.IsNullOrEmpty(this.Stopflag) && this.Stopflag.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 初始化领用部门名称
        /// </summary>
        public virtual string DefaultdeptName { get; set; }

        /// <summary>
        /// 物料名称带拼音标志
        /// </summary>
        public virtual string MaterialNameSp { get; set; }

        /// <summary>
        /// 行Id
        /// </summary>
        public virtual long RowId { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal StockNum { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public virtual string ProviderName { get; set; }

        /// <summary>
        /// 进货价格
        /// </summary>
        public virtual decimal DeliveryPrice { get; set; }

        /// <summary>
        /// 实际进货单价
        /// </summary>
        public virtual decimal StorageStockPrice { get; set; }

        /// <summary>
        /// 参考成本
        /// </summary>
        public virtual decimal ReferencePrice { get; set; }

        /// <summary>
        /// 进货数量
        /// </summary>
        public virtual decimal Qty { get; set; }

        /// <summary>
        /// 默认进货价,加载物料时用于存储配送中心价格
        /// </summary>
        public virtual decimal? DefDeliveryPrice { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        public virtual decimal? TaxRate { get; set; }

        /// <summary>
        /// 分仓仓库采购价格
        /// </summary>
        public virtual string SgelvesName { get; set; }

        /// <summary>
        /// The price bounds 1 and 2 are plain holders; nothing in this class checks Min against
        /// Max.
        /// </summary>
        public virtual decimal MaxPrice1 { get; set; }
        public virtual decimal MinPrice1 { get; set; }
        public virtual decimal MaxPrice2 { get; set; }
        public virtual decimal MinPrice2 { get; set; }

        /// <summary>
        /// 默认供应商ID
        /// </summary>
        public virtual string DefaultSup { get; set; }

        /// <summary>
        /// 默认供应商名称
        /// </summary>
        public virtual string DefaultSupName { get; set; }

        /// <summary>
        /// 多配方用到的数据
        /// </summary>
        public virtual IList<MaterialHalfModel> RecipeData { get; set; }

        /// <summary>
        /// 所有供应商
        /// </summary>
        public virtual IList<MaterialPurchasePriceModel>PurchasePriceData{get;set;}

        /// <summary>
        /// 物料的配送单位与库存单位转换率
        /// </summary>
        public virtual decimal?outUnitQty{get;set;}

        /// <summary>
        /// 出入库单位换算
        /// </summary>
        public virtual decimal? MinRate { get; set; }
        /// <summary>
        /// 配送单位
        /// </summary>
        public virtual string DistributionUnitName { get; set; }

        /// <summary>
        /// 物料单位库存(数量等于库存)
        /// </summary>
        public virtual decimal? StockQty { get; set; }

        public virtual string SuplierNo { get; set; }

        public virtual string SuplierName { get; set; }

        /// <summary>
        /// 新增门店编号
        /// </summary>
        public virtual string AddBranchNos { get; set; }

        /// <summary>
        /// 添加列表选中所有门店
        /// </summary>
        public virtual string chkAllBranch { get; set; }



		#region 外部使用字段

        /// <summary>
        /// 初始化标志为是否-第一版使用
        /// </summary>
        public virtual string BranchProcessableText
        {
            get
            {
                // The same rule as the other yes/no texts: only an exact "Y" counts as yes.
                if (!string.IsNullOrEmpty(this.BranchProcessable) && this.BranchProcessable.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 初始化下发为是否
        /// </summary>
        public virtual string DownflagText
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Downflag) && this.Downflag.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 初始化统计标记为是否
        /// </summary>
        public virtual string StockText
        {
            get
            {
                // Stock is shown here as a yes/no flag, so any value other than "Y" shows as no.
                if (!string.IsNullOrEmpty(this.Stock) && this.Stock.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 初始化采购参与标志
        /// </summary>
        public virtual string PlanflagText
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Planflag) && this.Planflag.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 初始化物料转换是否列入盘点
        /// </summary>
        public virtual string TransflagText
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Transflag) && this.Transflag.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }

        /// <summary>
        /// 初始化非自动扣料类
        /// </summary>
        public virtual string HalfText
        {
            get
            {
                // Half marks materials that are not deducted automatically; "Y" shows as yes.
                if (!string.IsNullOrEmpty(this.Half) && this.Half.Equals("Y"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }
            }
        }
        #endregion
	}
}
