/*
 * Data carrier for a branch account record with amounts, operator, status and tag. The constructor
 * sets Status to "1" and Tag to an empty string, so both are non-null on creation. All other
 * strings start null, and DtOperdate starts at DateTime.MinValue.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class PlazaBranchAccountManagementModel
    {
        public PlazaBranchAccountManagementModel() {
            this.Status = "1";
            this.Tag = "";
        }
        public bool IsChecked { get; set; }
        public int IntFlowid { get; set; }
        public string AccountPayno { get; set; }
        public string BranchNo { get; set; }
        public string BranchName { get; set; }
        public string ContractNo { get; set; }
        public decimal PayAmt { get; set; }
        public decimal IncomeDueAmt { get; set; }
        public string Note { get; set; }
        public string OperId { get; set; }
        public DateTime DtOperdate { get; set; }
        public string Status { get; set; }
        public string Tag { get; set; }
    }
}
