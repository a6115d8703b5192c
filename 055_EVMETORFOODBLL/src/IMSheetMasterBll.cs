/*
 * Forwards transfer-sheet reads and writes to an IMSheetMasterDal and turns query rows into
 * t_im_sheet_master entities. GetEntity fetches one master row and maps it with
 * DataRowToIEntityNew, which runs DataRowToIEntity and then adds two branch-name columns. Insert,
 * Update and Delete reduce the DAL's returned count to a bool. Two DAL objects are in play: _dal
 * serves this class's own methods, and the constructor gives a separate one to the base class
 * through CommDal.
 */
using System.Data;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.BLL
{
    /// <summary>
    /// 总部门店调拨单
    /// </summary>
    public class IMSheetMasterBll : BaseSheetBll, IBaseBll
    {
        /// <summary>
        /// Used by every method of this class; it is a different object from the one the
        /// constructor stores in CommDal.
        /// </summary>
        IMSheetMasterDal _dal = new IMSheetMasterDal();

        /// <summary>
        /// 构造函数
        /// </summary>
        public IMSheetMasterBll() : base()
        {
            // Field initializers have already created _dal before this body runs, so CommDal gets
            // a second, independent IMSheetMasterDal for BaseSheetBll.
            CommDal = new IMSheetMasterDal();
        }

        /// <summary>
        /// 判断调拨单禁止重复
        /// </summary>
        /// <param name="voucher_no"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public bool ExistsVoucherNo(string voucher_no, string sheet_no)
        {
            return _dal.ExistsVoucherNo(voucher_no, sheet_no);
        }
        public DataTable SheetByOrder(string voucher_no, string frombranchNo, string tobranchNo, string loginbranchNo)
        {
            return _dal.SheetByOrder(voucher_no, frombranchNo, tobranchNo, loginbranchNo);
        }

        /// <summary>
        /// 根据单据查询出明细
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetDetailsBySheetNo(string sheet_no)
        {
            // The cast binds the call to BaseSheetDal's member: if IMSheetMasterDal hides
            // GetDetailsBySheetNo with new, the base version runs; if it overrides a virtual one,
            // the override still runs.
            return ((BaseSheetDal)_dal).GetDetailsBySheetNo(sheet_no);
        }


        /// <summary>
        /// 查询审批未通过的调拨物流单
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public DataTable GetDetailsBySheetNo1(string sheet_no, string branch_no)
        {
            return _dal.GetDetailsBySheetNo1(sheet_no, branch_no);
        }

        public DataTable GetDetailsBySheetNo2(string sheet_no)
        {
            return _dal.GetDetailsBySheetNo2(sheet_no);
        }


        public override IEntity GetEntity(string sheetNo)
        {
            DataTable dt = _dal.GetMasterSheetDataBySheetNo(sheetNo);
            // Rows is read without a null test, so the DAL must return a table; no match gives
            // null, and with several matches only the first row is mapped.
            if (dt.Rows.Count > 0)
            {
                return DataRowToIEntityNew(dt.Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public IEntity DataRowToIEntityNew(DataRow row)
        {
            // DataRowToIEntity always builds a t_im_sheet_master, so the as cast gives a non-null
            // model here.
            t_im_sheet_master model = DataRowToIEntity(row) as t_im_sheet_master;
            // DataRowToIEntity does not read these two columns; a row lacking either one makes the
            // DataRow indexer throw, so this method needs rows shaped like GetEntity's query
            // result.
            model.branch_name = SIString.TryStr(row["branch_name"]);
            model.d_branch_name = SIString.TryStr(row["d_branch_name"]);
            return model;
        }

        #region IBaseBll 成员

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // Any positive affected count maps to true; zero or a negative count maps to false,
            // e.g. an update that matches no row returns false.
            return _dal.Insert(entity) > 0 ? true : false;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0 ? true : false;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0 ? true : false;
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
            t_im_sheet_master model = new t_im_sheet_master();

            // Every column named below must exist in the row, because DataRow's string indexer
            // throws for an unknown name; converting each value, database nulls included, is left
            // to the SIString Try helpers.
            model.sheet_no = SIString.TryStr(row["sheet_no"]);
            model.trans_no = SIString.TryStr(row["trans_no"]);
            model.db_no = SIString.TryStr(row["db_no"]);
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.d_branch_no = SIString.TryStr(row["d_branch_no"]);
            model.voucher_no = SIString.TryStr(row["voucher_no"]);
            model.supcust_no = SIString.TryStr(row["supcust_no"]);
            model.coin_no = SIString.TryStr(row["coin_no"]);
            model.pay_way = SIString.TryStr(row["pay_way"]);
            model.pay_date = SIString.TryDateTime(row["pay_date"]);
            model.approve_flag = SIString.TryStr(row["approve_flag"]);
            model.oper_date = SIString.TryDateTime(row["oper_date"]);
            model.work_date = SIString.TryDateTime(row["work_date"]);
            model.order_man = SIString.TryStr(row["order_man"]);
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.confirm_man = SIString.TryStr(row["confirm_man"]);
            model.trans_flag = SIString.TryStr(row["trans_flag"]);
            model.acct_flag = SIString.TryStr(row["acct_flag"]);
            model.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            model.branch_flag = SIString.TryStr(row["branch_flag"]);
            model.com_flag = SIString.TryStr(row["com_flag"]);
            model.in_flag = SIString.TryStr(row["in_flag"]);
            model.memo = SIString.TryStr(row["memo"]);
            model.print_num = SIString.TryInt(row["print_num"]);
            model.other_appr_flag = SIString.TryStr(row["other_appr_flag"]);
            model.other_appr_man = SIString.TryStr(row["other_appr_man"]);
            model.other_appr_date = SIString.TryDateTime(row["other_appr_date"]);
            model.com_flag1 = SIString.TryStr(row["com_flag1"]);
            return model;
        }

        #endregion
    }
}
