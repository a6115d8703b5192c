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
            return GetDetailsBySheetNo(voucherNo);
        }

        /// <summary>
        /// 明细连同明细表格里商品的列：自编码、助记码、品名、规格、单位、类别、采购规格、组合状态与库存标志（退货单读写），辅助单位的换算（unit_spec，无则 1）
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            return DBHelper.GetData(@"select d.*, i.item_subno, i.item_rem, i.item_name, i.item_size, i.unit_no, c.item_clsname, i.purchase_spec, i.combine_sta, i.item_stock,
                                             isnull(u.unit_spec, 1) as unit_spec
                                      from t_pm_sheet_detail d left join t_bd_item_info i on i.item_no = d.item_no
                                      left join t_bd_item_cls c on c.item_clsno = i.item_clsno
                                      left join t_bd_item_much_unit u on u.item_no = d.item_no and u.unit_no = d.unit_no2
                                      where d.sheet_no = @sheet_no", GetSheetParamete(strSheetNo));
        }
    }
}
