/*
 * Routes operator log writes and reads between the server and local data layers. WritePosOperLog
 * and the single-record SaveOperatorLog choose the store from GConn.IsConnectServer, and in
 * SaveOperatorLog AppInfo.IsTranferSale forces local writes. The DataTable overload writes only to
 * the server. GetOperLog, DeleteOperLog and GetLogSheetNo act only on the local store and do
 * nothing when isServer is true. Exceptions from the data layers go back to the caller.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class LogBll
    {
        /// <summary>
        /// pos操作日志
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int WritePosOperLog(t_rm_operator_log model)
        {
            // The connection flag is read on each call, so consecutive writes can go to different
            // stores as the connection state changes.
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.WritePosOperLog(model);
            }
            else
            {
                return GConn.LocalDal.WritePosOperLog(model);
            }
        }

        /// <summary>
        /// Insert Operator Log 
        /// </summary>
        /// <returns></returns>
        public int SaveOperatorLog(DataTable dtLog, bool isServer)
        {
            try
            {
                // When isServer is false nothing is written, and the method still returns 1, as it
                // does after a server write that does not throw.
                if (isServer == true) { GConn.ServerDal.SaveOperatorLog(dtLog); }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return 1;
        }

        /// <summary>
        /// Insert Operator Log 
        /// </summary>
        /// <returns></returns>
        public int SaveOperatorLog(t_rm_operator_log operLog)
        {
            
            try
            {
                #region 转销售数据时操作日志表依然插入本地数据库
                // IsTranferSale takes priority over the connection state. While it is true, logs
                // go to the local store even if the server is connected.
                if (AppInfo.IsTranferSale == true) { GConn.LocalDal.SaveOperatorLog(operLog); }
                else
                {
                    if (GConn.IsConnectServer) { GConn.ServerDal.SaveOperatorLog(operLog); }
                    else { GConn.LocalDal.SaveOperatorLog(operLog); }
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return 1;
        }
        public DataTable GetOperLog(string sheetNo, bool isServer)
        {
            // Remains null when isServer is true, because only the local store is ever queried.
            DataTable dt = null;
            try
            {
                if (isServer == false)
                {
                    dt = GConn.LocalDal.GetOperLog(sheetNo);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }
        public void DeleteOperLog(string sheetNo, bool isServer)
        {
            try
            {
                if (isServer == false)
                {
                    GConn.LocalDal.DeleteOperatorLog(sheetNo);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string GetLogSheetNo(bool isServer)
        {
            try
            {
                // Returned as string.Empty when isServer is true.
                string sheetno = string.Empty;
                if (isServer == false)
                {
                    sheetno = GConn.LocalDal.GetLogSheetNo();
                }
                return sheetno;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
