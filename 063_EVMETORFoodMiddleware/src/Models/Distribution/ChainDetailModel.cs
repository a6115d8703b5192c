/*
 * Holds one material line of a head-office order or receiving document: quantities at several
 * stock levels, unit conversion rates, price and amount, flags and memos, keyed by sheet, branch
 * and material. Most members wrap private fields, and the extra region adds display data for the
 * material and branch plus a few read-only computed values. DifferenceQty and DifferenceAmount are
 * worked out from StockQty, AlreadyQty and Price on each read, and MaterialAttribute picks a
 * category label from Transflag and Half. Stored values such as Amount are never recalculated from
 * Qty and Price here.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Distribution
{
    /// <summary>
    /// 总部订货/入库--明细数据模型
    /// </summary>
    [Serializable]
    public class ChainDetailModel : BaseViewModel
    {
        /// <summary>
        /// _targetcode and _transflag are declared with _sheetno but back the Target and Transflag
        /// properties in the extra region.
        /// </summary>
        private string _sheetno, _targetcode,_transflag;
        private decimal _alreadyqty, _stockqty;
        private int _id;
        private string _branchno;
        private string _planflag, _materialno;
        private decimal _inventory, _stockprice;
        private decimal _receiveamount;
        private decimal _storeqty;
        /// <summary>
        /// Qty, ApplyQty, AlreadyQty, StockQty and the other quantities are independent decimals.
        /// The class applies no unit conversion between them, so UnitRate and SalesUnit are only
        /// carried along for callers.
        /// </summary>
        private decimal _qty, _applyqty;
        private decimal _apply_inventory;
        private string _exceptionreason;
        private decimal _inventoryqty, _unitrate;
        private string _transstockno;
        private decimal _price, _amount;
        private string _stockflag,_stockno,_detailmemo,_detailmemo1,_detailmemo2,_dealflag,_differencereason;
        /// <summary>
        /// _aptitude backs AptitudeQty, and _valid_date and _sendrate back ValidDate and Sendrate;
        /// these field names differ from their property names.
        /// </summary>
        private decimal _salesunit, _aptitude;
        private DateTime _valid_date;
        /// <summary>
        /// Sendrate is the only nullable decimal among the private fields, so an unknown rate reads
        /// null rather than 0.
        /// </summary>
        private decimal? _sendrate;
        /// <summary>
        /// 采购单编号
        /// </summary>
        public virtual string SheetNo
        {
            set { _sheetno = value; }
            get { return _sheetno; }
        }
        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string BranchNo
        {
            set { _branchno = value; }
            get { return _branchno; }
        }
        /// <summary>
        /// 物料编码
        /// </summary>
        public virtual string MaterialNo
        {
            set { _materialno = value; }
            get { return _materialno; }
        }
        /// <summary>
        /// 标识
        /// </summary>
        public virtual int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        public virtual decimal StockPrice
        {
            set { _stockprice = value; }
            get { return _stockprice; }
        }//加权价
        public virtual decimal StockQty
        {
            set { _stockqty = value; }
            get { return _stockqty; }
        }  //总部库存
        public virtual decimal InventoryQty
        {
            set { _inventoryqty = value; }
            get { return _inventoryqty; }
        }//中心库存
        /// <summary>
        /// UnitRate and MaterialUnitRate are stored separately. The non-nullable UnitRate reads 0
        /// when unset, so callers that divide by it have to guard against zero.
        /// </summary>
        public virtual decimal UnitRate
        {
            set { _unitrate = value; }
            get { return _unitrate; }
        }  //转换率=物料单位转换率
        public virtual decimal ApplyQty
        {
            set { _applyqty = value; }
            get { return _applyqty; }
        }  //发送数量
        /// <summary>
        /// AlreadyQty is subtracted from StockQty in DifferenceQty. For example, StockQty 10 and
        /// AlreadyQty 7.5 give a DifferenceQty of 2.5, and with Price 4 DifferenceAmount is 10. If
        /// AlreadyQty is larger than StockQty, both figures go negative.
        /// </summary>
        public virtual decimal AlreadyQty
        {
            set { _alreadyqty = value; }
            get { return _alreadyqty; }
        }  //订货数量
        /// <summary>
        /// AptitudeQty reads and writes _aptitude, and nothing here compares it with the ordered or
        /// sent quantities.
        /// </summary>
        public virtual decimal AptitudeQty
        {
            set { _aptitude = value; }
            get { return _aptitude; }
        }  //资质数量
        /// <summary>
        /// 单位数量
        /// </summary>
        public virtual decimal Qty
        {
            set { _qty = value; }
            get { return _qty; }
        }
        /// <summary>
        /// 单价
        /// </summary>
        public virtual decimal Price
        {
            set { _price = value; }
            get { return _price; }
        }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amount
        {
            // Amount is stored as set and is not kept equal to Qty times Price, which matters when
            // DifferenceAmount, based on Price, is shown next to it.
            set { _amount = value; }
            get { return _amount; }
        }
        /// <summary>
        /// 串成本标志
        /// </summary>
        public virtual string StockFlag
        {
            set { _stockflag = value; }
            get { return _stockflag; }
        }
        /// <summary>
        /// 销售单位转换率
        /// </summary>
        public virtual decimal SalesUnit
        {
            set { _salesunit = value; }
            get { return _salesunit; }
        }
        /// <summary>
        /// 门店门店库存
        /// </summary>
        public virtual decimal StoreQty
        {
            set { _storeqty = value; }
            get { return _storeqty; }
        }
        /// <summary>
        /// 中心库存
        /// </summary>
        public virtual decimal Inventory
        {
            set { _inventory = value; }
            get { return _inventory; }
        }

        /// <summary>
        /// 审单库存
        /// </summary>
        public virtual decimal ApplyInventory
        {
            set { _apply_inventory = value; }
            get { return _apply_inventory; }
        }
        /// <summary>
        /// 异常原因
        /// </summary>
        public virtual string ExceptionReason
        {
            set { _exceptionreason = value; }
            get { return _exceptionreason; }
        }
        public virtual string TransStockNo
        {
            set { _transstockno = value; }
            get { return _transstockno; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string DetailMemo
        {
            set { _detailmemo = value; }
            get { return _detailmemo; }
        }
        /// <summary>
        /// 备注1
        /// </summary>
        public virtual string DetailMemo1
        {
            set { _detailmemo1 = value; }
            get { return _detailmemo1; }
        }
        /// <summary>
        /// 备注2
        /// </summary>
        public virtual string DetailMemo2
        {
            set { _detailmemo2 = value; }
            get { return _detailmemo2; }
        }
        /// <summary>
        /// 处理标识
        /// </summary>
        public virtual string DealFlag
        {
            set { _dealflag = value; }
            get { return _dealflag; }
        }
        /// <summary>
        /// 差价原因
        /// </summary>
        public virtual string DifferenceReason
        {
            set { _differencereason = value; }
            get { return _differencereason; }
        }
        #region 附加数据项       
        public int xh { set; get; }
        /// <summary>
        /// 物料简称
        /// </summary>
        public string MaterialShortName { get; set; }
        /// <summary>
        /// 物料全称
        /// </summary>
        public string MaterialName { get; set; }
        /// <summary>
        /// 物料规格
        /// </summary>
        public string MaterialSpec { get; set; }
        /// <summary>
        /// 库存单位代码
        /// </summary>
        public string StockUnitNo { get; set; }
        /// <summary>
        /// 库存单位
        /// </summary>
        public string StockUnit { get; set; }
        /// <summary>
        /// 配送单位
        /// </summary>
        public string DeliveryUnit { get; set; }
        /// <summary>
        /// 配送单位代码
        /// </summary>
        public string DeliveryUnitNo { get; set; }
        /// <summary>
        /// 差异数量
        /// </summary>
        public decimal DifferenceQty { get { return StockQty - AlreadyQty; } }
        /// <summary>
        /// 差异金额
        /// </summary>
        public decimal DifferenceAmount { get { return DifferenceQty * Price; } }

        /// <summary>
        /// 门店名称
        /// </summary>
        public virtual string BranchName { get; set; }
        /// <summary>
        /// 对账门店编码
        /// </summary>
        public virtual string Target
        {
            // Target and Transflag sit in the extra region but, unlike its auto-properties, wrap
            // private fields declared at the top of the class.
            set { _targetcode = value; }
            get { return _targetcode; }
        }
        /// <summary>
        /// 直配标识
        /// </summary>
        public virtual string Transflag
        {
            set { _transflag = value; }
            get { return _transflag; }
        }
        /// <summary>
        /// 配送计划标识
        /// </summary>
        public virtual string Planflag
        {
            set { _planflag = value; }
            get { return _planflag; }
        }
        /// <summary>
        /// 加工标识
        /// </summary>
        public virtual string Half { set; get; }  //加工标识
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string StockNo
        {
            set { _stockno = value; }
            get { return _stockno; }
        }
        /// <summary>
        /// 采购数量
        /// </summary>
        public virtual decimal ReceiveAmount
        {
            // ReceiveAmount is a plain decimal store, and the code does not tie it to Amount or
            // Qty.
            set { _receiveamount = value; }
            get { return _receiveamount; }
        }

        /// <summary>
        /// 分类名称
        /// </summary>
        public virtual string SgelvesName { get; set; }//分类名称
        /// <summary>
        /// 参考成本价受控差异
        /// </summary>
        public virtual decimal MaxPrice2 { get; set; }
        /// <summary>
        /// 参考成本价受控差异
        /// </summary>
        public virtual decimal MinPrice2 { get; set; }
        /// <summary>
        /// 物料类别:统配、直配、加工
        /// </summary>
        public virtual string MaterialAttribute
        {
            // Transflag is checked first, so a line with Transflag Y gets the direct-delivery
            // label even when Half is also Y. The processing label needs Half Y with Transflag not
            // Y. The unified-delivery label needs both flags exactly N. Any other mix, including
            // nulls, gives an empty string.
            get
            {
                // Putting the "Y" literal first means a null Transflag or Half simply fails the
                // test instead of throwing.
                if ("Y".Equals(this.Transflag))
                {
                    return "直配";
                }
                else if ("Y".Equals(this.Half))
                {
                    return "加工";
                }
                else if ("N".Equals(this.Transflag) && "N".Equals(this.Half))
                {
                    // Both flags must be exactly N here; for example, Transflag N with Half null
                    // falls through to the empty string.
                    return "统配";
                }
                else
                {
                    return string.Empty;
                }
            }
        }//物料类别:统配、直配、加工
        /// <summary>
        /// CalloutNum, ProcurementNum and ProcessNum are plain stored stock figures, separate from
        /// StockQty, InventoryQty and Inventory above, and nothing here relates them.
        /// </summary>
        public virtual decimal CalloutNum { set; get; }//配送中心库存
        public virtual decimal ProcurementNum { set; get; }//交付中心库存
        public virtual decimal ProcessNum { set; get; }//加工单自产库存
        /// <summary>
        /// ValidDate is a non-nullable DateTime, so a line with no arrival date reads
        /// DateTime.MinValue.
        /// </summary>
        public virtual DateTime ValidDate { set { _valid_date = value; } get { return _valid_date; } }//到货日期
        public virtual decimal? Sendrate { set { _sendrate = value; } get { return _sendrate; } }//配送率
        /// <summary>
        /// 物料单位转换率
        /// </summary>
        public virtual decimal? MaterialUnitRate { set; get; }

        /// <summary>
        /// 参考成本价
        /// </summary>
        public virtual decimal ReferencePrice { set; get; }

        /// <summary>
        /// ProviderNo and the sp-prefixed members are plain auto-properties; spSJ is nullable, so a
        /// missing time reads null.
        /// </summary>
        public virtual string ProviderNo { get; set; }//供应商编码
        /// <summary>
        /// 商品码
        /// </summary>
        public virtual string spBM { set; get; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public virtual string spR { set; get; }
        /// <summary>
        /// 商品时间
        /// </summary>
        public virtual DateTime? spSJ { set; get; }
        #endregion        
    }
}
