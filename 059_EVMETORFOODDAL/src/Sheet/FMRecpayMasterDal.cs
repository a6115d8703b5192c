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
    /// 往来结算单（主表 t_fm_recpay_master，明细 t_fm_recpay_detail）
    /// </summary>
    public class FMRecpayMasterDal : SheetMasterDal<t_fm_recpay_master, t_fm_recpay_detail>
    {
        /// <summary>
        /// 往来单位在分店未结清的账款（t_fm_recpay_flow 按原单号合计）：应收、已收、未收（应收减已收与已优惠）、约定付款日期，
        /// 本次的实收与优惠待输入（列为 FrmSheetRP 明细所示）
        /// </summary>
        public DataTable GetSupCustSheet(string supCustNo, string branchNo)
        {
            return DBHelper.GetData(@"select '0' as chr_selected, f.voucher_no, f.should_amt, f.already_amt, f.not_amt, cast(0 as numeric(16,4)) as sheet_amt,
                                      f.ralvibex_date, cast(0 as numeric(16,4)) as other_amt, f.already_other_amt
                                      from (select voucher_no, sum(isnull(should_amt, 0)) as should_amt, sum(isnull(already_amt, 0)) as already_amt,
                                                   sum(isnull(should_amt, 0) - isnull(already_amt, 0) - isnull(other_amt, 0)) as not_amt, max(ralvibex_date) as ralvibex_date,
                                                   sum(isnull(other_amt, 0)) as already_other_amt
                                              from t_fm_recpay_flow where supcust_no = @supcust_no and branch_no like @branch_no + '%' group by voucher_no) f
                                      where f.not_amt <> 0 order by f.voucher_no",
                new SqlParameter("@supcust_no", supCustNo ?? string.Empty), new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim()));
        }

        /// <summary>
        /// 结算单的明细连同各原单的账款（应收、已收、未收、约定付款日期、已优惠）
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            return DBHelper.GetData(@"select d.*, f.should_amt, f.already_amt, f.not_amt, f.ralvibex_date, f.already_other_amt from t_fm_recpay_detail d
                                      left join (select voucher_no, sum(isnull(should_amt, 0)) as should_amt, sum(isnull(already_amt, 0)) as already_amt,
                                                        sum(isnull(should_amt, 0) - isnull(already_amt, 0) - isnull(other_amt, 0)) as not_amt, max(ralvibex_date) as ralvibex_date,
                                                        sum(isnull(other_amt, 0)) as already_other_amt
                                                   from t_fm_recpay_flow group by voucher_no) f on f.voucher_no = d.voucher_no
                                      where d.sheet_no = @sheet_no", GetSheetParamete(strSheetNo));
        }

        /// <summary>
        /// 审核：各原单的账款记上本单的实收与优惠
        /// </summary>
        public override bool Approve(IEntity entity)
        {
            if (!base.Approve(entity))
            {
                return false;
            }
            DBHelper.ExecuteSql(@"update t_fm_recpay_flow
                                  set already_amt = isnull(already_amt, 0) + isnull((select sum(d.sheet_amt) from t_fm_recpay_detail d where d.sheet_no = @sheet_no and d.voucher_no = t_fm_recpay_flow.voucher_no), 0),
                                      other_amt = isnull(other_amt, 0) + isnull((select sum(d.other_amt) from t_fm_recpay_detail d where d.sheet_no = @sheet_no and d.voucher_no = t_fm_recpay_flow.voucher_no), 0)
                                  where voucher_no in (select voucher_no from t_fm_recpay_detail where sheet_no = @sheet_no)",
                new SqlParameter("@sheet_no", GCommonDal.GetEntityFieldValue(entity, "sheet_no")));
            return true;
        }

        /// <summary>
        /// 往来单位是否还有未审核的结算单，有则带出单号
        /// </summary>
        public bool ExistsNotApproveSheet(string supcust_no, out string sheet_no)
        {
            sheet_no = SIString.TryStr(DBHelper.GetSingle(@"select top 1 sheet_no from t_fm_recpay_master
                                                             where supcust_no = @supcust_no and isnull(approve_flag, '0') <> '1'",
                new SqlParameter("@supcust_no", supcust_no ?? string.Empty)));
            return sheet_no.Length > 0;
        }
    }
}
