/*
 * Pairs a material summary (number, name, required quantity) with detail rows. Each row carries
 * sheet, provider, units, quantity, price, amount and audit date. The constructor gives Details an
 * empty list so rows can be appended at once. The summary StockNum is a non-nullable decimal,
 * while the detail StockNum is nullable. Nothing here sums detail rows into the summary.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Core;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    [Serializable]
    public class StockMaterialDataModel : BaseViewModel
    {
        /// <summary>
        /// 物资编号
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 物资名称
        /// </summary>
        public virtual string MaterialName { get; set; }

        /// <summary>
        /// 所需物资数量
        /// </summary>
        public virtual decimal StockNum { get; set; }

        /// <summary>
        /// 物资明细表
        /// </summary>
        public IList<StockMaterialDetailDataModel> Details { get; set; }

        public StockMaterialDataModel()
        {
            Details = new List<StockMaterialDetailDataModel>();
        }
    }


    /// <summary>
    /// Unlike the summary class, this detail class has no Serializable attribute and no
    /// constructor. Amount is stored, not computed from Price and StockNum.
    /// </summary>
    public class StockMaterialDetailDataModel : BaseViewModel
    {
        public virtual string MaterialNo { get; set; }

        public virtual string MaterialName { get; set; }

        public virtual string Subno { get; set; }

        public virtual string Spec { get; set; }

        public virtual decimal? StockNum { get; set; }

        public virtual decimal? Price { get; set; }

        public virtual string StockNo { get; set; }

        public virtual string StockName { get; set; }

        public virtual string ProviderNo { get; set; }

        public virtual string ProviderName { get; set; }

        public virtual string UnitNo { get; set; }

        public virtual string UnitName { get; set; }

        public virtual string SendUnitNo { get; set; }

        public virtual string SendUnitName { get; set; }

        public virtual decimal? Amount { get; set; }  //金额

        public virtual DateTime? AuditDate { get; set; }


        public virtual string SheetNo { get; set; }
    }


}
