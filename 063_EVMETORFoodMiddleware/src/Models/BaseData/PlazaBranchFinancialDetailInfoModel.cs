/*
 * Data carrier for one financial detail line, with amounts for collection, contract settlement,
 * branch expenses and account payments, optional dates, and a display label derived from
 * ExpensesType. No constructor runs, so ExpensesType may be null.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class PlazaBranchFinancialDetailInfoModel
    {
        /// <summary>
        /// 费用类型 1：合同结算、2：档口费用、3：财务付款
        /// </summary>
        public string ExpensesType { get; set; }
        /// <summary>
        /// Computed on each read and never stored. "1", "2" and "3" map to their labels, and any
        /// other value, including null or an empty string, gives "未知". Having no setter, the label
        /// always follows ExpensesType and cannot be written by a deserializer.
        /// </summary>
        public string ExpensesTypeTxt
        {
            get { 
                // The empty starting value is never returned, because the default branch always
                // assigns a label.
                string type = "";
                switch (ExpensesType)
                {
                    case "1":
                        type = "合同结算";
                        break;
                    case "2":
                        type = "档口费用";
                        break;
                    case "3":
                        type = "财务付款";
                        break;
                    default:
                        type = "未知";
                        break;
                }
                return type;
            }
        }

        /// <summary>
        /// 实际缴纳单号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal ActingCollectAmt { get; set; }
        /// <summary>
        /// 合同结算
        /// </summary>
        public decimal ContractCheckoutAmt { get; set; }
        /// <summary>
        /// 分店费用
        /// </summary>
        public decimal BranchExpensesAmt { get; set; }
        /// <summary>
        /// 档口帐户付款
        /// </summary>
        public decimal PlazaPayAmt { get; set; }
        /// <summary>
        /// 合同单号
        /// </summary>
        public string ContractNo { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? DtBegin { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? DtEnd { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? DtOperDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Note { get; set; }
    }
}
