/*
 * Holds one line of a sheet: a row for one material at one store under a sheet number, with
 * quantities, prices, flags and memo texts. ChainDetailMap maps it onto t_st_chain_detail. All
 * quantity and price members are non-nullable decimals, so an unset value reads as 0 rather than
 * null.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    [Serializable]
    public class ChainDetail : EVMETOR.Core.Data.BaseEntity
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string SheetNo { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// SheetNo, BranchNo and MaterialNo are the three properties ChainDetailMap marks with
        /// HasPrimaryKey.
        /// </summary>
        public virtual string MaterialNo { get; set; }
        /// <summary>
        /// Id is an ordinary optional column (int_id) and is not part of the key; it reads 0 when
        /// unset.
        /// </summary>
        public virtual int Id { get; set; }
        public virtual decimal StockPrice { get; set; }
        public virtual decimal StockQty { get; set; }
        public virtual decimal InventoryQty { get; set; }
        public virtual decimal UnitRate { get; set; }
        public virtual decimal ApplyQty { get; set; }
        public virtual decimal AlreadyQty { get; set; }
        public virtual decimal AptitudeQty { get; set; }
        public virtual decimal Qty { get; set; }
        public virtual decimal Price { get; set; }
        public virtual decimal Amount { get; set; }
        public virtual string StockFlag { get; set; }
        public virtual decimal SalesUnit { get; set; }
        public virtual decimal StoreQty { get; set; }
        public virtual decimal ApplyInventory { get; set; }
        /// <summary>
        /// Stored in column ch_no, two characters wide, so it holds a short code rather than free
        /// text.
        /// </summary>
        public virtual string ExceptionReason { get; set; }
        public virtual string TransStockNo { get; set; }
        public virtual string DetailMemo { get; set; }
        public virtual string DetailMemo1 { get; set; }
        public virtual string DetailMemo2 { get; set; }
        public virtual string DealFlag { get; set; }
        public virtual string DifferenceReason { get; set; }
    }

}
