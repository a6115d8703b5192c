using System;
using System.ComponentModel.DataAnnotations;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using Newtonsoft.Json;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    /// <summary>
    /// 资大物料
    /// </summary>
    public class Material : BaseEntity
    {
        /// <summary>
        /// TaxRate, Max, Min and Price start at 0 rather than null, so a newly built material
        /// carries zero for them even though the properties are nullable. The other nullable
        /// amounts start as null.
        /// </summary>
        public Material()
        {
            TaxRate = 0;
            Max = 0;
            Min = 0;
            Price = 0;
        }

        /// <summary>
        /// 物料编码
        /// </summary>
        public virtual string MaterialNo { get; set; }
        /// <summary>
        /// 物料分店号
        /// </summary>
        public virtual string Subno { get; set; }
        /// <summary>
        /// 物料配送成本
        /// </summary>
        public virtual decimal? DefDeliveryPrice { get; set; }
        /// <summary>
        /// 物料名称
        /// </summary>
        public virtual string MaterialName { get; set; }
        /// <summary>
        /// 物料名称规格
        /// </summary>
        [JsonIgnore]
        public string MaterialNameAndSpec
        {
            // Computed, not virtual, and excluded from JSON. It appends the spec in parentheses,
            // so name "Flour" with spec "25kg" gives "Flour(25kg)". A null, empty or whitespace
            // spec returns the name unchanged, and a null name with spec "25kg" gives "(25kg)".
            get
            {
                var r = MaterialName;
                if (!string.IsNullOrWhiteSpace(Spec))
                {
                    r = r + "(" + Spec + ")";
                }
                return r;
            }
        }
        /// <summary>
        /// 物料名称拼音
        /// </summary>
        public virtual string Spell { get; set; }
        /// <summary>
        /// 物料规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 物料大类
        /// </summary>
        public virtual string MaterialSeriesNo { get; set; }
        /// <summary>
        /// 物料类型
        /// </summary>
        public virtual string MaterialTypeNo { get; set; }
        /// <summary>
        /// 中类
        /// </summary>
        public virtual string Sendunitno { get; set; }
        /// <summary>
        /// 中类换算率
        /// </summary>
        public virtual decimal? Sendrate { get; set; }
        /// <summary>
        /// 物料库存单位
        /// </summary>
        public virtual string MaterialStockunitNo { get; set; }
        /// <summary>
        /// 物料换算率
        /// </summary>
        public virtual decimal? MaterialUnitRate { get; set; }
        /// <summary>
        /// 小类
        /// </summary>
        public virtual string Minunitno { get; set; }
        /// <summary>
        /// 小类换算率
        /// </summary>
        public virtual decimal? Minrate { get; set; }
        /// <summary>
        /// 主单位
        /// </summary>
        public virtual string MaterialUnitNo { get; set; }
        /// <summary>
        /// 物料销售单位
        /// </summary>
        public virtual string MaterialSalesUnitNo { get; set; }
        /// <summary>
        /// 最高
        /// </summary>
        public virtual decimal? Max { get; set; }
        /// <summary>
        /// 最低
        /// </summary>
        public virtual decimal? Min { get; set; }
        /// <summary>
        /// 后勤仓库标志
        /// </summary>
        public virtual string Store2flag { get; set; }
        /// <summary>
        /// 自动减库存标志
        /// </summary>
        public virtual string Autosubtract { get; set; }
        /// <summary>
        /// 门店盘点标志
        /// </summary>
        public virtual string Half { get; set; }
        /// <summary>
        /// 停用标志
        /// </summary>
        public virtual string Stopflag { get; set; }
        /// <summary>
        /// 标准进价
        /// </summary>
        public virtual decimal? Price { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        public virtual string ProviderNo { get; set; }
        /// <summary>
        /// 是否可下放
        /// </summary>
        public virtual string Downflag { get; set; }
        /// <summary>
        /// 物料库存类别
        /// </summary>
        public virtual string Stock { get; set; }
        /// <summary>
        /// 回转库存
        /// </summary>
        public virtual string Backnum { get; set; }
        /// <summary>
        /// 验收验货标识
        /// </summary>
        public virtual string Ygyh { get; set; }
        /// <summary>
        /// 物料计划进度标志
        /// </summary>
        public virtual string Planflag { get; set; }
        /// <summary>
        /// 计斤标志
        /// </summary>
        public virtual string Kiloflag { get; set; }
        /// <summary>
        /// 物料交易标志
        /// </summary>
        public virtual string Transflag { get; set; }
        /// <summary>
        /// 自用物料标志
        /// </summary>
        public virtual string Stockselfflag { get; set; }
        /// <summary>
        /// 默认部门
        /// </summary>
        public virtual string Deptno { get; set; }
        /// <summary>
        /// 库存价
        /// </summary>
        public virtual decimal? StockPrice { get; set; }
        /// <summary>
        /// 物料开立库房
        /// </summary>
        public virtual string Defaultdept { get; set; }
        /// <summary>
        /// 门店可加工标志
        /// </summary>
        public virtual string BranchProcessable { get; set; }
        /// <summary>
        /// 进项税率
        /// </summary>
        public virtual decimal? TaxRate { get; set; }
        /// <summary>
        /// 是否有保质期 (1 有,0没有)
        /// </summary>
        public virtual string IsValidity { get; set; }
        /// <summary>
        /// 保质期 - 数字
        /// </summary>
        public virtual decimal? ShelfLife { get; set; }
        /// <summary>
        /// 保质期单位 - 年 月 周 天 时 分
        /// </summary>
        public virtual string ValidityUnit { get; set; }
        /// <summary>
        /// 预警天数
        /// </summary>
        public virtual decimal? LabelValidWarn { get; set; }
        /// <summary>
        /// 强制标签有效期
        /// </summary>
        public virtual decimal? LabelValidValue { get; set; }
    }
}
