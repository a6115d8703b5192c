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
    /// 调价单（主表 t_pc_price_flow_master，明细 t_pc_price_flow_detail）
    /// </summary>
    public partial class PCPriceFlowMasterDal : SheetMasterDal<t_pc_price_flow_master, t_pc_price_flow_detail>
    {
        /// <summary>
        /// 调价明细连同商品资料与最低零售价（表格与审核前检查用）
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            return DBHelper.GetData(@"select d.*, i.item_name, i.item_subno, i.unit_no, i.item_size, i.sale_min_price
                                      from t_pc_price_flow_detail d left join t_bd_item_info i on i.item_no = d.item_no
                                      where d.sheet_no = @sheet_no", GetSheetParamete(strSheetNo));
        }

        /// <summary>
        /// 按来源单号（voucher_no）引用的单据明细，连同商品资料
        /// </summary>
        public DataTable GetDetailsBySheetNoByOrder(string voucherNo)
        {
            return DBHelper.GetData(@"select d.*, i.item_name, i.item_subno, i.unit_no, i.item_size
                                      from t_pc_price_flow_detail d left join t_bd_item_info i on i.item_no = d.item_no
                                      where d.sheet_no = @voucher_no",
                new SqlParameter("@voucher_no", voucherNo ?? string.Empty));
        }
    }
}
