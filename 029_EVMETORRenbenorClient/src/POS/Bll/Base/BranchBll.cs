/*
 * Reads branch (机构) records and system parameter values for the POS client through the data access
 * objects held by GConn. The branch lookup turns the first row of a server result into a
 * t_bd_branch_info model. The query data and parameter reads use the server DAL when
 * GConn.IsConnectServer is set and the local DAL otherwise.
 */
using System;
using System.Linq;
using System.Data;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class BranchBll
    {
        /// <summary>
        /// 通过机构编号获取名称
        /// </summary>
        /// <param name="branchNo">机构编号</param>
        /// <returns>机构信息</returns>
        public t_bd_branch_info GetBranchInfo(string branchNo)
        {
            // Only the server DAL is queried here, even when offline. Only the first returned row
            // is mapped, each field is trimmed, and null is returned when no row comes back.
            DataTable dtBranch = null;
            t_bd_branch_info branch = null;
            dtBranch = GConn.ServerDal.GetBranchInfo(branchNo);
            if (dtBranch.Rows.Count > 0)
            {
                DataRow dr = dtBranch.Rows[0];
                branch = new t_bd_branch_info();
                branch.branch_no = SIString.TryStr(dr["branch_no"]).Trim();
                branch.branch_name = SIString.TryStr(dr["branch_name"]).Trim();
                branch.property = SIString.TryStr(dr["property"]).Trim();
                branch.trade_type = SIString.TryStr(dr["trade_type"]).Trim();
            }
            return branch;
        }

        /// <summary>
        /// 获取机构查询数据
        /// </summary>
        /// <returns>机构数据</returns>
        public DataTable GetBranchQureyData()
        {
            if (GConn.IsConnectServer)
            {
                return GConn.ServerDal.GetBranchQureyData();
            }
            else
            {
                return GConn.LocalDal.GetBranchQureyData();
            }
        }
        /// <summary>
        /// 获得管理参数的值
        /// </summary>
        /// <param name="sys_var_id">参数号</param>
        /// <returns>参数值</returns>
        public string GetParamValue(string sys_var_id, string branchNo)
        {
            object paramValue = "";
            DataTable dtSystem = null;
            if (GConn.IsConnectServer)
            {
                dtSystem = GConn.ServerDal.GetSystemData(branchNo);
            }
            else
            {
                dtSystem = GConn.LocalDal.GetSystemData(branchNo);
            }
            if (dtSystem.Rows.Count > 0)
            {
                // The id is placed inside a DataTable.Select filter, so a null id becomes empty
                // and single quotes are doubled; for example a'b becomes sys_var_id='a''b'.
                DataRow[] drs = dtSystem.Select(string.Format("sys_var_id='{0}'", (sys_var_id ?? "").Replace("'", "''")));
                // Only the first matching row counts; with no rows or no match the value stays
                // empty.
                paramValue = drs.Length < 1 ? "" : drs[0]["sys_var_value"];
            }
            return SIString.TryStr(paramValue);
        }        
    }
}
