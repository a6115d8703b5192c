/*
 * Data carrier for a profit figure with its component amounts and optional period and operation
 * dates. ProfitAmt is stored rather than computed, so the class keeps no link between it and the
 * other amounts.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 档口盈亏测算实体类
    /// </summary>
    [Serializable]
    public class PlazaProfitInfoModel
    {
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
        public decimal PlazaExpensesAmt { get; set; }
        /// <summary>
        /// 盈亏
        /// </summary>
        public decimal ProfitAmt { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? DtBegin { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? DtEnd { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? DtOper { get; set; }
        /// <summary>
        /// Returns an empty string when DtOper is null. Otherwise it formats with the invariant
        /// culture, which keeps ":" as the time separator whatever the current culture is.
        /// </summary>
        public string DtOperTxt {
            get {
                if (!DtOper.HasValue)
                {
                    return "";
                }
                else
                {
                    return DtOper.Value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                }
            }
        }


    }
}
