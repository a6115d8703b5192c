using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:RMBalanceBranchDal (table t_rm_balance_branch, key branch_no,partno,id,item_no)
    /// </summary>
    public class RMBalanceBranchDal : TableDal
    {
        public RMBalanceBranchDal()
            : base(typeof(t_rm_balance_branch), "branch_no", "partno", "id", "item_no")
        {
        }

        /// <summary>
        /// 保存一个分店的条码秤商品：先删后插
        /// </summary>
        public bool SaveData(string branchNo, System.Collections.Generic.List<t_rm_balance_branch> listfunc)
        {
            return ReplaceRows("branch_no = @branch_no", new[] { new SqlParameter("@branch_no", branchNo ?? string.Empty) }, listfunc);
        }

        /// <summary>
        /// 一个分店的条码秤商品，带品名与售价
        /// </summary>
        public DataTable GetList(string branchNo)
        {
            return DBHelper.GetData(@"select b.*, i.item_name, i.item_subno, i.unit_no, i.sale_price from t_rm_balance_branch b
                                      left join t_bd_item_info i on i.item_no = b.item_no where b.branch_no = @branch_no order by b.partno, b.id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 秤用售价：分店价格，没有时为档案售价
        /// </summary>
        public decimal GetPSPrice(string branchNo, string itemNo)
        {
            object v = DBHelper.GetSingle(@"select isnull(p.sale_price, i.sale_price) from t_bd_item_info i
                                            left join t_pc_branch_price p on p.item_no = i.item_no and p.branch_no = @branch_no where i.item_no = @item_no",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@item_no", itemNo ?? string.Empty));
            return Number(v);
        }
    }
}
