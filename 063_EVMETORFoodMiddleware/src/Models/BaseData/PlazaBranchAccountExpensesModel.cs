using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 商户对账单
    /// </summary>
    [Serializable]
    public class PlazaBranchAccountExpensesModel
    {
        /// <summary>
        /// 对账类型 1档口对账 2食堂对账
        /// </summary>
        public string ExpensesType { get; set; }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsChecked { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }
        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        /// ActingCollectAmt and TurnoverAmt carry no summary. PlazaNeedPayAmt below is computed
        /// from ActingCollectAmt.
        /// </summary>
        public decimal ActingCollectAmt { get; set; }
        public decimal TurnoverAmt { get; set; }
        /// <summary>
        /// 档口应收金额
        /// </summary>
        public decimal PlazaNeedPayAmt => ActingCollectAmt - PayAmt;
        /// <summary>
        /// 合同编号
        /// </summary>
        public string ContractNo { get; set; }
        /// <summary>
        /// 结算编号
        /// </summary>
        public string SettlementNo { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime DtBegin { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime DtEnd { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime DtOperDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Note { get; set; }
    }
}
