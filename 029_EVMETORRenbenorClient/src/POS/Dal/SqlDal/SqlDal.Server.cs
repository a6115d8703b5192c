using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Dal.SqlDal
{
    /// <summary>
    /// The server counterparts of the local (SqliteDal) item queries that ItemBll calls while
    /// connected: same columns, T-SQL, values as parameters.
    /// </summary>
    public partial class SqlDal
    {
        /// <summary>
        /// 打印机设置(t_sys_pos_printer)
        /// </summary>
        public DataTable GetPosPrinter(string prinerName)
        {
            return DBHelper.GetData("select * from t_sys_pos_printer where dev_name = @devName",
                new SqlParameter("@devName", prinerName ?? string.Empty));
        }

        /// <summary>
        /// 按助记码查询商品（门店价格、库存）；先精确后模糊
        /// </summary>
        public DataTable GetItemQureyDataByRem(string branchNo, string itemRem, bool IsZjmSaleEqualFirst, bool isZjmSaleLike, bool isLimit)
        {
            string sql = @" select {0} i.item_no, i.item_name, i.item_subno, i.item_rem, i.unit_no, i.item_size,
                                   item_brand = rtrim(i.item_brand), i.item_clsno,
                                   (select item_brandname from t_bd_item_brand where item_brandno = i.item_brand) as item_brandname,
                                   (select item_clsname from t_bd_item_cls where item_clsno = i.item_clsno) as item_clsname,
                                   dbo.fn_get_branch_price(i.item_no, 'sale_price', @branch_no) as sale_price,
                                   dbo.fn_get_branch_price(i.item_no, 'vip_price', @branch_no) as vip_price,
                                   isnull(s.stock_qty, 0.0) as stock_qty
                              from t_bd_item_info i
                              left join t_im_branch_stock s on s.item_no = i.item_no and s.branch_no = @branch_no
                             where i.sale_flag <> '2' and {1} ";
            sql = string.Format(sql, isLimit ? " top 100 " : "", "{0}");
            itemRem = SIString.TryStr(itemRem).Trim();
            if (IsZjmSaleEqualFirst)
            {
                DataTable dt = DBHelper.GetData(string.Format(sql, "ltrim(rtrim(i.item_rem)) = @item_rem"),
                    new SqlParameter("@branch_no", branchNo), new SqlParameter("@item_rem", itemRem));
                if (dt != null && dt.Rows.Count > 0)
                    return dt;
            }
            return DBHelper.GetData(string.Format(sql, "i.item_rem like @item_rem"),
                new SqlParameter("@branch_no", branchNo),
                new SqlParameter("@item_rem", (isZjmSaleLike ? "%" : "") + itemRem + "%"));
        }

        /// <summary>
        /// 各分店库存：商品编码、条码、自编码或助记码含 strfilter 的商品
        /// </summary>
        public DataTable GetQtyQureyData(string branchNo, string strfilter, bool isLimit)
        {
            string sql = string.Format(@" select {0} i.item_no, i.item_name, i.item_subno, b.branch_no, b.branch_name,
                                   (select top 1 item_barcode from t_bd_item_barcode where item_no = i.item_no) as item_barcode,
                                   isnull(s.stock_qty, 0) as stock_qty
                              from t_bd_item_info i
                              join t_im_branch_stock s on s.item_no = i.item_no
                              join t_bd_branch_info b on b.branch_no = s.branch_no
                             where b.branch_no like @branch_no
                               and (i.item_no like @filter or i.item_subno like @filter or i.item_rem like @filter
                                    or i.item_no in (select item_no from t_bd_item_barcode where item_barcode like @filter)) ", isLimit ? " top 100 " : "");
            return DBHelper.GetData(sql,
                new SqlParameter("@branch_no", "%" + SIString.TryStr(branchNo).Trim() + "%"),
                new SqlParameter("@filter", "%" + SIString.TryStr(strfilter).Trim() + "%"));
        }

        /// <summary>
        /// 商品在仓库的库存；没有库存记录为 0
        /// </summary>
        public decimal GetItemStockQty(string stockNo, string itemNo)
        {
            return SIString.TryDec(DBHelper.GetSingle("select stock_qty from t_im_branch_stock where branch_no = @branch_no and item_no = @item_no",
                new SqlParameter("@branch_no", stockNo), new SqlParameter("@item_no", itemNo)));
        }

        /// <summary>
        /// 按商品编号列表查询商品基本信息
        /// </summary>
        public DataTable GetItem(List<string> lstItemNo)
        {
            if (lstItemNo == null || lstItemNo.Count == 0)
                return null;
            List<SqlParameter> paras = new List<SqlParameter>();
            List<string> names = new List<string>();
            foreach (string itemNo in lstItemNo)
            {
                names.Add("@item_no" + paras.Count);
                paras.Add(new SqlParameter(names[names.Count - 1], itemNo));
            }
            return DBHelper.GetData("select * from t_bd_item_info where item_no in (" + string.Join(",", names) + ")", paras.ToArray());
        }

        /// <summary>
        /// 组合商品各成份在仓库的库存（child_item_no, stock_qty）
        /// </summary>
        public DataTable GetChildItemStockQty(string stockNo, string itemNo)
        {
            return DBHelper.GetData(@"select c.item_no as child_item_no, isnull(s.stock_qty, 0) as stock_qty
                                        from t_bd_item_combsplit c
                                        left join t_im_branch_stock s on s.item_no = c.item_no and s.branch_no = @branch_no
                                       where c.comb_item_no = @item_no",
                new SqlParameter("@branch_no", stockNo), new SqlParameter("@item_no", itemNo));
        }

        /// <summary>
        /// 一个可销售商品编码（非称重、非赠品、有售价）
        /// </summary>
        public string GetOneItemNo(string branchNo)
        {
            object itemNo = DBHelper.GetSingle(@"select top 1 item_no from t_bd_item_info
                                                  where sale_flag = '0' and measure_flag = '0'
                                                    and dbo.fn_get_branch_price(item_no, 'sale_price', @branch_no) <> 0",
                new SqlParameter("@branch_no", branchNo));
            return itemNo == null ? null : itemNo.ToString();
        }

        /// <summary>
        /// 该商品组是否支持刷卡：其中一个商品支持即可。The tree shows no column for this; the
        /// item's card flag is taken as t_bd_item_info.card_pay_flag = '1' (nothing calls
        /// ItemBll.IsCardPay yet).
        /// </summary>
        public bool IsCardPay(List<string> lstItemNo)
        {
            if (lstItemNo == null || lstItemNo.Count == 0)
                return false;
            List<SqlParameter> paras = new List<SqlParameter>();
            List<string> names = new List<string>();
            foreach (string itemNo in lstItemNo)
            {
                names.Add("@item_no" + paras.Count);
                paras.Add(new SqlParameter(names[names.Count - 1], itemNo));
            }
            return DBHelper.GetSingle("select count(1) from t_bd_item_info where card_pay_flag = '1' and item_no in ("
                + string.Join(",", names) + ")", paras.ToArray()).TryInt() > 0;
        }

        /// <summary>
        /// 所有小类编码和名称
        /// </summary>
        public List<t_bd_item_cls> GetAllClsInfo()
        {
            List<t_bd_item_cls> list = new List<t_bd_item_cls>();
            foreach (DataRow dr in DBHelper.GetData("select item_clsno, item_clsname from t_bd_item_cls").Rows)
                list.Add(new t_bd_item_cls { item_clsno = SIString.TryStr(dr["item_clsno"]), item_clsname = SIString.TryStr(dr["item_clsname"]) });
            return list;
        }

        /// <summary>
        /// 按调用方的条件查询商品（条件语句由调用方组好，同本地查询）
        /// </summary>
        public DataTable GetAllItemInfo(string filter)
        {
            string sql = "select * from t_bd_item_info";
            if (!string.IsNullOrEmpty(filter))
                sql += " where " + filter;
            return DBHelper.GetData(sql);
        }
    }
}
