/*
 * Data carrier for one commission line of a contract: a flow id, the contract code, a turnover
 * amount and a CommissionPercent; it holds no logic.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class PlazaCommissionDetailInfoModel
    {
        #region Model
        public int FlowId { get; set; }
        public string ContractNo { get; set; }
        public decimal Turnover { get; set; }
        /// <summary>
        /// 抽成比例（百分比）
        /// </summary>
        public decimal CommissionPercent { get; set; }
        #endregion
    }
}
