using System;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:PMSheetMasterDal (sheet master t_pm_sheet_master, detail t_pm_sheet_detail)
    /// 门店申请的新商品（未审核）在 t_bd_appitem_info：商品资料的列，另加申请门店 branch_no
    /// </summary>
    public class PMSheetMasterDal : TableSheetDal
    {
        private static readonly TableDal _appItem = new TableDal("t_bd_appitem_info", typeof(t_bd_item_info), "item_no");

        private const string AppItemSelect = @"select a.*, c.item_clsname as clsname, b.item_brandname as brandname, s.sup_name as supname,
                                                 o.oper_name as operName, br.branch_name as branchName, a.vip_ralvibex_flag as ralvibex_flag
                                               from t_bd_appitem_info a
                                               left join t_bd_item_cls c on c.item_clsno = a.item_clsno
                                               left join t_bd_item_brand b on b.item_brandno = a.item_brand
                                               left join t_bd_supcust_info s on s.supcust_no = a.main_supcust
                                               left join t_sys_operator o on o.oper_id = a.new_oper_id
                                               left join t_bd_branch_info br on br.branch_no = a.branch_no
                                               where @branch_no like a.branch_no + '%'";

        public PMSheetMasterDal() : base(typeof(t_pm_sheet_master), "t_pm_sheet_detail") { }

        /// <summary>
        /// 主表连同供应商名称（sup_name）与机构名称（branch_name）
        /// </summary>
        public override DataTable GetMasterSheetDataBySheetNo(string sheetNo)
        {
            return DBHelper.GetData(@"select m.*, s.sup_name, b.branch_name from t_pm_sheet_master m
                                      left join t_bd_supcust_info s on s.supcust_no = m.supcust_no
                                      left join t_bd_branch_info b on b.branch_no = m.branch_no
                                      where m.sheet_no = @sheet_no", GetSheetParamete(sheetNo));
        }

        /// <summary>
        /// 订单是否已被引用（有单据以它为原单号）
        /// </summary>
        public bool GetPOSheet(string voucherNo)
        {
            return DBHelper.Exists("select count(1) from t_pm_sheet_master where voucher_no = @voucher_no",
                new SqlParameter("@voucher_no", voucherNo ?? string.Empty));
        }

        private DataTable DetailsWithStock(string sheet_no, string stock_no)
        {
            return DBHelper.GetData(@"select d.*, i.item_subno, i.item_name, i.unit_no, i.item_size, isnull(s.stock_qty, 0) as stock_qty
                                      from t_pm_sheet_detail d left join t_bd_item_info i on d.item_no = i.item_no
                                      left join t_im_branch_stock s on s.item_no = d.item_no and s.branch_no = @stock_no
                                      where d.sheet_no = @sheet_no",
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty), new SqlParameter("@stock_no", stock_no ?? string.Empty));
        }

        /// <summary>
        /// 单据明细，带该仓库的库存
        /// </summary>
        public DataTable GetDetailsBySheetNo1(string sheet_no, string stockNO)
        {
            return DetailsWithStock(sheet_no, stockNO);
        }

        /// <summary>
        /// 配送引用要货单：明细带发货机构的库存
        /// </summary>
        public DataTable GetPMDetailsBySheet(string sheet_no, string tobranchNo, string frombranchNo, string loginbranchNo)
        {
            return DetailsWithStock(sheet_no, string.IsNullOrEmpty(frombranchNo) ? loginbranchNo : frombranchNo);
        }

        /// <summary>
        /// 本机构申请的一个商品
        /// </summary>
        public DataTable GetAppItem(string branchNo, string itemNo)
        {
            return DBHelper.GetData(AppItemSelect + " and a.item_no = @item_no",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@item_no", itemNo ?? string.Empty));
        }

        /// <summary>
        /// 本机构申请的商品：关键字（编码、自编码、品名）、类别（前缀）、品牌、主供应商，totalCount 带回总行数
        /// </summary>
        public DataTable GetAppItem(string branchNo, string itemNo, string clsNo, string brandNo, string supcustNo, int pageIndex, int pageSize, ref object totalCount, bool isPaging)
        {
            DataTable dt = DBHelper.GetData(AppItemSelect + @" and (@item_no = '' or a.item_no like '%' + @item_no + '%' or a.item_subno like '%' + @item_no + '%' or a.item_name like '%' + @item_no + '%')
                                             and (@cls_no = '' or a.item_clsno like @cls_no + '%') and (@brand_no = '' or a.item_brand = @brand_no)
                                             and (@supcust_no = '' or a.main_supcust = @supcust_no) order by a.item_no",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@item_no", itemNo ?? string.Empty),
                new SqlParameter("@cls_no", clsNo ?? string.Empty), new SqlParameter("@brand_no", brandNo ?? string.Empty),
                new SqlParameter("@supcust_no", supcustNo ?? string.Empty));
            totalCount = dt.Rows.Count;
            if (!isPaging || pageSize <= 0)
                return dt;
            DataTable page = dt.Clone();
            for (int i = Math.Max(pageIndex - 1, 0) * pageSize; i < dt.Rows.Count && page.Rows.Count < pageSize; i++)
                page.ImportRow(dt.Rows[i]);
            return page;
        }

        /// <summary>
        /// 新商品的默认资料：商品表中编码为 0 的商品
        /// </summary>
        public DataTable GetDefaultItem()
        {
            return DBHelper.GetData("select * from t_bd_item_info where item_no = @item_no", new SqlParameter("@item_no", "0"));
        }

        /// <summary>
        /// 保存申请的商品（saveFlag 为 EditMode：New 新增，编码已在商品或申请中则不存；Modify 修改），retMsg 带回失败原因
        /// </summary>
        public int SaveAppItem(t_bd_item_info item, string operId, string branchNo, int saveFlag, ref object retMsg)
        {
            if (saveFlag == (int)EditMode.New)
            {
                if (GCommonDal.JudgeClsBrandItem("item", item.item_no, item.item_no))
                {
                    retMsg = "商品编码[" + item.item_no + "]已存在";
                    return 0;
                }
                item.new_oper_id = operId;
                item.build_date = DateTime.Now;
            }
            item.modify_oper_id = operId;
            item.modify_date = DateTime.Now;
            int rows = saveFlag == (int)EditMode.New ? _appItem.Insert(item) : _appItem.Update(item);
            if (rows > 0)
            {
                DBHelper.ExecuteSql("update t_bd_appitem_info set branch_no = @branch_no where item_no = @item_no",
                    new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@item_no", item.item_no ?? string.Empty));
            }
            retMsg = rows > 0 ? string.Empty : "商品[" + item.item_no + "]没有保存";
            return rows;
        }

        /// <summary>
        /// 删除申请的商品
        /// </summary>
        public int DelAppItem(string itemNo)
        {
            return DBHelper.ExecuteSql("delete from t_bd_appitem_info where item_no = @item_no", new SqlParameter("@item_no", itemNo ?? string.Empty));
        }

        /// <summary>
        /// 商品资料左边的树：类别、品牌，或往来单位（type 为 supcust_flag，如供应商 S）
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
    }
}
