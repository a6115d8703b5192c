/*
 * Dapper.Contrib row type for t_bt_dish_promotion_detail: one dish and spec under a promotion
 * sheet number, with num_num holding either an amount or a present quantity.
 */
using System.Web;
using System.Data.SqlClient;
using Dapper;
using Dapper.Contrib;
using Dapper.Contrib.Extensions;


namespace EVMETOR.Food.Middleware.Entities.DapperEntites
{
    /// <summary>
    /// int_id is documented as the identity column yet carries no [Key] attribute.
    /// </summary>
    [Table("t_bt_dish_promotion_detail")]
    public class t_bt_dish_promotion_detail
    {
        public t_bt_dish_promotion_detail()
        { }
        #region Model
        /// <summary>
        /// 标识列
        /// </summary>
        public int int_id { set; get; }
        /// <summary>
        /// 金额/赠送数量
        /// </summary>
        public decimal num_num { set; get; }
        /// <summary>
        /// 方案编号
        /// </summary>
        public string ch_sheetno { set; get; }
        /// <summary>
        /// 打折菜规格
        /// </summary>
        public string vch_spec { set; get; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public string ch_dishno { set; get; }
        #endregion
    }
}
