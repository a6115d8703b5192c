/*
 * Checks whether a bill number is already stored locally in PostgreSQL, looking in BillInfo for
 * normal bills and in OffBillInfo for offline bills. Each check opens its own connection from
 * SysConnection and runs a parameterised count query through ComEntityBase.Select. The connection
 * is disposed on exit, and database errors reach the caller unchanged.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Mobile
{
    /// <summary>
    /// 下载pos机的订单数据的接口
    /// </summary>
    public class MobileDao
    {
        /// <summary>
        /// 检查订单是否下载到pos机
        /// </summary>
        /// <returns></returns>
        public bool ExistBill(string _billno)
        {
            using (var poscon = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // A null bill number is sent as DBNull, so the comparison BillNo = NULL
                    // matches no row and the method returns false.
                    var parameters = new List<DbParameter> { new NpgsqlParameter("@billno", (object)_billno ?? DBNull.Value) };
                    // count(*) always yields one row with one column, so Rows[0][0] exists even
                    // when no bill matches; its text is parsed back to an int below.
                    var count = ComEntityBase.Select("select count(*) from BillInfo where BillNo=@billno", parameters, poscon).Table.Rows[0][0].ToString();
                    if (int.Parse(count) > 0)
                        return true;

                }
                catch (Exception)
                {
                    // Rethrows the exception as is; the using block still disposes the connection
                    // on the way out.
                    throw;
                }
            }

            // Reached only when the count is zero.
            return false;
        }

        /// <summary>
        /// 检查离线订单是否下载到pos机
        /// </summary>
        /// <returns></returns>
        public bool ExistOfflineBill(string _billno)
        {
            using (var poscon = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var parameters = new List<DbParameter> { new NpgsqlParameter("@billno", (object)_billno ?? DBNull.Value) };
                    // Same count as ExistBill, but against OffBillInfo, the table holding offline
                    // bills.
                    var count = ComEntityBase.Select("select count(*) from OffBillInfo where BillNo=@billno", parameters, poscon).Table.Rows[0][0].ToString();
                    if (int.Parse(count) > 0)
                        return true;

                }
                catch (Exception)
                {
                    throw;
                }
            }

            return false;
        }

        /// <summary>
        /// 当前模式下桌位支付方式：true 挂账模式，false时付模式
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool ExistsTableOrder(string tableName)
        {
            return true;
        }
    }
}
