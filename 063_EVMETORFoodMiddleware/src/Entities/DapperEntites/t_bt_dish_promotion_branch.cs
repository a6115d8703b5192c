/*
 * Dapper.Contrib row type for t_bt_dish_promotion_branch, linking a promotion sheet number to a
 * branch number with a ch_trans state.
 */
using System.Web;
using System.Data.SqlClient;
using Dapper;
using Dapper.Contrib;
using Dapper.Contrib.Extensions;


namespace EVMETOR.Food.Middleware.Entities.DapperEntites
{
    [Table("t_bt_dish_promotion_branch")]
    public class t_bt_dish_promotion_branch
    {
        public t_bt_dish_promotion_branch()
        { }
        #region Model
        /// <summary>
        /// 方案编号
        /// </summary>
        public string ch_sheetno { set; get; }
        /// <summary>
        /// No property carries [Key]; ch_sheetno and ch_branchno are the only identifying columns
        /// shown.
        /// </summary>
        public string ch_branchno { set; get; }
        /// <summary>
        /// 菜状态
        /// </summary>
        public string ch_trans { set; get; }
        #endregion
    }
}
