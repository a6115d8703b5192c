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
    /// 批发单据：SO（主表 t_wm_sheet_master，明细 t_wm_sheet_detail）
    /// </summary>
    public partial class WMSheetMasterDal : SheetMasterDal<t_wm_sheet_master, t_wm_sheet_detail>
    {
        /// <summary>
        /// 按来源单号（voucher_no）引用的单据明细，连同商品资料
        /// </summary>
        public DataTable GetDetailsBySheetNoByOrder(string voucherNo)
        {
            return DBHelper.GetData(@"select d.*, i.item_name, i.item_subno, i.unit_no, i.item_size
                                      from t_wm_sheet_detail d left join t_bd_item_info i on i.item_no = d.item_no
                                      where d.sheet_no = @voucher_no",
                new SqlParameter("@voucher_no", voucherNo ?? string.Empty));
        }

        /// <summary>
        /// 明细连同明细表格里商品的列：自编码、品名、规格、单位、采购规格、主供应商及其名称、库存标志，辅助单位的换算（unit_spec，无则 1）与其单价 large_price
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            return DBHelper.GetData(@"select d.*, i.item_subno, i.item_name, i.item_size, i.unit_no, i.purchase_spec, i.main_supcust, s.sup_name, i.item_stock,
                                             isnull(u.unit_spec, 1) as unit_spec, d.valid_price * isnull(u.unit_spec, 1) as large_price
                                      from t_wm_sheet_detail d left join t_bd_item_info i on i.item_no = d.item_no
                                      left join t_bd_supcust_info s on s.supcust_no = i.main_supcust and s.supcust_flag = 'S'
                                      left join t_bd_item_much_unit u on u.item_no = d.item_no and u.unit_no = d.unit_no2
                                      where d.sheet_no = @sheet_no", GetSheetParamete(strSheetNo));
        }

        /// <summary>
        /// 主表连同客户的名称、地址、联系人、电话、手机与邮编（单据抬头显示）
        /// </summary>
        public override DataTable GetMasterSheetDataBySheetNo(string sheetNo)
        {
            return DBHelper.GetData(@"select m.*, s.sup_name, s.sup_addr, s.sup_man, s.sup_tel, s.mobile, s.zip
                                      from t_wm_sheet_master m left join t_bd_supcust_info s on s.supcust_no = m.supcust_no and s.supcust_flag = 'C'
                                      where m.sheet_no = @sheet_no", GetSheetParamete(sheetNo));
        }

        /// <summary>
        /// 审核：批发销售（SO）记客户一笔应收，退货（RI）记一笔负的应收（t_fm_recpay_flow，往来类型 C 即客户，原单号为本单，约定付款日期 pay_date）
        /// </summary>
        public override bool Approve(IEntity entity)
        {
            if (!base.Approve(entity))
            {
                return false;
            }
            DBHelper.ExecuteSql(@"insert into t_fm_recpay_flow (voucher_no, trans_no, supcust_no, branch_no, ralvibex_type, pay_way, sheet_amt, should_amt, already_amt, other_amt, ralvibex_date, settle_flag, oper_date)
                                  select sheet_no, trans_no, supcust_no, branch_no, 'C', pay_way, sheet_amt, case when trans_no = 'RI' then -1 else 1 end * isnull(sheet_amt, 0), 0, 0, pay_date, '0', getdate()
                                  from t_wm_sheet_master where sheet_no = @sheet_no and trans_no in ('SO', 'RI')",
                new SqlParameter("@sheet_no", GCommonDal.GetEntityFieldValue(entity, "sheet_no")));
            return true;
        }

        /// <summary>
        /// 批发订单是否已被引用（有单据以它为来源单号）
        /// </summary>
        public bool GetSOSheet(string voucherNo)
        {
            return Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_wm_sheet_master where voucher_no = @voucher_no",
                new SqlParameter("@voucher_no", voucherNo ?? string.Empty))) > 0;
        }
    }
}
