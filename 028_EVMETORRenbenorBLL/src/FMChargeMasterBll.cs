/*
 * Business-layer class for charge master sheets that combines BaseSheetBll with the IBaseBll
 * operations. It holds two FMChargeMasterDal instances: _dal serves every IBaseBll member here,
 * and the constructor assigns a second one to the inherited CommDal. DataRowToIEntity reads
 * eighteen columns of a row into a t_fm_charge_master.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.BLL
{
    public class FMChargeMasterBll : BaseSheetBll,IBaseBll
    {
        //数据访问
        private FMChargeMasterDal _dal = new FMChargeMasterDal();

        public FMChargeMasterBll()
        {
            // Gives the inherited CommDal its own FMChargeMasterDal; this object is distinct from
            // _dal, so anything stored on one instance is not visible through the other.
            CommDal = new FMChargeMasterDal();
        }

        #region IBaseBll Member

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // True only when the DAL returns more than zero.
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
            t_fm_charge_master entity = new t_fm_charge_master();

            entity.sheet_no = SIString.TryStr(row["sheet_no"]);
            entity.supcust_no = SIString.TryStr(row["supcust_no"]);
            entity.ralvibex_type = SIString.TryStr(row["ralvibex_type"]);
            entity.voucher_no = SIString.TryStr(row["voucher_no"]);
            // inout_flag and print_num are read as integers, the three date columns as DateTime
            // and sheet_amt as a decimal; all other columns are strings.
            entity.inout_flag = SIString.TryInt(row["inout_flag"]);
            entity.trans_no = SIString.TryStr(row["trans_no"]);
            entity.memo = SIString.TryStr(row["memo"]);
            entity.oper_id = SIString.TryStr(row["oper_id"]);
            entity.oper_date = SIString.TryDateTime(row["oper_date"]);
            entity.approve_flag = SIString.TryStr(row["approve_flag"]);
            entity.confirm_man = SIString.TryStr(row["confirm_man"]);
            entity.work_date = SIString.TryDateTime(row["work_date"]);
            entity.pay_date = SIString.TryDateTime(row["pay_date"]);
            entity.is_internal = SIString.TryStr(row["is_internal"]);
            entity.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            entity.com_flag = SIString.TryStr(row["com_flag"]);
            entity.branch_no = SIString.TryStr(row["branch_no"]);
            entity.print_num = SIString.TryInt(row["print_num"]);
            return entity;
        }

        #endregion
    }
}
