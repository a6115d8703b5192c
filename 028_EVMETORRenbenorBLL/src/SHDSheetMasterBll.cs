/*
 * Business wrapper for sheet master rows, built on BaseSheetBll and implementing IBaseBll. Each
 * instance owns one SHDSheetMasterDal in _dal, used by every method here, and the constructor
 * gives the base class a second, separate SHDSheetMasterDal through CommDal. The insert, update
 * and delete methods turn the data layer's affected-row counts into bools. DataRowToIEntity maps a
 * DataRow to t_shd_sheet_master field by field. The remaining methods come mostly in pairs: a
 * ...Query method returns a DataTable, and a matching ...Confirm method takes a DataTable back
 * together with an operator id.
 */
using System;
using EVMETOR.Renbenor.Model;
using System.Data;
using System.Collections.Generic;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    /// <summary>
    /// Sheet主表
    /// </summary>
    public class SHDSheetMasterBll : BaseSheetBll, IBaseBll
    {
        #region 需要声明的通用方法

        /// <summary>
        /// Created per instance and used by every method in this class. It is a different object
        /// from the one assigned to CommDal.
        /// </summary>
        private EVMETOR.Renbenor.DAL.SHDSheetMasterDal _dal = new EVMETOR.Renbenor.DAL.SHDSheetMasterDal();

        public SHDSheetMasterBll()
        {
            // Gives BaseSheetBll its data-layer object. This is a new SHDSheetMasterDal, not _dal.
            this.CommDal = new EVMETOR.Renbenor.DAL.SHDSheetMasterDal();
        }
       

        /// <summary>
        /// 实体是否存在
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Exists(IEntity entity )
        {
            // The data layer's bool is returned unchanged.
            return _dal.Exists(entity );;
        }

        /// <summary>
        /// 增
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Insert(IEntity entity )
        {
            // Insert, Update and Delete report success only when the data layer reports more than
            // zero affected rows. For example, updating a sheet_no that is not in the table
            // returns 0 and so gives false.
            return _dal.Insert(entity ) > 0;
        }

        /// <summary>
        /// 改
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Update(IEntity entity )
        {
            return _dal.Update(entity ) > 0;
        }

        /// <summary>
        /// 删
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Delete(IEntity entity )
        {
            return _dal.Delete(entity ) > 0;
        }

        /// <summary>
        /// 查
        /// </summary>
        /// <param name="listParms"></param>
        /// <returns></returns>
        public DataTable Select(ListParams listParms )
        {
           // Both Select overloads return the data layer's DataTable as is. The parameterless one
           // passes no filter.
           return _dal.Select(listParms );
        }

        /// <summary>
        /// 查
        /// </summary>
        /// <returns></returns>
        public DataTable Select(  )
        {
            return _dal.Select( );
        }

        /// <summary>
        /// 将dataRow转换成实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public IEntity DataRowToIEntity(System.Data.DataRow row)
        {
            // Every column read below must exist in the row's table, otherwise the DataRow indexer
            // throws ArgumentException. The helper is chosen by target type: TryDec for discount,
            // paid_amt and sheet_amt; TryInt for print_num; TryDateTime for the four dates and
            // modified_date; TryStr for everything else.
            t_shd_sheet_master t_shd_sheet_master = new t_shd_sheet_master();
            t_shd_sheet_master.sheet_no = SIString.TryStr(row["sheet_no"]);
            t_shd_sheet_master.trans_no = SIString.TryStr(row["trans_no"]);
            t_shd_sheet_master.db_no = SIString.TryStr(row["db_no"]);
            t_shd_sheet_master.voucher_no = SIString.TryStr(row["voucher_no"]);
            t_shd_sheet_master.branch_no = SIString.TryStr(row["branch_no"]);
            t_shd_sheet_master.supcust_no = SIString.TryStr(row["supcust_no"]);
            t_shd_sheet_master.pay_way = SIString.TryStr(row["pay_way"]);
            t_shd_sheet_master.discount = SIString.TryDec(row["discount"]);
            t_shd_sheet_master.coin_no = SIString.TryStr(row["coin_no"]);
            t_shd_sheet_master.paid_amt = SIString.TryDec(row["paid_amt"]);
            t_shd_sheet_master.order_status = SIString.TryStr(row["order_status"]);
            t_shd_sheet_master.approve_flag = SIString.TryStr(row["approve_flag"]);
            t_shd_sheet_master.oper_id = SIString.TryStr(row["oper_id"]);
            t_shd_sheet_master.order_man = SIString.TryStr(row["order_man"]);
            t_shd_sheet_master.confirm_man = SIString.TryStr(row["confirm_man"]);
            t_shd_sheet_master.oper_date = SIString.TryDateTime(row["oper_date"]);
            t_shd_sheet_master.work_date = SIString.TryDateTime(row["work_date"]);
            t_shd_sheet_master.valid_date = SIString.TryDateTime(row["valid_date"]);
            t_shd_sheet_master.pay_date = SIString.TryDateTime(row["pay_date"]);
            t_shd_sheet_master.trans_flag = SIString.TryStr(row["trans_flag"]);
            t_shd_sheet_master.acct_flag = SIString.TryStr(row["acct_flag"]);
            t_shd_sheet_master.sheet_amt = SIString.TryDec(row["sheet_amt"]);
            t_shd_sheet_master.branch_flag = SIString.TryStr(row["branch_flag"]);
            t_shd_sheet_master.com_flag = SIString.TryStr(row["com_flag"]);
            t_shd_sheet_master.memo = SIString.TryStr(row["memo"]);
            t_shd_sheet_master.print_num = SIString.TryInt(row["print_num"]);
            t_shd_sheet_master.modified_id = SIString.TryStr(row["modified_id"]);
            t_shd_sheet_master.modified_date = SIString.TryDateTime(row["modified_date"]);
            t_shd_sheet_master.delivery_man = SIString.TryStr(row["delivery_man"]);
            return t_shd_sheet_master;
        }

        #endregion

        /// <summary>
        /// 采集
        /// </summary>
        /// <param name="sql1"></param>
        /// <param name="sql2"></param>
        /// <returns></returns>
        public bool MakeCollections(string sql1, string sql2)
        {
            // The two SQL strings are handed to the data layer unchanged, and its bool is
            // returned.
            return _dal.MakeCollections(sql1, sql2);
        }

        /// <summary>
        /// 取某单号的已排序明细DataTable
        /// </summary>
        /// <param name="sheet_no">单号</param>
        /// <returns>DataTable</returns>
        public DataTable GetDetailsBySheetNoByOrder(string sheet_no)
        {
            // The ordering of the detail rows is applied in the data layer.
            return _dal.GetDetailsBySheetNoByOrder(sheet_no);
        }

        public DataTable TodaySendQuery(string deliveryMan, string deliveryDate, string branchNo)
        {
            // deliveryDate is passed as a string here, whereas StopSendQuery and TempChangeQuery
            // take a DateTime range.
            return _dal.TodaySendQuery(deliveryMan, deliveryDate, branchNo);
        }

        public bool TodaySendConfirm(DataTable dt, string operId)
        {
            // The confirm methods take the DataTable returned by the matching query (after
            // editing) plus the operator id, and return the data layer's bool.
            return _dal.TodaySendConfirm(dt, operId);
        }

        public DataTable ReturnBottleQuery(ListParams listParms, string branchNo)
        {
            // The filter list and branchNo are forwarded separately.
            return _dal.ReturnBottleQuery(listParms, branchNo);
        }

        public bool ReturnBottleConfirm(DataTable dt, string operId)
        {
            return _dal.ReturnBottleConfirm(dt, operId);
        }

        public DataTable ExpirationReminderQuery(string endDate, string cusNo, string branchNo)
        {
            // endDate, cusNo and branchNo are all strings and pass through unchanged.
            return _dal.ExpirationReminderQuery(endDate, cusNo, branchNo);
        }

        /// <summary>
        /// send short message.
        /// </summary>
        /// <param name="lstMess"></param>
        /// <returns></returns>
        public bool SendShortMessage(List<mess_t_mess_flow> lstMess)
        {
            // The message list is passed through whole. Whether all of the messages were sent is
            // reported only by the returned bool.
            return _dal.SendShortMessage(lstMess);
        }

        /// <summary>
        /// select data from pause send.
        /// </summary>
        /// <param name="supcust_no">supcust_no</param>
        /// <param name="branchNo">branchNo</param>
        /// <returns></returns>
        public DataTable PauseSendQuery(string supcust_no, string branchNo)
        {
            // Filters by supcust_no and branchNo only, with no date range, unlike StopSendQuery
            // and TempChangeQuery.
            return _dal.PauseSendQuery(supcust_no, branchNo);
            
        }



        /// <summary>
        /// 暂停配送确认
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public bool PauseSendConfirm(DataTable dt, string operId)
        {
            return _dal.PauseSendConfirm(dt, operId);
        }

        /// <summary>
        /// 检验配送流水表临时变更日中是否已存在数据。
        /// </summary>
        /// <param name="sheetNo">sheetNo</param>
        /// <param name="itemNo">itemNo</param>
        /// <param name="dtEnd">dtEnd</param>
        /// <returns></returns>
        public bool PauseSendCheckDeliveryFlow(string sheetNo, string itemNo, DateTime dtEnd)
        {
            // Returns true only when the data layer gives back a non-null table with at least one
            // row. A null or empty table gives false.
            DataTable dt = _dal.PauseSendCheckDeliveryFlow(sheetNo, itemNo, dtEnd);
            if (dt != null && dt.Rows.Count > 0)
	        {
                return true;
	        }

            return false;
        }

        /// <summary>
        /// select data from stop send.
        /// </summary>
        /// <param name="supcust_no">supcust_no</param>
        /// <param name="dtBegin">dtBegin</param>
        /// <param name="dtEnd">dtEnd</param>
        /// <param name="branch_no">branch_no</param>
        /// <returns></returns>
        public DataTable StopSendQuery(string supcust_no, DateTime dtBegin, DateTime dtEnd, string branch_no)
        {
            // The dtBegin and dtEnd range and branch_no are forwarded as given, and no check here
            // ensures that dtBegin precedes dtEnd.
            return _dal.StopSendQuery(supcust_no, dtBegin, dtEnd,branch_no);
            
        }
        /// <summary>
        /// 停止配送确认
        /// </summary>
        /// <param name="dt">dt</param>
        /// <param name="operId">operId</param>
        /// <returns></returns>
        public bool StopSendConfirm(DataTable dt, string operId)
        {
            return _dal.StopSendConfirm(dt, operId);
        }

        /// <summary>
        /// select data from temporary change.
        /// </summary>
        /// <param name="supcust_no">supcust_no</param>
        /// <param name="dtBegin">dtBegin</param>
        /// <param name="dtEnd">dtEnd</param>
        /// <param name="branch_no">branch_no</param>
        /// <returns></returns>
        public DataTable TempChangeQuery(string supcust_no, DateTime dtBegin, DateTime dtEnd, string branch_no)
        {
            // Same argument shape as StopSendQuery, sent to the temporary-change query instead.
            return _dal.TempChangeQuery(supcust_no, dtBegin, dtEnd, branch_no);
            
        }

        /// <summary>
        /// temporay change confirm.
        /// </summary>
        /// <param name="dt">dt</param>
        /// <param name="operId">operId</param>
        /// <returns></returns>
        public bool TempChangeConfirm(DataTable dt, string operId)
        {
            return _dal.TempChangeConfirm(dt, operId);
        }

        public DataTable ShAccountQuery(string supcust_no, DateTime dtBegin, DateTime dtEnd, string branch_no, string ralvibexFlag)
        {
            // ralvibexFlag is passed through as a string without interpretation here.
            return _dal.ShAccountQuery(supcust_no, dtBegin, dtEnd, branch_no, ralvibexFlag);
        }

        public bool ShAccountConfirm(DataTable dt, string operId)
        {
            return _dal.ShAccountConfirm(dt, operId);
        }

        public bool ShAccountRbottleRalvibex(DataTable dt, string operId)
        {
            // Takes the same DataTable and operator id shape as ShAccountConfirm, but calls a
            // separate data-layer method.
            return _dal.ShAccountRbottleRalvibex(dt, operId);
        }
    }
}
