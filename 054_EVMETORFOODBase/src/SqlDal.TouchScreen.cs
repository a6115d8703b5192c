using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Data;
using System.Data.SqlClient;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// Server counterparts of the touch-screen item and class pages of SqliteDal.Lookups (TouchScreenBll
    /// while connected): same tables, columns, order and paging.
    /// </summary>
    public partial class SqlDal
    {
        private const string ItemPageSelect = @" select t_bd_item_info.item_no,t_bd_item_info.item_name,{0}isnull(t_bd_base_code.code_name ,t_bd_item_info.unit_no) as unit_no,
                               isnull(t_pc_branch_price.sale_price,t_bd_item_info.sale_price) * 1.0 as sale_price from t_bd_item_info
                               left join t_pc_branch_price on (t_bd_item_info.item_no = t_pc_branch_price.item_no and t_pc_branch_price.branch_no = @branch_no)
                               left join t_bd_base_code on(t_bd_base_code.type_no='UN' and t_bd_base_code.code_id = t_bd_item_info.unit_no)
                               where (t_pc_branch_price.sale_flag = '0' or t_pc_branch_price.sale_flag = '' or t_pc_branch_price.sale_flag is null) ";

        private const string NoComponent = @" AND ltrim(rtrim(t_bd_item_info.item_no)) not in ( SELECT  t_bd_item_element.item_no FROM t_bd_item_element WHERE ( t_bd_item_element.branch_no = @branch_no
                             AND ( ltrim(rtrim(t_bd_item_element.comb_item_no)) IN ( SELECT ltrim(rtrim(item_no)) FROM t_bd_item_info WHERE t_bd_item_info.combine_sta = 'A' ))))";

        private static string ItemOrder(string orderBy)
        {
            switch (orderBy)
            {
                case "名称":
                    return " order by t_bd_item_info.item_name asc ";
                case "价格":
                    return " order by isnull(t_pc_branch_price.sale_price,t_bd_item_info.sale_price) asc ";
                default:
                    return " order by t_bd_item_info.item_no asc ";
            }
        }

        /// <summary>
        /// Rows start to start + size - 1 of dt; count is the whole row count.
        /// </summary>
        private static DataTable Slice(DataTable dt, int start, int size, out int count)
        {
            DataTable page = dt.Clone();
            for (int i = start; i < dt.Rows.Count && i < start + size; i++)
            {
                page.ImportRow(dt.Rows[i]);
            }
            count = dt.Rows.Count;
            return page;
        }

        public DataTable GetItemAllData(string branchNo, string orderBy, bool isNoComponent, bool isSetSaleCls)
        {
            string sql = string.Format(ItemPageSelect, "t_bd_item_info.item_rem,") + (isNoComponent ? NoComponent : "") + ItemOrder(orderBy);
            return DBHelper.GetData(sql, new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        public DataTable GetItemPage(string branchNo, string itemclsNo, int iStartPosition, int pageSize, out int count, string orderBy, bool isNoComponent)
        {
            return GetItemPage(branchNo, itemclsNo, iStartPosition, pageSize, out count, orderBy, isNoComponent, false);
        }

        /// <summary>
        /// isFresh keeps only the items with fresh_sque '1'.
        /// </summary>
        public DataTable GetItemPage(string branchNo, string itemclsNo, int iStartPosition, int pageSize, out int count, string orderBy, bool isNoComponent, bool isFresh)
        {
            string sql = string.Format(ItemPageSelect, "") + " and t_bd_item_info.item_clsno like @item_clsno "
                + (isNoComponent ? NoComponent : "") + (isFresh ? " AND t_bd_item_info.fresh_sque = '1'" : "") + ItemOrder(orderBy);
            DataTable dt = DBHelper.GetData(sql, new SqlParameter("@item_clsno", itemclsNo + "%"), new SqlParameter("@branch_no", branchNo ?? string.Empty));
            return Slice(dt, iStartPosition, pageSize, out count);
        }

        public DataTable GetClsPage(string itemclsNo, int pageIndex, int pageSize, out int count)
        {
            DataTable dt = DBHelper.GetData("select item_clsno,item_clsname from t_bd_item_cls where item_clsno like @item_clsno order by item_clsno asc",
                new SqlParameter("@item_clsno", itemclsNo + "%"));
            return Slice(dt, pageIndex * pageSize, pageSize, out count);
        }

        public DataTable GetBigClsPage(int pageIndex, int pageSize, out int count)
        {
            DataTable dt = DBHelper.GetData("select item_clsno,item_clsname from t_bd_item_cls where len(ltrim(rtrim(item_clsno))) = 2 order by item_clsno asc");
            return Slice(dt, pageIndex * pageSize, pageSize, out count);
        }

        public DataTable GetSaleClsPage(string pos_id, int pageIndex, int pageSize, out int count)
        {
            DataTable dt = DBHelper.GetData(@"select item_clsno,item_clsname from t_rm_salecls_info left join t_bd_item_cls
                on ltrim(rtrim(t_bd_item_cls.item_clsno)) = ltrim(rtrim(t_rm_salecls_info.big_cls)) and len(ltrim(rtrim(item_clsno))) = 2
                where t_rm_salecls_info.pos_id = @pos_id order by item_clsno asc",
                new SqlParameter("@pos_id", pos_id ?? string.Empty));
            return Slice(dt, pageIndex * pageSize, pageSize, out count);
        }

        public int GetSaleClsCount(string pos_id)
        {
            return Convert.ToInt32(DBHelper.GetSingle(@"select count(*) from t_rm_salecls_info a left join t_bd_item_cls b
                on ltrim(rtrim(b.item_clsno)) = ltrim(rtrim(a.big_cls)) and len(ltrim(rtrim(item_clsno))) = 2 where a.pos_id = @pos_id",
                new SqlParameter("@pos_id", pos_id ?? string.Empty)));
        }
    }
}
