using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:PCBranchPriceDal (table t_pc_branch_price, key branch_no,item_no)
    /// </summary>
    public class PCBranchPriceDal : TableDal
    {
        public PCBranchPriceDal()
            : base(typeof(t_pc_branch_price), "branch_no", "item_no")
        {
        }

        /// <summary>
        /// 一个商品在各分店的价格
        /// </summary>
        public DataTable SelectBranchPrice(string item_no)
        {
            return DBHelper.GetData(@"select p.*, b.branch_name from t_pc_branch_price p left join t_bd_branch_info b on b.branch_no = p.branch_no
                                      where p.item_no = @item_no order by p.branch_no", new SqlParameter("@item_no", item_no ?? string.Empty));
        }
    }
}
