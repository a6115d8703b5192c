/*
 * Data carrier for a branch expense record with a status code and a display text derived from it.
 * The constructor sets Status to "1", so a fresh instance shows "正常".
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 门店费用实体类
    /// </summary>
    [Serializable]
    public class PlazaBranchExpensesModel
    {
        public PlazaBranchExpensesModel() {
            this.Status = "1";
        }
        /// <summary>
        /// 门店费用流水号
        /// </summary>
        public string ExpensesNo { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }
        /// <summary>
        /// 合同编号
        /// </summary>
        public string ContractNo { get; set; }
        public string SettlementNo { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        /// 应收款项
        /// </summary>
        public decimal IncomeDueAmt { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Note { get; set; }
        /// <summary>
        /// 操作人编号
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime DtOperDate { get; set; }
        /// <summary>
        /// 状态(0为无效,1为有效)
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Maps Status to text on each read: "1" gives "正常", "2" gives "作废", and anything else,
        /// including "0" and null, gives "未知". It has no setter, so deserializing into it is not
        /// possible.
        /// </summary>
        public string StatusShowTxt
        {
            get{ 
            // This starting value never survives, because the default branch assigns a label
            // whenever no case matches.
            string str = "正常";
                // A switch on a null string matches no case label and falls to default instead of
                // throwing.
                switch (Status)
                {
                    case "1":
                        str = "正常";
                        break;
                    case "2":
                        str = "作废";
                        break;
                    default:
                        str = "未知";
                        break;
                }
            return str;
            }
        }

    }
}
