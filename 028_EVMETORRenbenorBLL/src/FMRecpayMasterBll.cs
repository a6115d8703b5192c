/*
 * Business layer for t_fm_recpay_master fund sheets that hands every call to FMRecpayMasterDal.
 * The IBaseBll members turn the DAL's numeric results into booleans and convert a DataRow into an
 * entity. Two extra queries look up a supplier's unapproved fund sheets. The constructor gives the
 * inherited CommDal its own DAL instance, separate from the _dal field that every method declared
 * here uses.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.BLL
{
    public class FMRecpayMasterBll : BaseSheetBll, IBaseBll
    {
        private FMRecpayMasterDal _dal = new FMRecpayMasterDal();
        /// <summary>
        /// This runs after the _dal field initializer, so the object ends up holding two distinct
        /// FMRecpayMasterDal instances.
        /// </summary>
        public FMRecpayMasterBll()
        {
            CommDal = new FMRecpayMasterDal();
        }
        #region IBaseBll 成员

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A positive count from the DAL becomes true; zero or a negative value becomes false.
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
        /// Every column is read by name, so a row missing any of these eighteen columns makes the
        /// DataRow indexer throw ArgumentException. Converting the cell values, DBNull included, is
        /// left to the TryStr, TryDateTime, TryDec and TryInt helpers.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_fm_recpay_master model = new t_fm_recpay_master();
            model.sheet_no = row["sheet_no"].TryStr();
            model.trans_no = row["trans_no"].TryStr();
            model.supcust_no = row["supcust_no"].TryStr();
            model.ralvibex_type = row["ralvibex_type"].TryStr();
            model.settle_date = row["settle_date"].TryDateTime();
            model.sheet_amt = row["sheet_amt"].TryDec();
            model.is_bysheet = row["is_bysheet"].TryStr();
            model.pay_way = row["pay_way"].TryStr();
            model.approve_flag = row["approve_flag"].TryStr();
            model.oper_id = row["oper_id"].TryStr();
            model.oper_date = row["oper_date"].TryDateTime();
            model.confirm_man = row["confirm_man"].TryStr();
            model.work_date = row["work_date"].TryDateTime();
            model.flag_post = row["flag_post"].TryStr();
            model.com_flag = row["com_flag"].TryStr();
            model.branch_no = row["branch_no"].TryStr();
            model.memo = row["memo"].TryStr();
            model.print_num = row["print_num"].TryInt();
            return model;
        }

        #endregion

        /// <summary>
        /// 获取供应商未审核的资金单
        /// </summary>
        /// <param name="supCustNo">供应商编码</param>
        /// <param name="branchNo">所属机构</param>
        /// <returns></returns>
        public DataTable GetSupCustSheet(string supCustNo, string branchNo)
        {
            return _dal.GetSupCustSheet(supCustNo, branchNo);
        }

        /// <summary>
        /// 判断供应商是否还有未审核的资金单
        /// </summary>
        /// <param name="supcust_no">供应商编码</param>
        /// <param name="sheet_no">未审核的资金单号，若没有未审核的资金单则返回空</param>
        /// <returns></returns>
        public bool ExistsNotApproveSheet(string supcust_no, out string sheet_no)
        {
            return _dal.ExistsNotApproveSheet(supcust_no, out sheet_no);
        }
    }
}
