/*
 * Maps rows into t_fm_recpay_flow entities and forwards existence checks, writes and queries to an
 * FMRecpayFlowDal through IBaseBll. The query methods return the DAL's DataTable as is. Insert,
 * Update and Delete report success as a positive DAL count. DataRowToIEntity is the only method
 * that does work of its own.
 */
using System.Linq;
using System.Data;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.FOOD.BLL
{
    public class FMRecpayFlowBll : IBaseBll
    {
        /// <summary>
        /// A single DAL instance is shared by all methods of this object.
        /// </summary>
        private FMRecpayFlowDal _dal = new FMRecpayFlowDal();

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        /// <summary>
        /// Collapses the DAL's integer result to a bool: any value above zero is success, and zero
        /// or less is failure. Update and Delete follow the same rule.
        /// </summary>
        public bool Insert(IEntity entity)
        {
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        /// <summary>
        /// Reads 24 columns by name, so a row from a narrower query makes the DataRow indexer throw
        /// ArgumentException. flow_id, discount, pay_percent and the *_amt fields use TryDec,
        /// pay_type uses TryInt, and oper_date, ralvibex_date and pay_date use TryDateTime. The
        /// remaining columns stay strings.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_fm_recpay_flow recpay = new t_fm_recpay_flow();
            recpay.flow_id = SIString.TryDec(row["flow_id"]);
            recpay.pay_type = SIString.TryInt(row["pay_type"]);
            recpay.voucher_no = SIString.TryStr(row["voucher_no"]);
            recpay.trans_no = SIString.TryStr(row["trans_no"]);
            recpay.coin_no = SIString.TryStr(row["coin_no"]);
            recpay.discount = SIString.TryDec(row["discount"]);
            recpay.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            recpay.should_amt = SIString.TryDec(row["should_amt"]);
            recpay.already_amt = SIString.TryDec(row["already_amt"]);
            recpay.paid_sheetno = SIString.TryStr(row["paid_sheetno"]);
            recpay.tax_amt = SIString.TryDec(row["tax_amt"]);
            recpay.pay_way = SIString.TryStr(row["pay_way"]);
            recpay.sale_way = SIString.TryStr(row["sale_way"]);
            recpay.pay_percent = SIString.TryDec(row["pay_percent"]);
            recpay.oper_date = SIString.TryDateTime(row["oper_date"]);
            recpay.ralvibex_date = SIString.TryDateTime(row["ralvibex_date"]);
            recpay.pay_date = SIString.TryDateTime(row["pay_date"]);
            recpay.settle_flag = SIString.TryStr(row["settle_flag"]);
            recpay.supcust_no = SIString.TryStr(row["supcust_no"]);
            recpay.memo = SIString.TryStr(row["memo"]);
            recpay.com_flag = SIString.TryStr(row["com_flag"]);
            recpay.branch_no = SIString.TryStr(row["branch_no"]);
            recpay.ralvibex_type = SIString.TryStr(row["ralvibex_type"]);
            recpay.other_amt = SIString.TryDec(row["other_amt"]);
            return recpay;
        }
    }
}
