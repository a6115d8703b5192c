/*
 * Business layer over branch data. It reads one branch from the server data layer into a
 * t_bd_branch_info entity, and returns the branch query table from the server or the local store
 * depending on GConn.IsConnectServer.
 */
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Base.Model;
using System;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    public class BranchBll
    {
        public BranchBll()
        {
        }

        /// <summary>
        /// 获取机构信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public t_bd_branch_info GetBranchInfo(string branchNo)
        {
            DataTable dt = null;
            t_bd_branch_info branchInfo = null;

            dt = GConn.ServerDal.GetBranchInfo(branchNo);
          
            // Only the first row is mapped. With no rows the method returns null, so callers must
            // check for it before use.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                branchInfo = new t_bd_branch_info();
                // Only these four columns are copied, each trimmed; every other field of the
                // entity keeps its default.
                branchInfo.branch_no = SIString.TryStr(row["branch_no"]).Trim();
                branchInfo.branch_name = SIString.TryStr(row["branch_name"]).Trim();
                branchInfo.property = SIString.TryStr(row["property"]).Trim();
                branchInfo.trade_type = SIString.TryStr(row["trade_type"]).Trim();
                
            }

             return branchInfo;
        }


        /// <summary>
        /// 获取機構資料
        /// 格式 編號  名稱 啟用
        /// </summary>
        /// <returns></returns>
        public DataTable GetBranchQureyData()
        {
            if (GConn.IsConnectServer)
                return GConn.ServerDal.GetBranchQureyData();
            else
            {
                return GConn.LocalDal.GetBranchQureyData();
            }
        }

    }
}
