/*
 * Removes tablebill rows whose orderno matches no billno in billinfo, and updates the status of
 * original orders linked to a resettlement. ClearTableBillData counts the unmatched rows first and
 * deletes them only when some exist or the count cannot be read. It logs any error and does not
 * rethrow it.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.OrderResettlement;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder
{
    public partial class SaleOrderDao
    {
        public void ClearTableBillData()
        {
            DbConnection mConn = null;
            try
            {
                mConn = SysConnection.GetNpgsqlConnectionSql();
                DataRow mRow = ComEntityBase.Select("select count(*)  as cnt from tablebill where orderno not in (select billno from billinfo)", mConn, false).Row;
                // A null row also leads to the delete, so a failed count still triggers cleanup.
                if (mRow == null || Convert.ToInt64(mRow["cnt"]) > 0)
                {
                    // The counting connection is disposed, and a new one runs the delete.
                    if (mConn != null) mConn.Dispose();
                    mConn = SysConnection.GetNpgsqlConnectionSql();
                    ComEntityBase.Execute("delete from tablebill where orderno not in (select billno from billinfo)", mConn);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("error from SaleOrderDao.ClearTableBillData()" + ex.Message, GLogEnum.error);
            }
            finally
            {
                // Disposes whichever connection is current, including after an exception.
                if (mConn != null)
                    mConn.Dispose();
            }
        }
      
        /// <summary>
        /// 重结账时，需要修改关联的原始单据中的状态
        /// </summary>
        private Boolean UpdateResettlementData(SaleOrderData saleOrderData)
        {
            OrderResettlementDao resettlementDao = new OrderResettlementDao();
            // Returns only the Data flag of the result, with null passed as the second argument.
            return resettlementDao.UpdateStatus(saleOrderData, null).Data;
        }
    }
}
