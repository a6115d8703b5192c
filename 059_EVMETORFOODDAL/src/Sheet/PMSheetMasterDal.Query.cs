using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    public partial class PMSheetMasterDal
    {
        /// <summary>
        /// 主表连同供应商名称（sup_name）与分店名称（branch_name）
        /// </summary>
        public override DataTable GetMasterSheetDataBySheetNo(string sheetNo)
        {
            return DBHelper.GetData(@"select m.*, s.sup_name, b.branch_name from t_pm_sheet_master m
                                      left join t_bd_supcust_info s on s.supcust_no = m.supcust_no
                                      left join t_bd_branch_info b on b.branch_no = m.branch_no
                                      where m.sheet_no = @sheet_no", GetSheetParamete(sheetNo));
        }

        /// <summary>
        /// 采购订单是否已被引用（有单据以它为来源单号）
        /// </summary>
        public bool GetPOSheet(string voucherNo)
        {
            return Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_pm_sheet_master where voucher_no = @voucher_no",
                new SqlParameter("@voucher_no", voucherNo ?? string.Empty))) > 0;
        }

        /// <summary>
        /// 调拨（DO）引用要货单时：单据明细连同商品资料与发货方库存
        /// </summary>
        public DataTable GetPMDetailsBySheet(string sheet_no, string tobranchNo, string frombranchNo, string loginbranchNo)
        {
            return DBHelper.GetData(@"select d.*, i.item_name, i.item_subno, i.unit_no, i.item_size, isnull(s.stock_qty, 0) as stock_qty
                                      from t_pm_sheet_detail d
                                      left join t_bd_item_info i on i.item_no = d.item_no
                                      left join t_im_branch_stock s on s.item_no = d.item_no and s.branch_no = @from_branch
                                      where d.sheet_no = @sheet_no",
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty), new SqlParameter("@from_branch", frombranchNo ?? string.Empty));
        }

        /// <summary>
        /// 采购单明细，限本分店的单据
        /// </summary>
        public DataTable GetDetailsBySheetNo1(string sheet_no, string branch_no)
        {
            return DBHelper.GetData(@"select d.*, i.item_name, i.item_subno, i.unit_no, i.item_size
                                      from t_pm_sheet_detail d
                                      join t_pm_sheet_master m on m.sheet_no = d.sheet_no
                                      left join t_bd_item_info i on i.item_no = d.item_no
                                      where d.sheet_no = @sheet_no and m.branch_no = @branch_no",
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty), new SqlParameter("@branch_no", branch_no ?? string.Empty));
        }

        /// <summary>
        /// 商品资料左边的树：类别、品牌或供应商（type 为往来单位标志）
        /// </summary>
        public DataTable GetSelTypeTree(string type, ItemSelectType itemSel)
        {
            switch (itemSel)
            {
                case ItemSelectType.ItemCls:
                    return DBHelper.GetData("select item_clsno, item_clsname, cls_parent from t_bd_item_cls order by item_clsno");
                case ItemSelectType.ItemBrand:
                    return DBHelper.GetData("select item_brandno, item_brandname, brand_parent from t_bd_item_brand order by item_brandno");
                default:
                    return DBHelper.GetData("select supcust_no, sup_name from t_bd_supcust_info where supcust_flag = @flag order by supcust_no",
                        new SqlParameter("@flag", type ?? string.Empty));
            }
        }

        /// <summary>
        /// 可在要货终端订的商品（t_pm_app_item）
        /// </summary>
        public DataTable GetAppItem(string branchNo, string itemNo)
        {
            return DBHelper.GetData(@"select a.*, i.item_name, i.item_subno, i.unit_no, i.item_size, i.item_clsno, i.item_brand, i.main_supcust
                                      from t_pm_app_item a join t_bd_item_info i on i.item_no = a.item_no
                                      where a.branch_no = @branch_no and (@item_no = '' or a.item_no = @item_no)
                                      order by a.item_no",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@item_no", itemNo ?? string.Empty));
        }

        /// <summary>
        /// 同上，可按类别、品牌、供应商筛选，并可分页（totalCount 带回总行数）
        /// </summary>
        public DataTable GetAppItem(string branchNo, string itemNo, string clsNo, string brandNo, string supcustNo,
            int pageIndex, int pageSize, ref object totalCount, bool isPaging)
        {
            string where = @" from t_pm_app_item a join t_bd_item_info i on i.item_no = a.item_no
                              where a.branch_no = @branch_no and (@item_no = '' or a.item_no like @item_no + '%')
                                and (@cls_no = '' or i.item_clsno like @cls_no + '%')
                                and (@brand_no = '' or i.item_brand = @brand_no)
                                and (@supcust_no = '' or i.main_supcust = @supcust_no)";
            Func<SqlParameter[]> parms = () => new[]
            {
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@item_no", itemNo ?? string.Empty),
                new SqlParameter("@cls_no", clsNo ?? string.Empty), new SqlParameter("@brand_no", brandNo ?? string.Empty),
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty)
            };
            totalCount = DBHelper.GetSingle("select count(1)" + where, parms());
            DataTable dt = DBHelper.GetData("select a.*, i.item_name, i.item_subno, i.unit_no, i.item_size, i.item_clsno, i.item_brand, i.main_supcust"
                + where + " order by a.item_no", parms());
            if (!isPaging || pageSize <= 0)
            {
                return dt;
            }
            DataTable page = dt.Clone();
            for (int i = Math.Max(pageIndex - 1, 0) * pageSize; i < dt.Rows.Count && page.Rows.Count < pageSize; i++)
            {
                page.ImportRow(dt.Rows[i]);
            }
            return page;
        }

        /// <summary>
        /// 终端默认的可订商品（分店为 000 的设置）
        /// </summary>
        public DataTable GetDefaultItem()
        {
            return GetAppItem("000", string.Empty);
        }

        /// <summary>
        /// 加入（saveFlag 为 0）或改（其他值）终端可订商品，retMsg 带回提示
        /// </summary>
        public int SaveAppItem(t_bd_item_info item, string operId, string branchNo, int saveFlag, ref object retMsg)
        {
            SqlParameter[] parms =
            {
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@item_no", item.item_no ?? string.Empty),
                new SqlParameter("@oper_id", operId ?? string.Empty)
            };
            bool exists = Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_pm_app_item where branch_no = @branch_no and item_no = @item_no",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@item_no", item.item_no ?? string.Empty))) > 0;
            if (saveFlag == 0 && exists)
            {
                retMsg = "商品已存在";
                return 0;
            }
            retMsg = string.Empty;
            return DBHelper.ExecuteSql(exists
                ? "update t_pm_app_item set oper_id = @oper_id, oper_date = getdate() where branch_no = @branch_no and item_no = @item_no"
                : "insert into t_pm_app_item (branch_no, item_no, oper_id, oper_date) values (@branch_no, @item_no, @oper_id, getdate())", parms);
        }

        public int DelAppItem(string itemNo)
        {
            return DBHelper.ExecuteSql("delete from t_pm_app_item where item_no = @item_no", new SqlParameter("@item_no", itemNo ?? string.Empty));
        }
    }
}
