/*
 * Business-layer access to t_fm_cash_master records. Existence checks, writes and queries forward
 * to the FMCashMasterDal in _dal, with write results reduced to booleans, and DataRowToIEntity
 * maps a queried row to the entity. The constructor also sets the inherited CommDal to a separate
 * FMCashMasterDal instance.
 */
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    public class FMCashMasterBll : BaseSheetBll, IBaseBll
    {
        private FMCashMasterDal _dal = new FMCashMasterDal();
        public FMCashMasterBll()
        {
            // CommDal and _dal are distinct instances of the same DAL type; the calls written in
            // this class go through _dal, not CommDal.
            this.CommDal = new FMCashMasterDal();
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
            // Returns true only for a DAL result above zero; 0 or less becomes false, as in Update
            // and Delete.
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
            t_fm_cash_master model = new t_fm_cash_master();

            // Eighteen columns are read by name. sheet_amount is converted with TryDec, oper_date
            // and work_date with TryDateTime, and the rest as strings. A column absent from the
            // row's table makes the indexer throw ArgumentException.
            model.sheet_no = SIString.TryStr(row["sheet_no"]);
            model.account_no = SIString.TryStr(row["account_no"]);
            model.d_account_no = SIString.TryStr(row["d_account_no"]);
            model.trans_no = SIString.TryStr(row["trans_no"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.voucher_no = SIString.TryStr(row["voucher_no"]);
            model.order_man = SIString.TryStr(row["order_man"]);
            model.pay_way = SIString.TryStr(row["pay_way"]);
            model.coin_no = SIString.TryStr(row["coin_no"]);
            model.approve_flag = SIString.TryStr(row["approve_flag"]);
            model.sheet_amount = SIString.TryDec(row["sheet_amount"]);
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.oper_date = SIString.TryDateTime(row["oper_date"]);
            model.confirm_man = SIString.TryStr(row["confirm_man"]);
            model.work_date = SIString.TryDateTime(row["work_date"]);
            model.memo = SIString.TryStr(row["memo"]);
            model.memo2 = SIString.TryStr(row["memo2"]);
            model.com_flag = SIString.TryStr(row["com_flag"]);
            return model;
        }

    }
}
