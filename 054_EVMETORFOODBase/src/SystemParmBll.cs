/*
 * Reads system parameters for a branch, reads or saves the raw parameter table, and checks a
 * parameter on the server. GetSysParameters builds a dictionary from the local table. For branch
 * 000 with a server connection, it then overlays four named entries read from the server. The
 * table read uses the server when connected, while saving and IsAlive depend on the server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 系统参数读取
    /// </summary>
    public class SystemParmBll
    {
        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetSysParameters(string branchNo)
        {
            Dictionary<string, string> Parmsdics = new Dictionary<string, string>();
            string sysVarValue = string.Empty;
            string sysVarId = string.Empty;
            try
            {
                DataTable Parmsdt = GConn.LocalDal.GetSystemData(branchNo);
                foreach (DataRow dr in Parmsdt.Rows)
                {
                    // Ids are upper-cased, so callers must look keys up in upper case. Rows with
                    // an empty id are skipped, and for duplicate ids the first row wins.
                    sysVarId = dr["sys_var_id"].TryStr().ToUpper();
                    sysVarValue = dr["sys_var_value"].TryStr();
                    if (sysVarId == string.Empty)
                    {
                        continue;
                    }
                    if (!Parmsdics.ContainsKey(sysVarId))
                        Parmsdics.Add(sysVarId, sysVarValue);
                }
                // Server values come from the vch_file column, not sys_var_value, and replace any
                // local value with the same upper-cased id. Two of the four ids carry the suffix _
                // plus AppInfo.BranchNo.
                if (branchNo == "000" && GConn.IsConnectServer)
                {
                    Parmsdt = GConn.ServerDal.GetSystemData(branchNo, new string[] { "alipay_public_key", "alipay_key", "alipay_key" + "_" + AppInfo.BranchNo,
                                                                                           "alipay_public_key" + "_" + AppInfo.BranchNo });
                    foreach (DataRow dr in Parmsdt.Rows)
                    {
                        sysVarId = dr["sys_var_id"].TryStr().ToUpper();
                        sysVarValue = dr["vch_file"].TryStr();
                        if (!Parmsdics.ContainsKey(sysVarId))
                            Parmsdics.Add(sysVarId, sysVarValue);
                        else
                            Parmsdics[sysVarId] = sysVarValue;
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return Parmsdics;
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="sys_var_id"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public string GetParamValue(string sys_var_id, string branchNo)
        {
            // Always reads the local data layer, whatever the connection state.
            return GConn.LocalDal.GetParamValue(sys_var_id, branchNo);
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetSystemData(string branchNo)
        {
            if (GConn.IsConnectServer)
                return GConn.ServerDal.GetSystemData(branchNo);
            else
                return GConn.LocalDal.GetSystemData(branchNo);
        }

        /// <summary>
        /// 提交系统参数
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool SaveSystemData(DataTable dt)
        {
            return GConn.ServerDal.SaveSystemData(dt);
        }

        /// <summary>
        /// 是否活着
        /// </summary>
        /// <returns></returns>
        public bool IsAlive(string branchNo, string sys_var_id)
        {
            // Returns false without contacting the server when there is no connection.
            return GConn.IsConnectServer && GConn.ServerDal.IsAlive(branchNo, sys_var_id);
        }

    }
}
