using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 分店电子秤下发的商品（t_rm_balance_branch）
    /// </summary>
    public class RMBalanceBranchDal : EntityDal<t_rm_balance_branch>
    {
        public RMBalanceBranchDal() : base("flow") { }

        public DataTable GetList(string branchNo)
        {
            return DBHelper.GetData(@"select b.*, i.item_name, i.item_subno, i.sale_price from t_rm_balance_branch b
                                      left join t_bd_item_info i on i.item_no = b.item_no
                                      where b.branch_no = @branch_no order by b.partno, b.id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 分店售价，分店没有时取商品售价
        /// </summary>
        public decimal GetPSPrice(string branchNo, string itemNo)
        {
            return SIString.TryDec(DBHelper.GetSingle(@"select isnull((select sale_price from t_pc_branch_price where branch_no = @branch_no and item_no = @item_no),
                                                                       (select sale_price from t_bd_item_info where item_no = @item_no))",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@item_no", itemNo ?? string.Empty)));
        }

        /// <summary>
        /// 换掉分店的全部秤商品
        /// </summary>
        public bool SaveData(string branchNo, List<t_rm_balance_branch> listfunc)
        {
            return EntitySql.ReplaceRows("delete from t_rm_balance_branch where branch_no = @branch_no",
                new[] { new SqlParameter("@branch_no", branchNo ?? string.Empty) }, listfunc.Cast<IEntity>());
        }

        /// <summary>
        /// 分店在日期内销量最多的称重商品，取前 topNum 个
        /// </summary>
        public DataTable SelectTopSaleGoodsByBranchNo(string branchNo, string beginDate, string endDate, decimal topNum)
        {
            DataTable dt = DBHelper.GetData(@"select s.item_no, i.item_name, sum(s.sale_qnty) as sale_qnty
                                              from t_rm_saleflow s join t_bd_item_info i on i.item_no = s.item_no
                                              where s.branch_no = @branch_no and s.oper_date >= @begin_date and s.oper_date <= @end_date
                                                and i.measure_flag = '1'
                                              group by s.item_no, i.item_name
                                              order by sum(s.sale_qnty) desc",
                new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@begin_date", beginDate ?? string.Empty),
                new SqlParameter("@end_date", endDate ?? string.Empty));
            while (dt.Rows.Count > topNum)
            {
                dt.Rows.RemoveAt(dt.Rows.Count - 1);
            }
            return dt;
        }
    }
}
