using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:JKSheetMasterDal (sheet master t_rm_payin_master, detail t_rm_payin_detail)
    /// </summary>
    public class JKSheetMasterDal : TableSheetDal
    {
        public JKSheetMasterDal() : base(typeof(t_rm_payin_master), "t_rm_payin_detail") { }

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
                row["rmb_value"] = (row["par_value"] as decimal? ?? 0m) * (row["rate"] as decimal? ?? 0m);
            return dt;
        }

        public DataTable GetMasterBySheetNo(string sheetNo)
        {
            return DBHelper.GetData("select * from t_rm_payin_master where sheet_no = @sheet_no", GetSheetParamete(sheetNo));
        }

        /// <summary>
        /// 收银员当天该付款方式的销售收款合计（前台付款流水）
        /// </summary>
        public decimal GetCashierDaySum(System.DateTime dtiOperDate, string cashierNo, string branchNo, string payWay)
        {
            object v = DBHelper.GetSingle(@"select sum(pay_amount) from t_rm_payflow
                                            where oper_id = @cashier and branch_no = @branch_no and pay_way = @pay_way
                                              and oper_date >= @day and oper_date < @next",
                new SqlParameter("@cashier", cashierNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@pay_way", payWay ?? string.Empty), new SqlParameter("@day", dtiOperDate.Date), new SqlParameter("@next", dtiOperDate.Date.AddDays(1)));
            return v == null || v == System.DBNull.Value ? 0m : System.Convert.ToDecimal(v);
        }

        /// <summary>
        /// 收银员当天该付款方式已缴款合计（已审核的缴款单）
        /// </summary>
        public decimal GetPayInSum(System.DateTime dtiOperDate, string cashierNo, string branchNo, string payWay)
        {
            object v = DBHelper.GetSingle(@"select sum(d.amount) from t_rm_payin_master m inner join t_rm_payin_detail d on d.sheet_no = m.sheet_no
                                            where m.casher_id = @cashier and m.branch_no = @branch_no and d.pay_way = @pay_way and m.approve_flag = '1'
                                              and m.selldate >= @day and m.selldate < @next",
                new SqlParameter("@cashier", cashierNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@pay_way", payWay ?? string.Empty), new SqlParameter("@day", dtiOperDate.Date), new SqlParameter("@next", dtiOperDate.Date.AddDays(1)));
            return v == null || v == System.DBNull.Value ? 0m : System.Convert.ToDecimal(v);
        }
    }
}
