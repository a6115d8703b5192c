/*
 * Reads scale setup rows and item prices for one branch from SQL Server through DBHelper. GetList
 * joins the branch's scale rows with item info and branch prices. GetPSPrice returns one item's
 * current price, preferring an active special price over the branch sale price. Both methods pass
 * the branch and item numbers as bound parameters and keep no state between calls.
 */
using System.Data;
using System.Data.SqlClient;

namespace EVMETOR.ElectronicScale.DAL.StoreV8
{
    /// <summary>
    /// 写后台-电子秤数据
    /// </summary>
    public class RMBalanceBranchDal
    {
        /// <summary>
        /// 获取电子秤数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetList(string branchNo)
        {
            // The comma joins act as inner joins, so a scale row appears only when its item exists
            // in t_bd_item_info and has a price row for the same branch. flow is cast to INT
            // inside the query, so a flow value that is not a whole number makes the query fail.
            string sql = @"SELECT CAST(a.flow AS INT) as flow,a.id,a.weighing as weighing,a.partno,a.item_no,   
                                     a.usedate, a.bartype,b.unit_no AS unit, a.tare, a.packtype, a.packweight,a.packerror,  
                                     a.other1,a.other2,a.other3,a.other4,a.account,a.other5,a.other6,a.other7,
                                     a.other8, b.item_name,  b.item_subname, c.price, c.base_price,   c.sale_price,  
                                     b.item_subno,a.branch_no,b.change_price,b.en_dis
                                     FROM t_rm_balance_branch a,t_bd_item_info b,t_pc_branch_price c   
                                     WHERE a.item_no = b.item_no and a.branch_no = c.branch_no and a.item_no = c.item_no and a.branch_no = @branch_no";
            return DBHelper.GetData(sql, new SqlParameter("@branch_no", branchNo));
        }

        /// <summary>
        /// 获取单个商品的价格
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="itemNo">商品编码</param>
        /// <returns>返回商品价格</returns>
        public decimal GetPSPrice(string branchNo, string itemNo)
        {
            // ISNULL takes the lower of two candidates: the newest 'PS' special price valid today,
            // and the newest 'PE' one that also spans the current time of day. It falls back to
            // the branch sale_price only when neither exists. The weekday test reads the character
            // of week at position DATEPART(dw), which follows the server's DATEFIRST setting.
            // Dates are compared as yyyy-mm-dd text (style 121) and times as hh:mi:ss text (style
            // 108). Example: PS 8.50 and PE 7.90 both active give 7.90, and none active gives
            // sale_price.
            string cmdText = @"
                    select ISNULL
                    (
	                    (  
		                    select min(t3.spe_price)
		                    from
		                    (
			                    select t1.spe_price 
			                    from
			                    (
				                    select top 1 spe_price
				                    from t_rm_spec_price 
				                    where 
					                    branch_no = @branchNo and 
					                    item_no = @itemNo and special_type = '0' and 
					                    (substring(week, DATEPART(dw, getdate()), 1) = '1') and 
					                    (convert(char(10),getdate(),121) between start_date and end_date) and 
					                    (substring(other3,1,2) = 'PS') 
				                    order by flow_no desc
			                    )t1

			                    union

			                    select t2.spe_price 
			                    from
			                    (
				                    select top 1 spe_price
				                    from t_rm_spec_price 
				                    where 
					                    branch_no = @branchNo and 
					                    item_no = @itemNo and special_type = '0' and 
					                    (substring(week, DATEPART(dw, getdate()), 1) = '1') and 
					                    (convert(char(10),getdate(),121) between start_date and end_date) and 
					                    (substring(other3,1,2) = 'PE') and 
					                    ltrim(rtrim(begin_time)) <= convert(char(8),getdate(),108) and 
					                    ltrim(rtrim(end_time)) >= convert(char(8),getdate(),108)  			 
				                    order by flow_no desc
			                    )t2
		                    )t3
	                    )
	                    ,
	                    (
		                    select t_pc_branch_price.sale_price
		                    from t_bd_item_info left join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and rtrim(t_pc_branch_price.branch_no) = @branchNo)
		                    where 
			                    rtrim(t_bd_item_info.item_no)=@itemNo and
			                    t_bd_item_info.status in ('1','0') and 
			                    t_bd_item_info.status<>'2' and 
			                    ( t_bd_item_info.num3 = '1' or t_bd_item_info.num3 = '2' )
	                    )
                    ) as spe_price     
                    ";

            // Parameters are matched by name, so their order here need not follow the query text;
            // SIString.TryDec turns the scalar into the decimal result.
            object price = DBHelper.GetSingle(cmdText, new SqlParameter("@itemNo", itemNo),
                new SqlParameter("@branchNo", branchNo));
            return SIString.TryDec(price);
        }
    }
}
