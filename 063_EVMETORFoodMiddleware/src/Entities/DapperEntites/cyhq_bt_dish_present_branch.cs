/*
 * Dapper.Contrib row type for cyhq_bt_dish_present_branch, pairing a flow ID with a branch number
 * and a ch_trans value.
 */
using System.Web;
using System.Data.SqlClient;
using Dapper;
using Dapper.Contrib;
using Dapper.Contrib.Extensions;


namespace EVMETOR.Food.Middleware.Entities.DapperEntites
{
    /// <summary>
    /// Unlike cyhq_bt_dish_present, no property here carries a [Key] attribute.
    /// </summary>
    [Table("cyhq_bt_dish_present_branch")]
    public class cyhq_bt_dish_present_branch
    {
        public cyhq_bt_dish_present_branch()
        { }
        #region Model
        /// <summary>
        /// 流水ID
        /// </summary>
        public long int_flowid { set; get; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string ch_branchno { set; get; }
        public string ch_trans { set; get; }
        #endregion
    }
}
