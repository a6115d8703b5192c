using System;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.DistributionCenter
{
    /// <summary>
    /// 配送明细模型
    /// </summary>
    [Serializable]
    public class DcenterDetailModel : BaseViewModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DcenterDetailModel()
        {
            // Price, quantity and amount start at zero. Amount is stored, not computed from Qty
            // times Price.
            Price = Qty = Amount = 0;
        }

        #region 属性

        /// <summary>
        /// 名 voucher_no
        /// </summary>
        public virtual string VoucherNo { get; set; }

        /// <summary>
        /// 名 voucher_id
        /// </summary>
        public virtual int VoucherId { get; set; }

        /// <summary>
        /// 名 Material_no
        /// </summary>
        public virtual string MaterialNo { get; set; }

        /// <summary>
        /// 名 qty
        /// </summary>
        public virtual decimal Qty { get; set; }

        /// <summary>
        /// 名 price
        /// </summary>
        public virtual decimal Price { get; set; }

        /// <summary>
        /// amount
        /// </summary>
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// 名 unit_no
        /// </summary>
        public virtual string UnitNo { get; set; }

        /// <summary>
        /// 名 Memo
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 名 storage_no
        /// </summary>
        public virtual string StorageNo { get; set; }
        /// <summary>
        /// 仓库名称
        /// </summary>
        public virtual string StorageName { get; set; }

        /// <summary>
        /// 1510改，配送数
        /// </summary>
        public virtual decimal PurNum { get; set; }

        /// <summary>
        /// 物料名
        /// </summary>
        public virtual string MaterialName { get; set; }

        /// <summary>
        /// 采购单位
        /// </summary>
        public virtual string UnitName { get; set; }

        /// <summary>
        /// 计量单位
        /// </summary>
        public virtual string UnitName1 { get; set; }

        /// <summary>
        /// 物料规格
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        public virtual decimal NumStock { get; set; }

        /// <summary>
        /// 收货数量
        /// </summary>
        public virtual decimal GetGoodsNum { get; set; }
        /// <summary>
        /// 订货数量
        /// </summary>
        public virtual decimal NumQty { get; set; }

        /// <summary>
        /// 赠送数量
        /// </summary>
        public virtual decimal NumPresent { get; set; }

        /// <summary>
        /// 赠送单位
        /// </summary>
        public virtual string PresentUnitNo { get; set; }
        /// <summary>
        /// 赠送单位名称
        /// </summary>
        public virtual string PresentUnitName { get; set; }

        /// <summary>
        /// 库存单位
        /// </summary>
        public virtual string StockUnitNo { get; set; }
        /// <summary>
        /// 库存单位名称
        /// </summary>
        public virtual string StockUnitName { get; set; }

        /// <summary>
        /// 单位比率
        /// </summary>
        public virtual decimal? UnitRate { get; set; }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public virtual decimal PresentAmount
        {
            get
            {
                // Returns zero early when either factor is zero; otherwise this is gift quantity
                // times unit price, for example 3 × 2.50 = 7.50.
                if (NumPresent == decimal.Zero || Price == decimal.Zero) return decimal.Zero;

                return NumPresent * Price;
            }
        }

        /// <summary>
        /// 企配上传，收货数量
        /// </summary>
        public virtual decimal ReceiveQty { get; set; }
        /// <summary>
        /// 企配上传，收货金额
        /// </summary>
        public virtual decimal ReceiveAmount { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal NumAmount
        {
            get
            {
                // Order amount is ordered quantity times Price, for example 10 × 4.20 = 42.00; it
                // uses NumQty, not Qty, so it can differ from Amount.
                if (NumQty == decimal.Zero || Price == decimal.Zero) return decimal.Zero;

                return NumQty * Price;
            }
        }

        /// <summary>
        /// 名 rel_VoucherNo
        /// </summary>
        public virtual string RelVoucherNo { get; set; }

        /// <summary>
        /// 名 process_state
        /// </summary>
        public virtual string ProcessState { get; set; }

        //最高售价
        /// <summary>
        /// 名 MaxPrice2
        /// </summary>
        public virtual decimal MaxPrice2 { get; set; }
        //最低售价
        /// <summary>
        /// 名 MinPrice2
        /// </summary>
        public virtual decimal MinPrice2 { get; set; }

        #endregion
    }
}
