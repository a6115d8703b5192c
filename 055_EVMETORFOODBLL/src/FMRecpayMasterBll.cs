/*
 * Exposes reading, writing and lookup of t_fm_recpay_master sheets, passing every call to
 * FMRecpayMasterDal and mapping result rows back to entities. It derives from BaseSheetBll and
 * also implements IBaseBll, so the constructor hands the base class its own data-layer object
 * while this class's methods use the separate _dal field. Insert, Update and Delete report success
 * only when the data layer returns a positive value.
 */
using System.Linq;

using EVMETOR.FOOD.DAL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using System.Data;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// FMRecpayMasterBll
    /// </summary>
    public class FMRecpayMasterBll : BaseSheetBll, IBaseBll
    {
        private FMRecpayMasterDal _dal = new FMRecpayMasterDal();
        public FMRecpayMasterBll()
        {
            // CommDal, assigned here for BaseSheetBll, receives a second FMRecpayMasterDal
            // distinct from _dal, so the two do not share instance state.
            this.CommDal = new FMRecpayMasterDal();
        }

        public DataTable GetSupCustSheet(string supCustNo,string branchNo)
        {
            return _dal.GetSupCustSheet(supCustNo, branchNo);
        }

        public bool ExistsNotApproveSheet(string supcust_no,out string sheet_no)
        {
            // sheet_no is filled by the data-layer call and handed straight back to the caller.
            return _dal.ExistsNotApproveSheet(supcust_no,out  sheet_no);
        }

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A zero or negative return from the data layer becomes false.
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

        public IEntity DataRowToIEntity(DataRow row)
        {
            // Columns are read by name, so each must be present in the row's table or DataRow's
            // indexer throws; date, decimal and integer columns go through the matching SIString
            // conversion instead of TryStr.
            t_fm_recpay_master entity = new t_fm_recpay_master();

            entity.sheet_no           = SIString.TryStr(row["sheet_no"]);
            entity.trans_no           = SIString.TryStr(row["trans_no"]);
            entity.supcust_no         = SIString.TryStr(row["supcust_no"]);
            entity.ralvibex_type           = SIString.TryStr(row["ralvibex_type"]);
            entity.settle_date        = SIString.TryDateTime(row["settle_date"]);
            entity.sheet_amt          = SIString.TryDec(row["sheet_amt"]);
            entity.is_bysheet         = SIString.TryStr(row["is_bysheet"]);
            entity.pay_way            = SIString.TryStr(row["pay_way"]);
            entity.approve_flag       = SIString.TryStr(row["approve_flag"]);
            entity.oper_id            = SIString.TryStr(row["oper_id"]);
            entity.oper_date          = SIString.TryDateTime(row["oper_date"]);
            entity.confirm_man        = SIString.TryStr(row["confirm_man"]);
            entity.work_date          = SIString.TryDateTime(row["work_date"]);
            entity.flag_post          = SIString.TryStr(row["flag_post"]);
            entity.com_flag           = SIString.TryStr(row["com_flag"]);
            entity.branch_no          = SIString.TryStr(row["branch_no"]);
            entity.memo               = SIString.TryStr(row["memo"]);
            entity.print_num          = SIString.TryInt(row["print_num"]);
            entity.other_amt          = SIString.TryDec(row["other_amt"]);

            return entity;
        }
        
    }
}
