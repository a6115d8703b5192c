using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>
    /// Represents a store chain detail.
    /// </summary>
    [Serializable]
    public class ChainDetail : Branch.Core.Data.BaseEntity
    {
        #region 属性
        /// <summary>
        /// 獲取或設置 單號
        /// </summary>
        public virtual string SheetNo { get; set; }

        /// <summary>
        /// 門店編號
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 商品代碼
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 入庫價
        /// </summary>
        public virtual decimal StockPrice { get; set; }

        /// <summary>
        /// 上次配送數量
        /// </summary>
        public virtual decimal DistributionQty { get; set; }

        /// <summary>
        /// 庫存數量
        /// </summary>
        public virtual decimal Inventory { get; set; }

        /// <summary>
        /// 訂貨單位率
        /// </summary>
        public virtual decimal UnitRate { get; set; }

        /// <summary>
        /// 申請數量
        /// </summary>
        public virtual decimal Apply { get; set; }

        /// <summary>
        /// 已訂購
        /// </summary>
        public virtual decimal Already { get; set; }

        /// <summary>
        /// 適度庫存量
        /// </summary>
        public virtual decimal Aptitude { get; set; }

        /// <summary>
        /// 數量
        /// </summary>
        public virtual decimal Num { get; set; }

        /// <summary>
        /// 價格
        /// </summary>
        public virtual decimal Price { get; set; }

        /// <summary>
        /// 金額
        /// </summary>
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// 缺貨件(0:有庫存， 1:缺貨)
        /// </summary>
        public virtual string Stockflag { get; set; }

        /// <summary>
        /// 庫存在中心庫單位(小)
        /// </summary>
        public virtual decimal SalesUnit { get; set; }

        /// <summary>
        /// 中心庫庫存
        /// </summary>
        public virtual decimal StoreNum { get; set; }

        /// <summary>
        /// 門市庫存
        /// </summary>
        public virtual decimal ApplyInventory { get; set; }

        /// <summary>
        /// 集團內部訂單號
        /// </summary>
        public virtual string No { get; set; }

        /// <summary>
        /// 中心庫代碼
        /// </summary>
        public virtual string TransDeptNo { get; set; }

        /// <summary>
        /// 備註 - 保留本次與上次配送數量
        /// </summary>
        public virtual string DetailMemo { get; set; }

        /// <summary>
        /// 備註 - 是否有和中心庫訂貨單位不一致
        /// </summary>
        public virtual string DetailMemo1 { get; set; }

        /// <summary>
        /// 備註 - 是否有門店庫存
        /// </summary>
        public virtual string DetailMemo2 { get; set; }

        /// <summary>
        /// 處理標志。0:未處理 1:已處理。
        /// </summary>
        public virtual string Dealflag { get; set; }

        /// <summary>
        /// 訂貨備註
        /// </summary>
        public virtual string Reason { get; set; }
        #endregion

        /// <summary>
        /// Ctor
        /// </summary>
        public ChainDetail()
        {
        }
    }
}
