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
    /// 采购单据：PO（主表 t_pm_sheet_master，明细 t_pm_sheet_detail）
    /// </summary>
    public partial class PMSheetMasterDal : SheetMasterDal<t_pm_sheet_master, t_pm_sheet_detail>
    {
        /// <summary>
        /// 按来源单号（voucher_no）引用的单据明细，连同商品资料
        /// </summary>
        public DataTable GetDetailsBySheetNoByOrder(string voucherNo)
        {
            return DBHelper.GetData(@"select d.*, i.item_name, i.item_subno, i.unit_no, i.item_size
                                      from t_pm_sheet_detail d left join t_bd_item_info i on i.item_no = d.item_no
                                      where d.sheet_no = @voucher_no",
                new SqlParameter("@voucher_no", voucherNo ?? string.Empty));
        }
    }
}
