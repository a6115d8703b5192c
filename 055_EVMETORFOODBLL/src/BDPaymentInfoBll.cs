/*
 * Business-layer wrapper for payment method records. Every public method forwards to the one
 * BDPaymentInfoDal held in _dal, and Insert, Update and Delete turn the DAL's integer results into
 * booleans. DataRowToIEntity is the only method with logic of its own: it builds a
 * t_bd_payment_info from a row returned by the queries.
 */
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.FOOD.BLL
{
    public class BDPaymentInfoBll : IBaseBll
    {
        /// <summary>
        /// The DAL instance is created with the object and shared by every call; the class keeps no
        /// other state.
        /// </summary>
        private BDPaymentInfoDal _dal = new BDPaymentInfoDal();

        /// <summary>
        /// 根据收付类型，获取付款方式
        /// </summary>
        /// <param name="PayFlag">收付类型</param>
        /// <returns></returns>
        public DataTable GetData(int PayFlag)
        {
            // PayFlag is an int here, while GetPayRate takes its flag as a string, so callers must
            // pass the type each method declares.
            return _dal.GetData(PayFlag);
        }

        /// <summary>
        /// 获取付款方式
        /// </summary>
        /// <returns></returns>
        public DataTable GetPayment()
        {
            return _dal.GetPayment();
        }

        /// <summary>
        /// 根据支付类型和支付方式获取汇率
        /// </summary>
        /// <param name="payflag"></param>
        /// <param name="payway"></param>
        /// <returns></returns>
        public decimal GetPayRate(string payflag, string payway)
        {
            return _dal.GetPayRate(payflag, payway);
        }

        /// <summary>
        /// 检查该记录是否存在
        /// </summary>
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }
        /// <summary>
        /// 插入一条新录
        /// </summary>
        public bool Insert(IEntity entity)
        {
            // Returns true only when the DAL call returns a value above zero, so 0 or a negative
            // result becomes false; Update and Delete follow the same rule.
            return _dal.Insert(entity) > 0;
        }
        /// <summary>
        /// 修改一条录
        /// </summary>
        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }
        /// <summary>
        /// 删除录
        /// </summary>
        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }
        /// <summary>
        /// 查询所有数据
        /// </summary>
        public DataTable Select()
        {
            return _dal.Select();
        }
        /// <summary>
        /// 将数据行转化成对象
        /// </summary>
        /// <param name="row">数据行</param>
        /// <returns>对象</returns>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_bd_payment_info model = new t_bd_payment_info();

            // Each column is read by name, so if the row's table lacks any of these eight columns
            // the DataRow indexer throws ArgumentException. Only rate and default_amt go through
            // TryDec; the rest go through TryStr.
            model.pay_way = SIString.TryStr(row["pay_way"]);
            model.pay_flag = SIString.TryStr(row["pay_flag"]);
            model.pay_name = SIString.TryStr(row["pay_name"]);
            model.rate = SIString.TryDec(row["rate"]);
            model.default_amt = SIString.TryDec(row["default_amt"]);
            model.ralvibex_flag = SIString.TryStr(row["ralvibex_flag"]);
            model.jf_flag = SIString.TryStr(row["jf_flag"]);
            model.pay_memo = SIString.TryStr(row["pay_memo"]);
            return model;
        }

    }
}
