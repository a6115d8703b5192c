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

        // 门店申请的新商品（t_bd_appitem_info），同线A的申请商品
        private static readonly EVMETOR.Renbenor.DAL.PMSheetMasterDal _appItemDal = new EVMETOR.Renbenor.DAL.PMSheetMasterDal();

        public DataTable GetAppItem(string branchNo, string itemNo)
        {
            return _appItemDal.GetAppItem(branchNo, itemNo);
        }

        public DataTable GetAppItem(string branchNo, string itemNo, string clsNo, string brandNo, string supcustNo,
            int pageIndex, int pageSize, ref object totalCount, bool isPaging)
        {
            return _appItemDal.GetAppItem(branchNo, itemNo, clsNo, brandNo, supcustNo, pageIndex, pageSize, ref totalCount, isPaging);
        }

        public DataTable GetDefaultItem()
        {
            return _appItemDal.GetDefaultItem();
        }

        public int SaveAppItem(t_bd_item_info item, string operId, string branchNo, int saveFlag, ref object retMsg)
        {
            return _appItemDal.SaveAppItem(item, operId, branchNo, saveFlag, ref retMsg);
        }

        public int DelAppItem(string itemNo)
        {
            return _appItemDal.DelAppItem(itemNo);
        }
    }
}
