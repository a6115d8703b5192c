/*
 * Business-layer object for sheet master records that also derives from BaseSheetBll. It holds two
 * separate QSSheetMasterDal instances. The field initializer creates _dal, which every method
 * shown here uses. The constructor assigns CommDal for the base class. The supplier/customer sheet
 * lookup and the check for an unapproved sheet pass straight through to _dal. The IBaseBll members
 * also forward to _dal, and their write counts are reduced to bool.
 */
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
	public	class  QSSheetMasterBll : BaseSheetBll, IBaseBll
	{
		private QSSheetMasterDal _dal = new QSSheetMasterDal();

        public QSSheetMasterBll()
        {
            // Runs after the _dal initializer and gives the base class its own data-layer instance
            // instead of sharing _dal.
            CommDal = new QSSheetMasterDal();
        }

        public DataTable GetSupCustSheet(string supCustNo, string branchNo)
        {
            return _dal.GetSupCustSheet(supCustNo, branchNo);
        }

        /// <summary>
        /// Both the bool and sheet_no come unchanged from the data layer's out call.
        /// </summary>
        public bool ExistsNotApproveSheet(string supcust_no, out string sheet_no)
        {
            return _dal.ExistsNotApproveSheet(supcust_no, out sheet_no);
        }

        #region 待定IBaseBll 接口函数
        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A count of zero or less from the data layer becomes false.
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
            // Builds a t_rm_gift_sheet_master from nineteen named columns; oper_date and work_date
            // go through the date conversion, ralvibex_amt through the decimal one and print_num
            // through the integer one.
            t_rm_gift_sheet_master model = new t_rm_gift_sheet_master();
            model.sheet_no = row["sheet_no"].TryStr();
            model.trans_no = row["trans_no"].TryStr();
            model.branch_no = row["branch_no"].TryStr();
            model.cust_no = row["cust_no"].TryStr();
            model.order_man = row["order_man"].TryStr();
            model.oper_id = row["oper_id"].TryStr();
            model.oper_date = row["oper_date"].TryDateTime();
            model.status = row["status"].TryStr();
            model.confirm_man = row["confirm_man"].TryStr();
            model.approve_flag = row["approve_flag"].TryStr();
            model.work_date = row["work_date"].TryDateTime();
            model.memo = row["memo"].TryStr();
            model.ralvibex_amt = row["ralvibex_amt"].TryDec();
            model.pay_way = row["pay_way"].TryStr();
            model.coin_no = row["coin_no"].TryStr();
            model.voucher_no = row["voucher_no"].TryStr();
            model.order_status = row["order_status"].TryStr();
            model.disapprove = row["disapprove"].TryStr();
            model.print_num = row["print_num"].TryInt();
            return model;
        }

        #endregion
	}
}
