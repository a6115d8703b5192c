/*
 * Business layer for t_wm_sheet_master records. GetEntity loads one sheet through
 * GetMasterSheetDataBySheetNo and maps its first row with DataRowToIEntityNew. That method builds
 * the base model with DataRowToIEntity and then adds joined fields such as supplier name, branch
 * name and amounts. System parameters read through GCommonBll decide which supplier contact
 * details are appended to the name. The lookups outside the interface region use
 * _wMSheetMasterBll, the IBaseBll members use _dal, and the constructor hands a third
 * WMSheetMasterDal instance to the base class.
 */
using System;
using System.Linq;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using System.Data;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    ///<summary>
    ///从Model-WM-SheetMaster 生成
    ///</summary>
    public class WMSheetMasterBll : BaseSheetBll, IBaseBll
    {
        /// <summary>
        /// Data-access instance used by GetEntity, GetPOSheet, GetDetailsBySheetNoByOrder,
        /// GetPromote and UpdatePromoteAmt.
        /// </summary>
        private EVMETOR.Renbenor.DAL.WMSheetMasterDal _wMSheetMasterBll = new EVMETOR.Renbenor.DAL.WMSheetMasterDal();
        /// <summary>
        /// Separate instance of the same DAL type, used only by the IBaseBll members.
        /// </summary>
        private EVMETOR.Renbenor.DAL.WMSheetMasterDal _dal = new EVMETOR.Renbenor.DAL.WMSheetMasterDal();

        public WMSheetMasterBll()
        {
            base.CommDal = new WMSheetMasterDal();
        }



        /// <summary>
        /// 根据单据号获取Entity
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public override IEntity GetEntity(string sheetNo)
        {
            // Only the first row is mapped and any further rows are ignored; a null table or one
            // with no rows gives null.
            DataTable dt = _wMSheetMasterBll.GetMasterSheetDataBySheetNo(sheetNo);
            if (dt != null && dt.Rows.Count > 0)
            {
               return this.DataRowToIEntityNew(dt.Rows[0]);
            }
            return null;
        }

        public bool GetPOSheet(string voucherNo)
        {
            return _wMSheetMasterBll.GetSOSheet(voucherNo);
        }

        public DataTable GetDetailsBySheetNoByOrder(string voucherNo)
        {
            return _wMSheetMasterBll.GetDetailsBySheetNoByOrder(voucherNo);
        }

        public IEntity DataRowToIEntityNew(DataRow row)
        {
            // DataRowToIEntity always builds a t_wm_sheet_master, so the cast does not yield null
            // here. The row needs both the base columns and the joined ones read below, such as
            // sup_name and branch_name.
            var entity = this.DataRowToIEntity(row) as t_wm_sheet_master;
            entity.supcust_name = SIString.TryStr(row["sup_name"]);
            // Contact details are appended only when show_customername, looked up under "000" with
            // default "0", equals "1". Both parameters are read again on every call.
            string dlMCust = SIString.TryStr(GCommonBll.GetSysParm("000", "show_customername", "0"));
            if (dlMCust == "1")
            {
                string myCust = SIString.TryStr(GCommonBll.GetSysParm("000", "show_message_cust", "00000"));
                // Padding to six characters lets Substring(5, 1) run even when the stored value is
                // shorter, with missing positions counting as off, and position 0 is never read.
                // For example, "01010" becomes "010100", so the address (position 1) and mobile
                // (position 3) are appended in that order, giving "Name,addr,mobile".
                myCust = myCust.PadRight(6, '0');
                if (myCust.Substring(1, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["sup_addr"])))
                {
                    entity.supcust_name = entity.supcust_name + "," + SIString.TryStr(row["sup_addr"]);
                }

                if (myCust.Substring(2, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["sup_man"])))
                {
                    entity.supcust_name = entity.supcust_name + "," + SIString.TryStr(row["sup_man"]);
                }

                if (myCust.Substring(3, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["mobile"])))
                {
                    entity.supcust_name = entity.supcust_name + "," + SIString.TryStr(row["mobile"]);
                }

                if (myCust.Substring(4, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["sup_tel"])))
                {
                    entity.supcust_name = entity.supcust_name + "," + SIString.TryStr(row["sup_tel"]);
                }

                if (myCust.Substring(5, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["zip"])))
                {
                    entity.supcust_name = entity.supcust_name + "," + SIString.TryStr(row["zip"]);
                }
            }

            // These joined fields are set after the name logic and do not depend on either system
            // parameter.
            entity.branch_name = SIString.TryStr(row["branch_name"]);
            entity.rc_amt = SIString.TryDec(row["rc_amt"]);
            entity.should_amt = SIString.TryDec(row["should_amt"]);

            entity.already_amt = SIString.TryDec(row["already_amt"]);
            entity.no_pay_amt = SIString.TryDec(row["no_pay_amt"]);

            return entity;
        }

        public DataTable GetPromote(string sheetNo)
        {
            return _wMSheetMasterBll.GetPromote(sheetNo);
        }

        public void UpdatePromoteAmt(string sheetNo, decimal promoteAmt)
        {
            try
            {
                // Any exception from the DAL update reaches the caller; no result is returned.
                _wMSheetMasterBll.UpdatePromoteAmt(sheetNo, promoteAmt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Interface 接口实现

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        /// <summary>
        /// Insert, Update and Delete count as successful when the DAL returns a number above zero,
        /// and zero gives false.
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

        public IEntity DataRowToIEntity(DataRow row)
        {
            // The row must contain every column read below; oper_date, work_date, valid_date,
            // pay_date and modified_date go through TryDateTime, and print_num through TryInt.
            t_wm_sheet_master Model = new t_wm_sheet_master();

            Model.sheet_no = SIString.TryStr(row["sheet_no"]);
            Model.trans_no = SIString.TryStr(row["trans_no"]);
            Model.db_no = SIString.TryStr(row["db_no"]);
            Model.voucher_no = SIString.TryStr(row["voucher_no"]);
            Model.branch_no = SIString.TryStr(row["branch_no"]);
            Model.supcust_no = SIString.TryStr(row["supcust_no"]);
            Model.pay_way = SIString.TryStr(row["pay_way"]);
            Model.discount = SIString.TryDec(row["discount"]);
            Model.coin_no = SIString.TryStr(row["coin_no"]);
            Model.paid_amt = SIString.TryDec(row["paid_amt"]);
            Model.order_status = SIString.TryStr(row["order_status"]);
            Model.approve_flag = SIString.TryStr(row["approve_flag"]);
            Model.oper_id = SIString.TryStr(row["oper_id"]);
            Model.oper_name = SIString.TryStr(row["oper_name"]);
            Model.order_man = SIString.TryStr(row["order_man"]);
            Model.confirm_man = SIString.TryStr(row["confirm_man"]);
            Model.oper_date = SIString.TryDateTime(row["oper_date"]);
            Model.work_date = SIString.TryDateTime(row["work_date"]);
            Model.valid_date = SIString.TryDateTime(row["valid_date"]);
            Model.pay_date = SIString.TryDateTime(row["pay_date"]);
            Model.trans_flag = SIString.TryStr(row["trans_flag"]);
            Model.acct_flag = SIString.TryStr(row["acct_flag"]);
            Model.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            Model.branch_flag = SIString.TryStr(row["branch_flag"]);
            Model.com_flag = SIString.TryStr(row["com_flag"]);
            Model.memo = SIString.TryStr(row["memo"]);
            Model.print_num = SIString.TryInt(row["print_num"]);
            Model.modified_id = SIString.TryStr(row["modified_id"]);
            Model.modified_date = SIString.TryDateTime(row["modified_date"]);
            Model.sheet_dct = SIString.TryStr(row["sheet_dct"]);

            return Model;
        }

        #endregion
    }
}
