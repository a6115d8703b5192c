/*
 * Business layer for sheets mapped to t_rm_gift_sheet_master, forwarding every call to
 * QBSheetMasterDal. It offers the same unapproved-sheet lookups by supplier that FMRecpayMasterBll
 * has, plus the IBaseBll CRUD passthroughs. The constructor gives the inherited CommDal its own
 * QBSheetMasterDal, separate from the _dal field that the methods declared here use.
 */
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.BLL
{
    public class QBSheetMasterBll : BaseSheetBll, IBaseBll
    {
        private QBSheetMasterDal _dal = new QBSheetMasterDal();
        /// <summary>
        /// This runs after the _dal initializer, which leaves two distinct DAL instances on the
        /// object.
        /// </summary>
        public QBSheetMasterBll()
        {
            CommDal = new QBSheetMasterDal();
        }
        /// <summary>
        /// 获取供应商未审核的资金单
        /// </summary>
        /// <param name="supCustNo">供应商编码</param>
        /// <param name="branchNo">所属机构</param>
        /// <returns></returns>
        public DataTable GetSupCustSheet(string supCustNo, string branchNo)
        {
            // Returns the DAL's DataTable as it is; no rows are filtered or reshaped at this
            // layer.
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


        #region IBaseBll 成员

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A positive DAL count becomes true; zero or a negative count becomes false.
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
        /// This maps to t_rm_gift_sheet_master, which uses cust_no and ralvibex_amt where the other
        /// sheets use supcust_no and sheet_amt.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            // Nineteen columns are read by name. A row lacking any of them, such as one shaped
            // like the other sheet masters, makes the DataRow indexer throw ArgumentException
            // rather than map partially.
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
