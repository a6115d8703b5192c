/*
 * Data carrier for an expense entry with PayAmt, reviewer, operator and status fields. The
 * constructor sets Status to "1" and Tag to an empty string. Other strings start null, IntFlowId
 * starts at 0 and DtOperDate starts at DateTime.MinValue.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// 档口费用实体类
    /// </summary>
    [Serializable]
    public class PlazaExpensesInfoModel
    {
        public PlazaExpensesInfoModel() {
            this.Status = "1";
            this.Tag = "";
        }
        public int IntFlowId { get; set; }

        public string PlazaNo { get; set; }

        public string ExpensesName { get; set; }

        public decimal PayAmt { get; set; }

        public string Reviewer { get; set; }

        public string OperId { get; set; }

        public DateTime DtOperDate { get; set; }

        public string Note { get; set; }

        public string Status { get; set; }

        public string Tag { get; set; }
    }
    
}
