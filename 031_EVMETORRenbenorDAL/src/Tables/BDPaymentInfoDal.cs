using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDPaymentInfoDal (table t_bd_payment_info, key pay_way,pay_flag)
    /// </summary>
    public class BDPaymentInfoDal : TableDal
    {
        public BDPaymentInfoDal()
            : base(typeof(t_bd_payment_info), "pay_way", "pay_flag")
        {
        }

        /// <summary>
        /// 一类付款方式（pay_flag）
        /// </summary>
        public DataTable GetData(int PayFlag)
        {
            // The code and the name come first: a grid's list column stores column 0 and shows column 1.
            return DBHelper.GetData("select pay_way, pay_name, pay_flag, rate, pay_memo from t_bd_payment_info where pay_flag = @pay_flag order by pay_way", new SqlParameter("@pay_flag", PayFlag.ToString()));
        }

        /// <summary>
        /// 收款方式（pay_flag 0），除去 payflag 中列出的（如 'DJF','VIP'）；编码与名称在前，供表格的下拉列取值与显示
        /// </summary>
        public DataTable GetPayment(string payflag)
        {
            List<SqlParameter> parms = (payflag ?? string.Empty).Split(',').Select(w => w.Trim().Trim('\'')).Where(w => w.Length > 0)
                .Select((w, i) => new SqlParameter("@way" + i, w)).ToList();
            string notIn = parms.Count == 0 ? string.Empty : " and pay_way not in (" + string.Join(",", parms.Select(p => p.ParameterName)) + ")";
            return DBHelper.GetData("select pay_way, pay_name, pay_flag, rate from t_bd_payment_info where pay_flag = '0'" + notIn + " order by pay_way", parms.ToArray());
        }

        public DataTable GetPayInfo(string payflag, string pay_way)
        {
            return DBHelper.GetData("select * from t_bd_payment_info where pay_flag = @pay_flag and pay_way = @pay_way",
                new SqlParameter("@pay_flag", payflag ?? string.Empty), new SqlParameter("@pay_way", pay_way ?? string.Empty));
        }

        /// <summary>
        /// 付款方式的汇率（没有时为 1）
        /// </summary>
        public decimal GetPayRate(string payflag, string payway)
        {
            object v = DBHelper.GetSingle("select rate from t_bd_payment_info where pay_flag = @pay_flag and pay_way = @pay_way",
                new SqlParameter("@pay_flag", payflag ?? string.Empty), new SqlParameter("@pay_way", payway ?? string.Empty));
            return v == null || v == System.DBNull.Value ? 1m : Number(v);
        }
    }
}
