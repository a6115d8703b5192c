/*
 * Holds one material line of a branch stock count: the book quantity, counted quantity, cost
 * price, opening stock and period movement totals, flags and audit data. Stored values wrap
 * private fields, and the extra region adds display data and read-only figures worked out on each
 * read. Diff is the counted quantity minus the book quantity. SysAmount, CheckAmount and
 * DiffAmount multiply the book, counted and difference quantities by CostPrice. CurrentCheckCost
 * and the movement totals are only stored, never derived here.
 */
using System;
namespace EVMETOR.Food.Middleware.Models.Stock
{
    [Serializable]
    public class PdDetailModel : BaseViewModel
    {
        #region Model
        /// <summary>
        /// _stockno is declared here, but its property StockNo sits in the extra region and is not
        /// virtual.
        /// </summary>
        private string _stockno;
        private string _branchno;
        private string _materialno;
        private decimal _sysnum;
        private decimal _checknum;
        private decimal _salesunitnum;
        private decimal _costprice;
        private decimal _currentcheckcost;
        private decimal _lastnum;
        private decimal _totalpurchasein;
        private decimal _totalpurchasereturn;
        private decimal _totaldrawoutqty;
        private decimal _totaldrawreturnqty;
        private decimal _totalwastewty;
        private string _store2flag;
        private string _autosubtract;
        private string _state;
        private decimal _salesunitchecknum;
        private string _stockflag;
        private string _auditing;
        private DateTime? _audit;
        private string _reason;
        private string _CheckNo;
        public virtual string BranchNo
        {
            set { _branchno = value; }
            get { return _branchno; }
        }//门店编码
        public virtual string CheckNo
        {
            set { _CheckNo = value; }
            get { return _CheckNo; }
        }
        public virtual string MaterialNo
        {
            set { _materialno = value; }
            get { return _materialno; }
        }//物料编码
        /// <summary>
        /// SysNum is the book side of Diff. Cur_SysNum is a separate stored value and is not used
        /// in any computed figure.
        /// </summary>
        public virtual decimal SysNum
        {
            set { _sysnum = value; }
            get { return _sysnum; }
        }//账面数量
        /// <summary>
        /// CheckNum drives Diff and CheckAmount, while SalesUnitNum and SalesUnitCheckNum are
        /// stored separately with no unit conversion here.
        /// </summary>
        public virtual decimal CheckNum
        {
            set { _checknum = value; }
            get { return _checknum; }
        }//盘点数量
        public virtual decimal SalesUnitNum
        {
            set { _salesunitnum = value; }
            get { return _salesunitnum; }
        }//销售单位数量
        /// <summary>
        /// CostPrice is the only price used in the computed amounts, so a zero price makes all
        /// three amounts zero.
        /// </summary>
        public virtual decimal CostPrice
        {
            set { _costprice = value; }
            get { return _costprice; }
        }//成本价
        public virtual decimal CurrentCheckCost
        {
            set { _currentcheckcost = value; }
            get { return _currentcheckcost; }
        }//盘点成本
        public virtual decimal LastNum
        {
            set { _lastnum = value; }
            get { return _lastnum; }
        }//期初库存
        /// <summary>
        /// The movement totals from LastNum to TotalWasteWty are plain stored values, and the class
        /// does not add them up into SysNum.
        /// </summary>
        public virtual decimal TotalPurchaseIn
        {
            set { _totalpurchasein = value; }
            get { return _totalpurchasein; }
        }//采购入库
        public virtual decimal TotalPurchaseReturn
        {
            set { _totalpurchasereturn = value; }
            get { return _totalpurchasereturn; }
        }//采购退货
        public virtual decimal TotalDrawOutQty
        {
            set { _totaldrawoutqty = value; }
            get { return _totaldrawoutqty; }
        }//领用出库
        public virtual decimal TotalDrawReturnQty
        {
            set { _totaldrawreturnqty = value; }
            get { return _totaldrawreturnqty; }
        }//领用退货
        public virtual decimal TotalWasteWty
        {
            set { _totalwastewty = value; }
            get { return _totalwastewty; }
        }//报废总量
        public virtual string Store2Flag
        {
            set { _store2flag = value; }
            get { return _store2flag; }
        }//加工原料盘点
        public virtual string AutoSubtract
        {
            set { _autosubtract = value; }
            get { return _autosubtract; }
        }//是否扣自制出库数据
        public virtual string State
        {
            set { _state = value; }
            get { return _state; }
        }//状态
        public virtual decimal SalesUnitCheckNum
        {
            set { _salesunitchecknum = value; }
            get { return _salesunitchecknum; }
        }//销售单位盘点数量
        public virtual string StockFlag
        {
            set { _stockflag = value; }
            get { return _stockflag; }
        }//是否串成本
        public virtual string Auditing
        {
            set { _auditing = value; }
            get { return _auditing; }
        }//审核人
        /// <summary>
        /// Audit is nullable and holds no date until the line is audited; OperDate in the extra
        /// region is non-nullable and reads DateTime.MinValue if unset.
        /// </summary>
        public virtual DateTime? Audit
        {
            set { _audit = value; }
            get { return _audit; }
        }//审核日期
        public virtual string Reason
        {
            set { _reason = value; }
            get { return _reason; }
        }//盘点异常原因
        #endregion Model
        #region 附加数据项        
        public virtual string DayCheckFlag { set; get; }
        public virtual string MaterialName { get; set; }
        public virtual string StockUnitName { set; get; }
        public virtual String Spec { set; get; }//规格

        /// <summary>
        /// A positive Diff means more was counted than booked; for example, CheckNum 8 and SysNum
        /// 10 give -2.
        /// </summary>
        public virtual decimal Diff{ get { return CheckNum - SysNum; } }//差异

        /// <summary>
        /// All three amounts use the same CostPrice. With CostPrice 3.5, SysNum 10 and CheckNum 8,
        /// the figures are 35, 28 and -7, so DiffAmount matches CheckAmount minus SysAmount.
        /// </summary>
        public virtual decimal SysAmount { get { return SysNum* CostPrice; } }//账面金额
        public virtual decimal CheckAmount { get { return CheckNum*CostPrice; } }//盘点金额
        public virtual decimal DiffAmount { get { return Diff* CostPrice; } }//差异金额

        public virtual decimal Cur_SysNum { get; set; }//当前账面量

        public string StockNo
        {
            get { return _stockno; }
            set { _stockno = value; }
        }
        public string StockName { set; get; }
        public DateTime OperDate { set; get; }
        public string SeriesNo { set; get; }
        public string TypeNo { set; get; }
        public string StockUnitNo { set; get; }
        /// <summary>
        /// TmpStockNum is a plain stored decimal with no link to the other quantities.
        /// </summary>
        public decimal TmpStockNum { set; get; }
        #endregion        
    }
}
