/*
 * Business-layer access to payment-method records through one BDPaymentInfoDal. GetData takes the
 * pay flag as an int, while GetPayment, GetPayInfo and GetPayRate take it as a string; all four
 * return the DAL result without further processing. The IBaseBll members forward the same way, and
 * DataRowToIEntity builds a t_bd_payment_info from a row.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class BDPaymentInfoBll : IBaseBll
    {
        //数据访问
        private BDPaymentInfoDal _dal = new BDPaymentInfoDal();

        /// <summary>
        /// 获得付款方式数据
        /// </summary>
        /// <param name="PayFlag"></param>
        /// <returns></returns>
        public DataTable GetData(int PayFlag)
        {
            return _dal.GetData(PayFlag);
        }

        public DataTable GetPayment(string payflag)
        { return _dal.GetPayment(payflag); }

        /// <summary>
        /// Narrows by both pay flag and pay way, whereas GetPayment takes the flag alone.
        /// </summary>
        public DataTable GetPayInfo(string payflag, string pay_way)
        { return _dal.GetPayInfo(payflag, pay_way); }

        /// <summary>
        /// Returns the DAL's decimal directly, so whatever it yields when no payment row matches
        /// reaches the caller unchanged.
        /// </summary>
        public decimal GetPayRate(string payflag, string payway)
        { return _dal.GetPayRate(payflag, payway); }


        #region IBaseBll Member

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            return (_dal.Insert(entity) > 0);
        }

        public bool Update(IEntity entity)
        {
            return (_dal.Update(entity) > 0);
        }

        public bool Delete(IEntity entity)
        {
            return (_dal.Delete(entity) > 0);
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            t_bd_payment_info entity = new t_bd_payment_info();

            entity.pay_way = SIString.TryStr(row["pay_way"]);
            entity.pay_flag = SIString.TryStr(row["pay_flag"]);
            entity.pay_name = SIString.TryStr(row["pay_name"]);
            // rate and default_amt are the only decimal columns; the remaining six are read as
            // strings.
            entity.rate = SIString.TryDec(row["rate"]);
            entity.default_amt = SIString.TryDec(row["default_amt"]);
            entity.ralvibex_flag = SIString.TryStr(row["ralvibex_flag"]);
            entity.jf_flag = SIString.TryStr(row["jf_flag"]);
            entity.pay_memo = SIString.TryStr(row["pay_memo"]);

            return entity;
        }

        #endregion
    }
}
