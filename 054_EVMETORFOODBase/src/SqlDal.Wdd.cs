using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// WeChat orders (微订单) on the server: t_order_bill_weixin holds one row per goods line of
    /// an order (GetWddInfo lists the orders with "select distinct"); IsDownload is the order's
    /// state: empty or 0 waiting, 1 settled at the till, 2 cancelled.
    /// </summary>
    public partial class SqlDal
    {
        /// <summary>
        /// One order's header fields (the same columns as the order list).
        /// </summary>
        public DataTable GetWddInfo(string branchNo, string sheetNo)
        {
            return DBHelper.GetData(@"select distinct sheet_no,orderman,ordertel,oper_date,a.address,openid,shopid,
                ver,pay_type,deal_type,card_id,paystatus,a.branch_no,b.branch_name,memo
                from t_order_bill_weixin a left join t_bd_branch_info b on a.branch_no = b.branch_no
                where a.sheet_no = @sheet_no and (@branch_no = '' or a.branch_no = @branch_no)",
                new SqlParameter("@sheet_no", sheetNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// Number of orders still waiting; an empty branch counts every branch.
        /// </summary>
        public DataTable GetWddNumInfo(string branchNo)
        {
            return DBHelper.GetData(@"select count(distinct sheet_no) from t_order_bill_weixin
                where (IsDownload is null or IsDownload = '0') and (@branch_no = '' or branch_no = @branch_no)",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// The goods lines of one order.
        /// </summary>
        public DataTable GetWddSaleRowInfo(string flowNo, string branchNo)
        {
            return DBHelper.GetData(@"select * from t_order_bill_weixin
                where sheet_no = @sheet_no and (@branch_no = '' or branch_no = @branch_no)",
                new SqlParameter("@sheet_no", flowNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// Marks the order settled at the till; returns the rows changed.
        /// </summary>
        public int UpdateWddInfo(string flowNo, string branchNo)
        {
            return DBHelper.ExecuteSql(@"update t_order_bill_weixin set IsDownload = '1'
                where sheet_no = @sheet_no and (@branch_no = '' or branch_no = @branch_no)",
                new SqlParameter("@sheet_no", flowNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// The order's state (0 waiting, 1 settled, 2 cancelled).
        /// </summary>
        public int GetWddDownladState(string flowNo)
        {
            return SIString.TryInt(DBHelper.GetSingle(@"select top 1 isnull(IsDownload, '0') from t_order_bill_weixin
                where sheet_no = @sheet_no", new SqlParameter("@sheet_no", flowNo ?? string.Empty)));
        }
    }
}
