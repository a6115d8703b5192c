/*
 * Dapper.Contrib row type for cyhq_bt_dish_present_details: one ordered dish and spec with a
 * quantity, tied to a present sheet by the string guid_flowid rather than by a numeric ID.
 */
using System.Web;
using System.Data.SqlClient;
using Dapper;
using Dapper.Contrib;
using Dapper.Contrib.Extensions;


namespace EVMETOR.Food.Middleware.Entities.DapperEntites
{
    /// <summary>
    /// No property is marked [Key], although int_flowID is documented as the identity column.
    /// </summary>
    [Table("cyhq_bt_dish_present_details")]
    public class cyhq_bt_dish_present_details
    {
        public cyhq_bt_dish_present_details()
        { }
        #region Model
        /// <summary>
        /// 标识列
        /// </summary>
        public long int_flowID { set; get; }
        /// <summary>
        /// 点菜数量
        /// </summary>
        public decimal num_qty { set; get; }
        /// <summary>
        /// 赠送单的guid
        /// </summary>
        public string guid_flowid { set; get; }
        /// <summary>
        /// 点菜菜品编号
        /// </summary>
        public string ch_dishno { set; get; }
        /// <summary>
        /// 点菜规格
        /// </summary>
        public string vch_spec { set; get; }
        #endregion
    }
}
