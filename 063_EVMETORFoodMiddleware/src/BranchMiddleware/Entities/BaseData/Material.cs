using Dapper;
using EVMETOR.Food.Branch.Core;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    /// <summary>
    /// 原料信息资料-selrofen_bt_material-Material
    /// </summary>
    [Serializable]
    public class Material : BaseEntity
    {
        /// <summary>
        /// 原料编号
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 子号数
        /// </summary>
        public virtual string Subno { get; set; }

        /// <summary>
        /// 原料名称
        /// </summary>
        public virtual string MaterialName { get; set; }

        /// <summary>
        /// 拼音
        /// </summary>
        public virtual string Spell { get; set; }

        /// <summary>
        /// 口味
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 原料情况
        /// </summary>
        public virtual string MaterialSeriesNo { get; set; }

        /// <summary>
        /// 原料系别编码
        /// </summary>
        public virtual string MaterialTypeNo { get; set; }

        /// <summary>
        /// 基本单位
        /// </summary>
        public virtual string MaterialUnitNo { get; set; }

        /// <summary>
        /// 库存单位
        /// </summary>
        public virtual string MaterialStockUnitNo { get; set; }

        /// <summary>
        /// 销售单位
        /// </summary>
        public virtual string MaterialSalesUnitNo { get; set; }

        /// <summary>
        /// 转换率
        /// </summary>
        public virtual decimal? MaterialUnitRate { get; set; }

        /// <summary>
        /// 最大库存
        /// </summary>
        public virtual decimal? Max { get; set; }

        /// <summary>
        /// 最小库存
        /// </summary>
        public virtual decimal? Min { get; set; }

        /// <summary>
        /// 二次加工材料
        /// </summary>
        public virtual string Store2Flag { get; set; }

        /// <summary>
        /// 自动拆零
        /// </summary>
        public virtual string AutoSubtract { get; set; }

        /// <summary>
        /// 半自动拆零
        /// </summary>
        public virtual string Half { get; set; }

        /// <summary>
        /// 可否停用
        /// </summary>
        public virtual string StopFlag { get; set; }

        /// <summary>
        /// 进货价格
        /// </summary>
        public virtual decimal? Price { get; set; }

        /// <summary>
        /// 供应商编号
        /// </summary>
        public virtual string ProviderNo { get; set; }

        /// <summary>
        /// 固定原料拒绝下传
        /// </summary>
        public virtual string DownFlag { get; set; }

        /// <summary>
        /// 库存量
        /// </summary>
        public virtual string Stock { get; set; }

        /// <summary>
        /// 补货量计算
        /// </summary>
        public virtual string Backnum { get; set; }

        /// <summary>
        /// 要求原因
        /// </summary>
        public virtual string Ygyh { get; set; }

        /// <summary>
        /// 采购计划
        /// </summary>
        public virtual string PlanFlag { get; set; }

        /// <summary>
        /// 注重斤数
        /// </summary>
        public virtual string KiloFlag { get; set; }

        /// <summary>
        /// 调货材料
        /// </summary>
        public virtual string TransFlag { get; set; }

        /// <summary>
        /// 自采标识
        /// </summary>
        public virtual string BranchSelfFlag { get; set; }

        /// <summary>
        /// 配送单位
        /// </summary>
        public virtual string DistributionUnitNo { get; set; }

        /// <summary>
        /// 配送单位和基本单位转换率
        /// </summary>
        public virtual decimal? SendRate { get; set; }

        /// <summary>
        /// 最小使用单位
        /// </summary>
        public virtual string MinUnitNo { get; set; }

        /// <summary>
        /// 最小使用单位和基本单位转化率
        /// </summary>
        public virtual decimal? MinRate { get; set; }

        /// <summary>
        /// 部门编号
        /// </summary>
        public virtual string DeptNo { get; set; }

        /// <summary>
        /// 财务计算价格
        /// </summary>
        public virtual decimal? StockPrice { get; set; }

        /// <summary>
        /// 默认领用部门
        /// </summary>
        public virtual string DefaultDept { get; set; }

        /// <summary>
        /// 有效加工标识
        /// </summary>
        public virtual string BranchProcessable { get; set; }
 
        /// <summary>
        /// Parameterless constructor that mappers use to create the record.
        /// </summary>
        public Material() : base() { }
    }

}
