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
    /// 收银缴款单（主表 t_rm_payin_master，明细 t_rm_payin_detail）
    /// </summary>
    public class JKSheetMasterDal : SheetMasterDal<t_rm_payin_master, t_rm_payin_detail>
    {
        /// <summary>
        /// 缴款明细连同收银员名称、缴款名称与人民币金额（缴款金额 × 汇率）
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            DataTable dt = DBHelper.GetData(@"select d.*, o.oper_name as casher_name, p.pay_name
                                      from t_rm_payin_detail d left join t_sys_operator o on o.oper_id = d.casher_id
                                      left join t_bd_payment_info p on p.pay_way = d.pay_way
                                      where d.sheet_no = @sheet_no", GetSheetParamete(strSheetNo));
            dt.Columns.Add("rmb_value", typeof(decimal));
            foreach (DataRow row in dt.Rows)
                row["rmb_value"] = SIString.TryDec(row["par_value"]) * SIString.TryDec(row["rate"]);
            return dt;
        }

        /// <summary>
        /// 按单号取缴款单主表
        /// </summary>
        public DataTable GetMasterBySheetNo(string sheetNo)
        {
            return GetMasterSheetDataBySheetNo(sheetNo);
        }

        /// <summary>
        /// 收银员当天按付款方式的销售收款合计（t_rm_payflow）
        /// </summary>
        public decimal GetCashierDaySum(DateTime dtiOperDate, string cashierNo, string branchNo, string payWay)
        {
            return SIString.TryDec(DBHelper.GetSingle(@"select sum(pay_amount) from t_rm_payflow
                                                         where oper_id = @oper_id and branch_no = @branch_no and pay_way = @pay_way
                                                           and oper_date >= @day and oper_date < @next_day",
                new SqlParameter("@oper_id", cashierNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@pay_way", payWay ?? string.Empty),
                new SqlParameter("@day", dtiOperDate.Date), new SqlParameter("@next_day", dtiOperDate.Date.AddDays(1))));
        }

        /// <summary>
        /// 收银员当天按付款方式已缴款的合计（已审核的缴款单）
        /// </summary>
        public decimal GetPayInSum(DateTime dtiOperDate, string cashierNo, string branchNo, string payWay)
        {
            return SIString.TryDec(DBHelper.GetSingle(@"select sum(d.par_value) from t_rm_payin_detail d
                                                         join t_rm_payin_master m on m.sheet_no = d.sheet_no
                                                         where d.casher_id = @oper_id and m.branch_no = @branch_no and d.pay_way = @pay_way and m.approve_flag = '1'
                                                           and m.selldate >= @day and m.selldate < @next_day",
                new SqlParameter("@oper_id", cashierNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@pay_way", payWay ?? string.Empty),
                new SqlParameter("@day", dtiOperDate.Date), new SqlParameter("@next_day", dtiOperDate.Date.AddDays(1))));
        }
    }
}
