/*
 * Gives the POS client server-side access to unprinted receipts and lets it save order bills. The
 * receipt methods pass straight through to the server DAL held by GConn and have no local
 * fallback. SaveOrderBill runs a caller-built list of SQL statements inside one transaction from
 * CommBll.BeginSQLTrans, so the statements are applied together or not at all.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class WddBll
    {
        /// <summary>
        /// 获取未打印的小票
        /// </summary>
        /// <param name="BranchNo">门店编码</param>
        /// <returns>返回未打印的小票</returns>
        public DataTable GetWdd(string BranchNo)
        {
            return GConn.ServerDal.GetWddInfo(BranchNo);
        }

        /// <summary>
        /// 获取未打印筷店的数量和门店编码
        /// </summary>
        /// <param name="BranchNo">门店编码</param>
        /// <returns>数量和门店编码</returns>
        public DataTable GetWddNumInfo(string BranchNo)
        {
            return GConn.ServerDal.GetWddNumInfo(BranchNo);
        }

        /// <summary>
        /// 获取未打印的小票子表
        /// </summary>
        /// <param name="FlowNo">小票号</param>
        /// <returns>小票子表</returns>
        public DataTable GetWddSaleRow(string FlowNo,string BranchNo)
        {
            return GConn.ServerDal.GetWddSaleRowInfo(FlowNo,BranchNo);
        }

        /// <summary>
        /// 更新门店小票标识
        /// </summary>
        /// <param name="FlowNo">小票号</param>
        /// <param name="BranchNo">门店编码</param>
        /// <returns></returns>
        public int UpdateWddInfo(string FlowNo,string BranchNo)
        {
            return GConn.ServerDal.UpdateWddInfo(FlowNo,BranchNo);
        }

        /// <summary>
        /// 保存订货单
        /// </summary>
        /// <param name="listSql">保存订货单sql集合</param>
        /// <returns>true保存成功，false保存失败</returns>
        public bool SaveOrderBill(List<string> listSql)
        {
            // When offline, the method returns false before any transaction is started, so nothing
            // is written.
            if (!GConn.IsConnectServer)
                return false;
            IDbTransaction tran = CommBll.BeginSQLTrans();
            IDbConnection conn = tran.Connection;
            // Holds the statement currently running so the log can name the one that failed.
            string executeSql = "";
            try
            {
                // Statements run in list order on the shared transaction. An empty list commits
                // nothing and returns true.
                for (int i = 0; i < listSql.Count; i++)
                {
                    executeSql = listSql[i];
                    EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql(executeSql, tran);
                }
                tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                EVMETOR.Renbenor.Common.Utils.Logger.Instance.Error(executeSql, ex);
                // Any failure rolls back every earlier statement in the list and is reported as
                // false rather than rethrown.
                if (tran != null && tran.Connection != null)
                {
                    tran.Rollback();
                }
                return false;
            }
            finally
            {
                // The connection was taken from the transaction before the work began. It is
                // closed and disposed here on both success and failure when it is still open.
                if (conn != null && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }
    }
}
