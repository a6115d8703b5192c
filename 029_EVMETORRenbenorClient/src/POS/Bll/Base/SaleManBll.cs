/*
 * Looks up a salesperson by code and copies the first matching row into a t_rm_saleman. Both
 * GetSaleManInfo overloads choose their source in the same order: the local store in transfer-sale
 * mode, else the server when connected, else the local store. Only the branch-aware overload and
 * GetSaleManName fall back to the built-in default salesperson "9999" when no row is found.
 * GetDefaultSaleMan builds that same default without any lookup.
 */
using System;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// 营业员业务类
    /// </summary>
    public class SaleManBll
    {
        /// <summary>
        /// 获取营业员信息
        /// </summary>
        /// <param name="saleMan">营业员编号</param>
        /// <param name="branchNo">门店编号</param>
        public t_rm_saleman GetSaleManInfo(string saleMan, string branchNo)
        {
            System.Data.DataTable dataTable = null;
            t_rm_saleman saleManInfo = null;
            // Transfer-sale mode is tested first, so it reads locally even when the server is
            // reachable.
            if (AppInfo.IsTranferSale)
            {
                dataTable = Client.Common.GConn.LocalDal.GetSaleManInfo(saleMan, branchNo);
            }
            else if (Client.Common.GConn.IsConnectServer)
            {
                dataTable = Client.Common.GConn.ServerDal.GetSaleManInfo(saleMan, branchNo);
            }
            else
            {
                dataTable = Client.Common.GConn.LocalDal.GetSaleManInfo(saleMan, branchNo);
            }

            // Only the first row is mapped, and any further rows are ignored; with no rows
            // saleManInfo stays null.
            if (dataTable.Rows.Count > 0)
            {
                System.Data.DataRow row = dataTable.Rows[0];
                saleManInfo = new t_rm_saleman();

                saleManInfo.branch_no = SIString.TryStr(row["branch_no"]);
                saleManInfo.sale_id = SIString.TryStr(row["sale_id"]);
                saleManInfo.sale_name = SIString.TryStr(row["sale_name"]);
                saleManInfo.sale_status = SIString.TryStr(row["sale_status"]);
                saleManInfo.memo = SIString.TryStr(row["memo"]);
                saleManInfo.return_rate = SIString.TryDec(row["return_rate"]);
                saleManInfo.sale_duty = SIString.TryStr(row["sale_duty"]);
                saleManInfo.sale_duty_rate = SIString.TryDec(row["sale_duty_rate"]);
            }

            // The fallback runs only when the lookup returned no rows and the code is exactly
            // "9999", so a maintained "9999" record wins. Example: "9999" with no row gives
            // sale_id "9999" and the default name, with branch_no and rates left unset; an unknown
            // "1234" returns null.
            if (dataTable != null && dataTable.Rows.Count == 0 && !string.IsNullOrEmpty(saleMan) && saleMan == "9999")
            {//默认营业员：格式化营业员编码相对SISS固定为“9999”，如果系统维护了对应的“9999”，此时应该取维护的信息
                saleManInfo = new t_rm_saleman();
                saleManInfo.sale_id = "9999";
                saleManInfo.sale_name = "默认营业员";
            }

            return saleManInfo;
        }
        /// <summary>
        /// 根据营业员编号获取营业员信息
        /// </summary>
        /// <param name="saleMan">营业员编号</param>
        /// <returns></returns>
        public t_rm_saleman GetSaleManInfo(string saleMan)
        {
            // Same source order as the branch-aware overload, but it has no "9999" fallback, so an
            // unmatched code always returns null.
            System.Data.DataTable dataTable = null;
            t_rm_saleman saleManInfo = null;
            if (AppInfo.IsTranferSale)
            {
                dataTable = Client.Common.GConn.LocalDal.GetSaleManInfo(saleMan);
            }
            else if (Client.Common.GConn.IsConnectServer)
            {
                dataTable = Client.Common.GConn.ServerDal.GetSaleManInfo(saleMan);
            }
            else
            {
                dataTable = Client.Common.GConn.LocalDal.GetSaleManInfo(saleMan);
            }

            if (dataTable.Rows.Count > 0)
            {
                System.Data.DataRow row = dataTable.Rows[0];
                saleManInfo = new t_rm_saleman();

                saleManInfo.branch_no = SIString.TryStr(row["branch_no"]);
                saleManInfo.sale_id = SIString.TryStr(row["sale_id"]);
                saleManInfo.sale_name = SIString.TryStr(row["sale_name"]);
                saleManInfo.sale_status = SIString.TryStr(row["sale_status"]);
                saleManInfo.memo = SIString.TryStr(row["memo"]);
                saleManInfo.return_rate = SIString.TryDec(row["return_rate"]);
                saleManInfo.sale_duty = SIString.TryStr(row["sale_duty"]);
                saleManInfo.sale_duty_rate = SIString.TryDec(row["sale_duty_rate"]);
            }

            return saleManInfo;
        }

        /// <summary>
        /// 获取默认的营业员
        /// </summary>
        /// <returns></returns>
        public t_rm_saleman GetDefaultSaleMan()
        {
            // Matches the fallback object in GetSaleManInfo, with only sale_id and sale_name set.
            t_rm_saleman saleMan = new t_rm_saleman();
            saleMan.sale_id = "9999";
            saleMan.sale_name = "默认营业员";
            return saleMan;
        }

        public string GetSaleManName(string saleMan, string branchNo)
        {
            string name = string.Empty;
            // Reads only the local store, whatever the connection or transfer-sale state.
            System.Data.DataTable dataTable = EVMETOR.Renbenor.Client.Common.GConn.LocalDal.GetSaleManInfo(saleMan, branchNo);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                System.Data.DataRow row = dataTable.Rows[0];
                name = SIString.TryStr(row["sale_name"]);
            }
            else if (saleMan.Trim().Equals("9999"))
            {
                // The code is trimmed before comparing, so " 9999 " also gets the default name;
                // any other unmatched code returns an empty string.
                name = "默认营业员";
            }

            return name;
        }
    }
}
