/*
 * Fetches POS terminal and branch data through GConn.ServerDal: the status record matched to a
 * machine IP, a POS status update, and a branch's basic details. The first two pass straight
 * through. The branch lookup maps the first row of the returned table.
 */
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using System;
using System.Data;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class PosInfoBll
    {
        public t_sys_pos_status GetMachinePosId(string machineIp)
        {
            return GConn.ServerDal.GetMachinePosId(machineIp);
        }

        public bool UpdatePosStatus(string posId)
        {
            return GConn.ServerDal.UpdatePosStatus(posId);
        }

        public t_bd_branch_info GetBranchInfo(string branchNo)
        {
            DataTable dt = null;
            t_bd_branch_info branch = null;
            dt = GConn.ServerDal.GetBranchInfo(branchNo);
            // An empty table leaves branch null, so callers must check for null. Every mapped
            // field is trimmed of padding.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                branch = new t_bd_branch_info();
                branch.branch_no = SIString.TryStr(row["branch_no"]).Trim();
                branch.branch_name = SIString.TryStr(row["branch_name"]).Trim();
                branch.property = SIString.TryStr(row["property"]).Trim();
                branch.trade_type = SIString.TryStr(row["trade_type"]).Trim();
            }
            return branch;
        }
    }
}
