using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 库存单据：调拨、报损、领用等（主表 t_im_sheet_master，明细 t_im_sheet_detail）
    /// </summary>
    public class IMSheetMasterDal : SheetMasterDal<t_im_sheet_master, t_im_sheet_detail>
    {
        /// <summary>
        /// 同一来源单号是否已被别的单据引用（调拨单禁止重复）
        /// </summary>
        public bool ExistsVoucherNo(string voucher_no, string sheet_no)
        {
            return Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_im_sheet_master where voucher_no = @voucher_no and sheet_no <> @sheet_no",
                new SqlParameter("@voucher_no", voucher_no ?? string.Empty), new SqlParameter("@sheet_no", sheet_no ?? string.Empty))) > 0;
        }

        /// <summary>
        /// 按来源单号取单据明细，连同商品名称
        /// </summary>
        public DataTable SheetByOrder(string voucher_no, string frombranchNo, string tobranchNo, string loginbranchNo)
        {
            return DBHelper.GetData(@"select d.*, i.item_name, i.item_subno, i.unit_no, i.item_size
                                      from t_im_sheet_detail d
                                      join t_im_sheet_master m on m.sheet_no = d.sheet_no
                                      left join t_bd_item_info i on i.item_no = d.item_no
                                      where m.sheet_no = @voucher_no and m.branch_no = @from_branch and m.d_branch_no = @to_branch",
                new SqlParameter("@voucher_no", voucher_no ?? string.Empty), new SqlParameter("@from_branch", frombranchNo ?? string.Empty), new SqlParameter("@to_branch", tobranchNo ?? string.Empty));
        }

        /// <summary>
        /// 审批未通过的调拨物流单的明细
        /// </summary>
        public DataTable GetDetailsBySheetNo1(string sheet_no, string branch_no)
        {
            return DBHelper.GetData(@"select d.*, i.item_name, i.item_subno, i.unit_no, i.item_size
                                      from t_im_sheet_detail d
                                      join t_im_sheet_master m on m.sheet_no = d.sheet_no
                                      left join t_bd_item_info i on i.item_no = d.item_no
                                      where d.sheet_no = @sheet_no and m.branch_no = @branch_no",
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty), new SqlParameter("@branch_no", branch_no ?? string.Empty));
        }

        /// <summary>
        /// 明细连同明细表格里商品的列：自编码、品名、规格、单位、库存与组合属性、采购规格，辅助单位的换算（unit_spec，无则 1），售价金额
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            return DBHelper.GetData(@"select d.*, i.item_subno, i.item_name, i.item_size, i.unit_no, i.item_stock, i.combine_sta, i.purchase_spec,
                                             isnull(u.unit_spec, 1) as unit_spec, d.real_qty * d.sale_price as sale_amt
                                      from t_im_sheet_detail d left join t_bd_item_info i on i.item_no = d.item_no
                                      left join t_bd_item_much_unit u on u.item_no = d.item_no and u.unit_no = d.unit_no2
                                      where d.sheet_no = @sheet_no", GetSheetParamete(strSheetNo));
        }

        public DataTable GetDetailsBySheetNo2(string sheet_no)
        {
            return DBHelper.GetData(@"select d.*, i.item_name, i.item_subno, i.unit_no, i.item_size
                                      from t_im_sheet_detail d left join t_bd_item_info i on i.item_no = d.item_no
                                      where d.sheet_no = @sheet_no",
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty));
        }
    }
}
