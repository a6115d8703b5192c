/*
 * Reads operator records from the server or local data layer into t_sys_operator objects, changes
 * an operator's password after checking the old one, and lists operators. ModifyOperPwd takes the
 * stored password from GetOperatorInfo, so the check follows the same connection choice as a
 * lookup. The password write and the operator list always go to the server data layer.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    public class OperatorBll
    {
        /// <summary>
        /// 修改操作员密码
        /// </summary>
        /// <param name="operId">操作员ID</param>
        /// <param name="oPwd">原密码</param>
        /// <param name="nPwd">新密码</param>
        /// <returns>
        /// 返回：-1  原密码不正确
        /// 返回：-2  操作员不存在
        /// 返回：0   成功
        /// 返回：1   修改失败
        /// </returns>
        public int ModifyOperPwd( string operId, string oPwd, string nPwd)
        {
            // The lookup and the decryption sit outside the try block, so an exception there
            // reaches the caller instead of becoming result 1.
            t_sys_operator oper = GetOperatorInfo(operId);
            if (oper == null)
            {
                return -2;
            }
            //原密码验证,
            string pwd = SIEncrypt.Decrypt(oper.oper_pw.Trim());
            // The stored password is trimmed and decrypted, then compared to oPwd with exact,
            // case-sensitive string equality.
            if (oPwd != pwd)
            {
                return -1;
            }
            try
            {
                // Zero affected rows and a thrown exception both yield 1, so the caller cannot
                // tell them apart.
                int rows = GConn.ServerDal.SetOperPwd(operId, nPwd);
                if (rows > 0)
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

        /// <summary>
        /// 获得操作员信息
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        public t_sys_operator GetOperatorInfo(string operId)
        {
            t_sys_operator oper = null;
            DataTable dtOper = null;
            // Chooses the server data layer whenever connected, without the EnableWCF check that
            // LogBll and PromoteBll use.
            if (GConn.IsConnectServer)
            {
                dtOper = GConn.ServerDal.GetOperInfo(operId);
            }
            else
            {
                dtOper = GConn.LocalDal.GetOperInfo(operId);
            }
            // Only the first row is mapped and further rows are ignored; an empty table leaves the
            // result null.
            if (dtOper.Rows.Count > 0)
            {
                DataRow dr = dtOper.Rows[0];
                oper = new t_sys_operator();
                oper.oper_id = SIString.TryStr(dr["oper_id"]);
                oper.confirm_pw = SIString.TryStr(dr["confirm_pw"]);
                oper.cash_grant = SIString.TryStr(dr["cash_grant"]);
                oper.limit_discount = SIString.TryDec(dr["limit_discount"], 1);
                oper.save_discount = SIString.TryDec(dr["save_discount"]);
                oper.contral_center = SIString.TryStr(dr["contral_center"]);
                oper.price_grant = SIString.TryStr(dr["price_grant"]);
                oper.group_id = SIString.TryStr(dr["group_id"]);
                oper.charge = SIString.TryStr(dr["charge"]);
                oper.oper_name = SIString.TryStr(dr["oper_name"]);
                oper.grant_type = SIString.TryStr(dr["grant_type"]);
                oper.area_manager = SIString.TryStr(dr["area_manager"]);
                oper.oper_pw = SIString.TryStr(dr["oper_pw"]);
                oper.oper_status = SIString.TryStr(dr["oper_status"]);
                oper.oper_type = SIString.TryStr(dr["oper_type"]);
                oper.last_time = SIString.TryDateTime(dr["last_time"]);
                oper.output_rate = SIString.TryDec(dr["output_rate"]);
                oper.branch_no = SIString.TryStr(dr["branch_no"]);
                oper.data_grant = SIString.TryStr(dr["data_grant"]);
            }
            return oper;
        }

        /// <summary>
        /// 获取操作员列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetListOpertor(string branchNo, string branchType)
        {
            // Always queries the server data layer, with no local fallback when offline.
            DataTable dtOper = null;
            dtOper = GConn.ServerDal.GetListOpertor(branchNo, branchType);

            return dtOper;
        }
    }
}
