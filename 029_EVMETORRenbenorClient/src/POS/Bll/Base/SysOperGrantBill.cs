/*
 * Turns an operator's rights for one function into eight booleans. GetOperatorFunctionGrant builds
 * an eight-character string of "0" and "1" from one server row, and GetSysOperGrant reads each
 * position into one flag of SysOperGrantModel.
 */
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// 操作员权限设置
    /// </summary>
    public class SysOperGrantBill
    {
        /// <summary>
        /// 获取操成员权限
        /// </summary>
        /// <returns></returns>
        public SysOperGrantModel GetSysOperGrant(string operId, string funcId)
        {
            SysOperGrantModel sogModel = new SysOperGrantModel();
             string str_grant = GetOperatorFunctionGrant(operId, funcId);
             // Position order follows GetOperatorFunctionGrant: GrantOpen is grant0, GrantEdit
             // grant3, GrantDelete grant7, GrantPrint grant1, GrantSetting grant6, GrantApprove
             // grant2, GrantChangePrice grant4, GrantExcel grant5.
             sogModel.GrantOpen = (str_grant.Substring(0, 1) == "1");
             sogModel.GrantEdit = (str_grant.Substring(1, 1) == "1");
             sogModel.GrantDelete = (str_grant.Substring(2, 1) == "1");
             sogModel.GrantPrint = (str_grant.Substring(3, 1) == "1");
             sogModel.GrantSetting = (str_grant.Substring(4, 1) == "1");
             sogModel.GrantApprove = (str_grant.Substring(5, 1) == "1");
             sogModel.GrantChangePrice = (str_grant.Substring(6, 1) == "1");
             sogModel.GrantExcel = (str_grant.Substring(7, 1) == "1");
             return sogModel;
        }

        public static string GetOperatorFunctionGrant(string operId, string funcId)
        {
            DataTable dt = null;
            // Operator "1001" skips the server query, so dt stays null and every right is granted.
            if (operId != "1001")
            {
                dt = GConn.ServerDal.GetSysOperGrant(operId, funcId);
            }
            if (dt == null)
            {
                return "11111111";
            }
            DataRow[] drArr = dt.Select(string.Format(" func_id = '{0}' ", funcId));
            if (drArr.Length > 0)
            {

                // Each grant column must yield one character to keep the string eight long for the
                // Substring calls; e.g. grant1 "0" with the rest "1" gives "11101111", so only
                // GrantPrint is false.
                string ret = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}",
                    SIString.TryStr(drArr[0]["grant0"],"0").Trim(),
                    SIString.TryStr(drArr[0]["grant3"],"0").Trim(),
                    SIString.TryStr(drArr[0]["grant7"],"0").Trim(),
                    SIString.TryStr(drArr[0]["grant1"],"0").Trim(),
                    SIString.TryStr(drArr[0]["grant6"],"0").Trim(),
                    SIString.TryStr(drArr[0]["grant2"],"0").Trim(),
                    SIString.TryStr(drArr[0]["grant4"],"0").Trim(),
                    SIString.TryStr(drArr[0]["grant5"],"0").Trim()
                    );
               
                return ret;
            }
            // No row for funcId denies all eight rights.
            return "00000000";
        }
    }
}
