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
    /// 付款方式（t_bd_payment_info）
    /// </summary>
    public class BDPaymentInfoDal : EntityDal<t_bd_payment_info>
    {
        public BDPaymentInfoDal() : base("pay_way", "pay_flag") { }

        /// <summary>
        /// 某收付类型的付款方式
        /// </summary>
        public DataTable GetData(int PayFlag)
        {
            return DBHelper.GetData("select * from t_bd_payment_info where pay_flag = @pay_flag order by pay_way",
                new SqlParameter("@pay_flag", PayFlag.ToString()));
        }

        public DataTable GetPayment()
        {
            return DBHelper.GetData("select * from t_bd_payment_info order by pay_flag, pay_way");
        }

        /// <summary>
        /// 付款方式的汇率（付款标志为空时不限标志，缴款单即如此取），无记录时为 0
        /// </summary>
        public decimal GetPayRate(string payflag, string payway)
        {
            return SIString.TryDec(DBHelper.GetSingle("select rate from t_bd_payment_info where (@pay_flag = '' or pay_flag = @pay_flag) and pay_way = @pay_way",
                new SqlParameter("@pay_flag", payflag ?? string.Empty),
                new SqlParameter("@pay_way", payway ?? string.Empty)));
        }
    }
}
