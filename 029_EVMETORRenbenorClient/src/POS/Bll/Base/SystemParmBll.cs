/*
 * Reaches system parameters through GConn. It loads a branch's parameter rows into a lookup, reads
 * single values, picks the server or the local store for the parameter table, and saves or probes
 * on the server. The choice of store depends on AppInfo.IsTranferSale and GConn.IsConnectServer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// 系统参数类
    /// </summary>
    public class SystemParmBll
    {
        /// <summary>获取系统参数
        /// 
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetSysParameters(string branchNo)
        {
            var dict = new Dictionary<string, string>();
            string sysValue = string.Empty;
            string sysVar = string.Empty;
            try
            {
                // This always reads from the local store, unlike GetSystemData.
                DataTable dt = GConn.LocalDal.GetSystemData(branchNo);
                foreach (DataRow dr in dt.Rows)
                {
                    // Keys are trimmed and upper-cased, so callers must look them up in upper
                    // case; values are only trimmed.
                    sysVar = SIString.TryStr(dr["sys_var_id"]).ToUpper().Trim();
                    sysValue = SIString.TryStr(dr["sys_var_value"]).Trim();
                    if (sysVar == string.Empty)
                        continue;
                    // On duplicate keys the first row wins; rows with blank keys were skipped
                    // above.
                    if (!dict.ContainsKey(sysVar))
                    {
                        dict.Add(sysVar, sysValue);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dict;
        }
        /// <summary>获取指定参数
        /// 
        /// </summary>
        /// <param name="sys_var_id"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public string GetParamValue(string sys_var_id, string branchNo)
        {
            return GConn.LocalDal.GetParamValue(sys_var_id, branchNo);
        }

        public DataTable GetSystemData(string branchNo)
        {
            // In transfer-sale mode the local store is used even when the server is reachable;
            // otherwise the server is used only while connected.
            if (AppInfo.IsTranferSale)
            {
                return GConn.LocalDal.GetSystemData(branchNo);
            }
            else
            {
                if (GConn.IsConnectServer)
                    return GConn.ServerDal.GetSystemData(branchNo);
                else
                    return GConn.LocalDal.GetSystemData(branchNo);
            }
        }

        public bool SaveSystemData(DataTable dt)
        {
            // This goes to the server with no connection check, unlike IsAlive.
            return GConn.ServerDal.SaveSystemData(dt);
        }

        public bool IsAlive(string branchNo, string sys_var_id)
        {
            // When not connected this returns false without calling the server.
            return GConn.IsConnectServer && GConn.ServerDal.IsAlive(branchNo, sys_var_id);
        }

        /// <summary>
        /// 是否首次下传商品基础资料
        /// </summary>
        /// <returns></returns>
        public bool IsFirstDownLoadByItem()
        {
            return GConn.LocalDal.IsFirstDownLoadByItem();
        }
    }
}
