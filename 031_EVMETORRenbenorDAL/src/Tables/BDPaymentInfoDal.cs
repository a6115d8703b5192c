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
            return DBHelper.GetData("select * from t_bd_payment_info where pay_flag = @pay_flag order by pay_way", new SqlParameter("@pay_flag", PayFlag.ToString()));
        }

        public DataTable GetPayment(string payflag)
        {
            return DBHelper.GetData("select * from t_bd_payment_info where pay_flag = @pay_flag order by pay_way", new SqlParameter("@pay_flag", payflag ?? string.Empty));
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
