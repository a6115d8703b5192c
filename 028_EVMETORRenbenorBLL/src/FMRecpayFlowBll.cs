/*
 * Business layer for t_fm_recpay_flow records: each call is forwarded to one FMRecpayFlowDal
 * instance, affected-row counts are turned into success flags, and DataRowToIEntity copies a query
 * row into a t_fm_recpay_flow entity column by column.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class FMRecpayFlowBll : IBaseBll
    {
        /// <summary>
        /// One DAL instance per BLL object, created by the field initialiser and shared by every
        /// method.
        /// </summary>
        private FMRecpayFlowDal _dal = new FMRecpayFlowDal();

        public bool Exists(IEntity entity)
        {
            return this._dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A count of zero affected rows from the DAL becomes false, and any positive count
            // becomes true; Update and Delete follow the same rule.
            return this._dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return this._dal.Update(entity) > 0;
        }

        public bool Delete(IEntity entity)
        {
            return this._dal.Delete(entity) > 0;
        }

        public DataTable Select(EVMETOR.Renbenor.Model.ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        /// <summary>
        /// This unfiltered overload is not declared on IBaseBll, so callers can reach it only
        /// through the concrete type.
        /// </summary>
        public DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // Each column is read by name, so a row missing any of these 24 columns makes the
            // DataRow indexer throw ArgumentException; the source table must carry every one.
            var s = new t_fm_recpay_flow();
            s.flow_id = SIString.TryDec(row["flow_id"]);
            s.pay_type = SIString.TryInt (row["pay_type"]);
            s.voucher_no = SIString.TryStr(row["voucher_no"]);
            s.trans_no = SIString.TryStr(row["trans_no"]);
            s.coin_no = SIString.TryStr(row["coin_no"]);
            s.discount = SIString.TryDec(row["discount"]);
            s.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            s.should_amt = SIString.TryDec(row["should_amt"]);
            s.already_amt = SIString.TryDec(row["already_amt"]);
            s.paid_sheetno = SIString.TryStr(row["paid_sheetno"]);
            s.tax_amt = SIString.TryDec(row["tax_amt"]);
            s.pay_way = SIString.TryStr(row["pay_way"]);
            s.sale_way = SIString.TryStr(row["sale_way"]);
            s.pay_percent = SIString.TryDec(row["pay_percent"]);
            s.oper_date = SIString.TryDateTime(row["oper_date"]);
            s.ralvibex_date = SIString.TryDateTime(row["ralvibex_date"]);
            s.pay_date = SIString.TryDateTime(row["pay_date"]);
            s.settle_flag = SIString.TryStr(row["settle_flag"]);
            s.supcust_no = SIString.TryStr(row["supcust_no"]);
            s.memo = SIString.TryStr(row["memo"]);
            s.com_flag = SIString.TryStr(row["com_flag"]);
            s.branch_no = SIString.TryStr(row["branch_no"]);
            s.ralvibex_type = SIString.TryStr(row["ralvibex_type"]);
            s.other_amt = SIString.TryDec(row["other_amt"]);
            return s;
        }
    }
}
