/*
 * Holds one document line of a branch statement: which stock document it covers, how much was paid
 * against it and how much was written down, tied to the statement by BalanceNo. The Model region
 * wraps private fields. The extra-field region adds auto-properties such as the document amount,
 * the unpaid amount and the amounts paid or written down this time.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Distribution
{
    [Serializable]
    public class BranchBalanceDetailModel : BaseViewModel
    {
        private int _id;
        private string _branchno;
        private string _balanceno;
        /// <summary>
        /// PayAmount and Lessamt are nullable, so a line with no payment or write-down yet reads
        /// null rather than zero, and code that sums them has to handle null itself.
        /// </summary>
        private decimal? _payamount;
        private decimal? _lessamt;
        private string _stockno;
        private string _memo;
        #region Model
        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string BranchNo
        {
            set { _branchno = value; }
            get { return _branchno; }
        }
        /// <summary>
        /// 对账单编号
        /// </summary>
        public virtual string BalanceNo
        {
            set { _balanceno = value; }
            get { return _balanceno; }
        }
        public virtual int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string StockNo
        {
            set { _stockno = value; }
            get { return _stockno; }
        }
        /// <summary>
        /// 支付金额
        /// </summary>
        public virtual decimal? PayAmount
        {
            set { _payamount = value; }
            get { return _payamount; }
        }
        /// <summary>
        /// 已核减金额
        /// </summary>
        public virtual decimal? Lessamt
        {
            set { _lessamt = value; }
            get { return _lessamt; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo
        {
            set { _memo = value; }
            get { return _memo; }
        }

        #endregion Model

        #region 附加字段
        public virtual string Type { get; set; }//单据类型
        public virtual bool Selected { get; set; }//是否选中
        public virtual string BalaceFlag { get; set; }

        public virtual string TypeTemp { get; set; }//类型临时（物流配送、营业外支出）

        public virtual decimal Amount { get; set; }//单据金额

        /// <summary>
        /// UnpaidAmount, NumAlreadyPay and NumAlless are stored values, not computed from Amount,
        /// PayAmount or Lessamt, so whoever fills the model has to keep them consistent.
        /// </summary>
        public virtual decimal UnpaidAmount { set; get; }//未付款金额
        /// <summary>
        /// 本次已付金额
        /// </summary>
        public virtual decimal NumAlreadyPay { get; set; }
        /// <summary>
        /// 本次已核金额
        /// </summary>
        public virtual decimal NumAlless { get; set; }
        #region H5自助点餐
        /// <summary>
        /// Kind, PayFlag, BuckleRatio and RefundAmount are plain auto-properties that accept any
        /// value, and none of them is derived from the others.
        /// </summary>
        public virtual string Kind { get; set; }
        public virtual string PayFlag { get; set; }
        /// <summary>
        /// 扣补率
        /// </summary>
        public virtual decimal BuckleRatio { set; get; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public virtual decimal RefundAmount { set; get; }
        #endregion
        #endregion
    }
}
