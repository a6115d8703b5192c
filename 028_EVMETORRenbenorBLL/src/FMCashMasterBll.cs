/*
 * Business layer for one sheet header type. The inherited sheet operations run through CommDal,
 * while the IBaseBll members forward to a separate FMCashMasterDal held in _dal and turn DAL
 * counts into success flags. DataRowToIEntity maps one query row onto a t_fm_cash_master, and the
 * base GetEntity uses it to build its result.
 */
using System.Linq;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
using System.Data;

namespace EVMETOR.Renbenor.BLL {
    /// <summary>
    /// 现金费用单表头
    /// </summary>
    public class FMCashMasterBll : BaseSheetBll, IBaseBll {
       #region 相关属性定义
        /// <summary>
        /// The IBaseBll members use this instance, while the constructor gives CommDal a distinct
        /// FMCashMasterDal object of the same type.
        /// </summary>
        FMCashMasterDal _dal = new FMCashMasterDal();
        public FMCashMasterBll() {
            // Needed because BaseSheetBll dereferences CommDal without a null check.
            this.CommDal = new FMCashMasterDal();
        }
        #endregion

        #region IBaseBll 成员

        public bool Exists(IEntity entity) {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity) {
            // True only when the DAL returns a positive number; zero or a negative value gives
            // false, and Update and Delete follow the same rule.
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity) {
            return _dal.Update(entity) > 0;
        }

        public bool Delete(IEntity entity) {
            return _dal.Delete(entity) > 0;
        }

        public DataTable Select(ListParams listParms) {
            return _dal.Select(listParms);
        }

        public DataTable Select() {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row) {
            // Each column read below must be present in the row, or the DataRow indexer throws
            // ArgumentException; sheet_amount is converted as a decimal, oper_date and work_date
            // as date-times, and the rest as strings.
            t_fm_cash_master entity = new t_fm_cash_master();
            entity.sheet_no = SIString.TryStr(row["sheet_no"]);
            entity.account_no = SIString.TryStr(row["account_no"]);
            entity.d_account_no = SIString.TryStr(row["d_account_no"]);
            entity.trans_no = SIString.TryStr(row["trans_no"]);
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.voucher_no = SIString.TryStr(row["voucher_no"]);
            entity.order_man = SIString.TryStr(row["order_man"]);
            entity.pay_way = SIString.TryStr(row["pay_way"]);
            entity.coin_no = SIString.TryStr(row["coin_no"]);
            entity.approve_flag = SIString.TryStr(row["approve_flag"]);
            entity.sheet_amount = SIString.TryDec(row["sheet_amount"]);
            entity.oper_id = SIString.TryStr(row["oper_id"]);
            entity.oper_date = SIString.TryDateTime(row["oper_date"]);
            entity.confirm_man = SIString.TryStr(row["confirm_man"]);
            entity.work_date = SIString.TryDateTime(row["work_date"]);
            entity.memo = SIString.TryStr(row["memo"]);
            entity.memo2 = SIString.TryStr(row["memo2"]);
            entity.com_flag = SIString.TryStr(row["com_flag"]);
            return entity;
        }

        #endregion
    }
}
