/*
 * Looks up operator records and changes an operator's password. GetOperatorInfo reads from the
 * server when GConn.IsConnectServer is true and from the local store otherwise, then maps the
 * first returned row into a t_sys_operator. ModifyOperPwd uses that lookup to check the old
 * password against the decrypted stored one before writing the new password through the server.
 * GetListOpertor always queries the server.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// 操作员类
    /// </summary>
    public class OperatorBll
    {
        #region 操作员修改密码：int ModifyOperPwd(string operId, string oPwd, string nPwd)
        /// <summary>
        /// Returns -2 when no operator row is found, -1 when oPwd differs from the decrypted stored
        /// password, 0 when SetOperPwd reports at least one affected row, and 1 when it reports
        /// none or throws. nPwd is passed to SetOperPwd as given.
        /// </summary>
        public int ModifyOperPwd(string operId, string oPwd, string nPwd)
        {
            // 旧密码与系统中的用户密码对比验证：

            t_sys_operator oper = GetOperatorInfo(operId);
            if (oper == null)
            {
                return -2;
            }

            // Surrounding whitespace is trimmed from the stored value before SIEncrypt.Decrypt,
            // and the comparison with oPwd is exact and case-sensitive.
            string dbPwd = SIEncrypt.Decrypt(oper.oper_pw.Trim());
            if (oPwd != dbPwd)
            {
                return -1;
            }
            try
            {
                // The write always goes to ServerDal, even when the lookup above read from
                // LocalDal. The catch below turns any exception into the same result, 1, as an
                // update that changed no rows.
                int i = GConn.ServerDal.SetOperPwd(operId, nPwd);
                if ( i > 0)
                {
                   return 0;
                }
                else
                {
                    return 1;
                }
            }
            catch
            {
                return 1;
            }

        }
        #endregion

        #region 根据操作员代码查询操作员信息：t_sys_operator GetOperatorInfo(string operId)
        public t_sys_operator GetOperatorInfo(string operId)
        {
            t_sys_operator oper = null;
            DataTable dt = null;
            // The connection flag picks the data source, and both sources are expected to return
            // the same column names used below.
            if (GConn.IsConnectServer) 
            {
                dt = GConn.ServerDal.GetOperInfo(operId);
            }
            else 
            {
                dt = GConn.LocalDal.GetOperInfo(operId);
            }

            // Only the first row is used. With zero rows the result stays null, which
            // ModifyOperPwd reports as -2.
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                oper = new t_sys_operator();
                oper.oper_id = SIString.TryStr(row["oper_id"]);
                oper.confirm_pw = SIString.TryStr(row["confirm_pw"]);
                oper.cash_grant = SIString.TryStr(row["cash_grant"]);
                oper.limit_discount = SIString.TryDec(row["limit_discount"], 1);
                oper.save_discount = SIString.TryDec(row["save_discount"]);
                oper.contral_center = SIString.TryStr(row["contral_center"]);
                oper.price_grant = SIString.TryStr(row["price_grant"]);
                oper.oper_name = SIString.TryStr(row["oper_name"]);
                oper.oper_pw = SIString.TryStr(row["oper_pw"]);
                oper.oper_status = SIString.TryStr(row["oper_status"]);
                oper.oper_type = SIString.TryStr(row["oper_type"]);
                oper.last_time = SIString.TryDateTime(row["last_time"]);
                oper.output_rate = SIString.TryDec(row["output_rate"]);
                oper.branch_no = SIString.TryStr(row["branch_no"]);
                oper.data_grant = SIString.TryStr(row["data_grant"]);
            }
            return oper;
        }
        #endregion

        /// <summary>
        /// Always reads from the server, whatever the connection flag says.
        /// </summary>
        public DataTable GetListOpertor(string branchNo, string branchType)
        {
            return GConn.ServerDal.GetListOpertor(branchNo, branchType);
        }
    }
}
