/*
 * Looks up a salesperson by id, optionally within a branch, and maps the first matching row to a
 * t_rm_saleman. Lookups use the server data layer only when connected with WCF disabled, and the
 * local one otherwise. The name lookup always reads locally. The id 9999 stands for a built-in
 * default salesperson that some lookups return even when no row exists.
 */
using System;
using System.Data;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    public class SaleManBll
    {
        /// <summary>
        /// 获取营业员信息
        /// </summary>
        /// <param name="saleMan"></param>
        /// <returns></returns>
        public t_rm_saleman GetSaleManInfo(string saleMan, string branchNo)
        {
            DataTable dt = null;
            t_rm_saleman result = null;
            if (GConn.IsConnectServer && (!AppInfo.EnableWCF))
            {
                dt = GConn.ServerDal.GetSaleManInfo(saleMan, branchNo);
            }
            else
            {
                dt = GConn.LocalDal.GetSaleManInfo(saleMan, branchNo);
            }
            // Only the first row is used; with no rows the result stays null.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                result = new t_rm_saleman();
                result.branch_no = dr["branch_no"].TryStr();
                result.sale_id = dr["sale_id"].TryStr();
                result.sale_name = dr["sale_name"].TryStr();
                result.sale_status = dr["sale_status"].TryStr();
                result.memo = dr["memo"].TryStr();
                result.return_rate = dr["return_rate"].TryDec();
                result.sale_duty = dr["sale_duty"].TryStr();
                result.sale_duty_rate = dr["sale_duty_rate"].TryDec();
            }
            // The fallback applies only when nothing was found and the id is exactly 9999. It
            // fills just sale_id and sale_name, the same values GetDefaultSaleMan uses.
            if (dt != null && dt.Rows.Count == 0 && !string.IsNullOrEmpty(saleMan) && saleMan == "9999")
            {
                result = new t_rm_saleman();
                result.sale_id = "9999";
                result.sale_name = "默认营业员";
            }
            return result;
        }

        /// <summary>
        /// 获取营业员信息
        /// </summary>
        /// <param name="saleMan"></param>
        /// <returns></returns>
        public t_rm_saleman GetSaleManInfo(string saleMan)
        {
            DataTable dt = null;
            t_rm_saleman result = null;
            if (GConn.IsConnectServer && (!AppInfo.EnableWCF))
            {
                dt = GConn.ServerDal.GetSaleManInfo(saleMan);
            }
            else
            {
                dt = GConn.LocalDal.GetSaleManInfo(saleMan);
            }
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                result = new t_rm_saleman();
                result.branch_no = dr["branch_no"].TryStr();
                result.sale_id = dr["sale_id"].TryStr();
                result.sale_name = dr["sale_name"].TryStr();
                result.sale_status = dr["sale_status"].TryStr();
                result.memo = dr["memo"].TryStr();
                result.return_rate = dr["return_rate"].TryDec();
                result.sale_duty = dr["sale_duty"].TryStr();
                result.sale_duty_rate = dr["sale_duty_rate"].TryDec();
            }
            // Unlike the two-argument overload, this one has no 9999 fallback and returns null
            // when nothing matches.
            return result;
        }

        /// <summary>
        /// Builds a new object on each call rather than sharing one instance.
        /// </summary>
        public t_rm_saleman GetDefaultSaleMan()
        {
            return new t_rm_saleman()
            {
                sale_id = "9999",
                sale_name = "默认营业员"
            };
        }


        /// <summary>
        /// 获取营业员姓名
        /// </summary>
        /// <param name="saleMan"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public string GetSaleManName(string saleMan, string branchNo)
        {
            string result = string.Empty;
            DataTable dt = GConn.LocalDal.GetSaleManInfo(saleMan, branchNo);
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                result = dr["sale_name"].TryStr();
            }
            else
            {
                // Here the id is trimmed first, so " 9999 " also maps to the default name, while
                // GetSaleManInfo needs the exact string. Any other unknown id gives an empty
                // string.
                if(saleMan.Trim().Equals("9999"))
                {
                    result = "默认营业员";
                }
            }
            return result;
        }
    }
}
