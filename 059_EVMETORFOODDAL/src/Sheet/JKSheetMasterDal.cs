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
        /// 收银员当天按付款方式已缴款的合计
        /// </summary>
        public decimal GetPayInSum(DateTime dtiOperDate, string cashierNo, string branchNo, string payWay)
        {
            return SIString.TryDec(DBHelper.GetSingle(@"select sum(d.pay_amount) from t_rm_payin_detail d
                                                         join t_rm_payin_master m on m.sheet_no = d.sheet_no
                                                         where m.sale_man = @oper_id and m.branch_no = @branch_no and d.pay_way = @pay_way
                                                           and m.oper_date >= @day and m.oper_date < @next_day",
                new SqlParameter("@oper_id", cashierNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@pay_way", payWay ?? string.Empty),
                new SqlParameter("@day", dtiOperDate.Date), new SqlParameter("@next_day", dtiOperDate.Date.AddDays(1))));
        }
    }
}
