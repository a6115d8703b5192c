/*
 * Pairs an operator ID with a branch code in two string auto-properties.
 */
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    public class OperBranchDataModel
    {
        public string OperID { get; set; }
        public string Branchno { get; set; }
    }
}
