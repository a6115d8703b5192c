/*
 * Passes Wdd queries and updates straight to the server data layer: listing records by store,
 * filter and date range or by sheet number, reading counts and sale rows, updating one record, and
 * reading a download state. SaveOrderBill runs a batch of SQL statements inside one transaction.
 */
using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.DalHelper;

namespace EVMETOR.FOOD.Base
{
    #region BLL
    public class WddBll
    {
        /// <summary>
        /// Unlike SaveOrderBill, these calls do not check GConn.IsConnectServer first.
        /// </summary>
        public DataTable GetWdd(string BranchNo,string queryFilter,DateTime dtiStart,DateTime dtiEnd)
        {
            return GConn.ServerDal.GetWddInfo(BranchNo,queryFilter,dtiStart,dtiEnd);
        }

        public DataTable GetWdd(string branchNo,string sheetNo)
        {
            // This overload builds its own SqlDal instead of using GConn.ServerDal.
            SqlDal dal = new SqlDal();
            return dal.GetWddInfo(branchNo, sheetNo);
        }
        public DataTable GetWddNumInfo(string BranchNo)
        {
            return GConn.ServerDal.GetWddNumInfo(BranchNo);
        }
        public DataTable GetWddSaleRow(string BranchNo, string FlowNo)
        {
            // The data layer takes the flow number before the branch number.
            return GConn.ServerDal.GetWddSaleRowInfo(FlowNo, BranchNo);
        }
        public int UpdateWddInfo(string BranchNo, string FlowNo)
        {
            return GConn.ServerDal.UpdateWddInfo(FlowNo, BranchNo);
        }
        public bool SaveOrderBill(List<string> listSql)
        {
            // When offline it returns false without running anything.
            if (!GConn.IsConnectServer)
            {
                return false;
            }
            // BeginSQLTrans runs outside the try, so if it throws there is no rollback.
            IDbTransaction SQLTrans = CommBll.BeginSQLTrans();
            try
            {
                string strSql = "";
                // Statements run in list order and commit together; an empty list commits and
                // returns true.
                for (int i = 0; i < listSql.Count; i++)
                {
                    strSql = listSql[i];
                    DBHelper.ExecuteSql(strSql, SQLTrans);
                }
                SQLTrans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Rollback is skipped once the transaction has lost its connection, as after a
                // completed commit; the exception is then rethrown to the caller.
                if (SQLTrans != null && SQLTrans.Connection != null)
                {
                    SQLTrans.Rollback();
                }
                throw ex;
            }
        }
        /// <summary>
        /// 查看卡劵下载状态
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public int GetWddDownladState(string flowNo)
        {
            return GConn.ServerDal.GetWddDownladState(flowNo);
        }
    }
    #endregion
}
