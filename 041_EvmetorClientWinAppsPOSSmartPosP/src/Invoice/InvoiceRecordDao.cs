/*
 * Stores and looks up invoice records for orders in the local InvoiceRecords table. Each method
 * opens its own connection, reports failure through SQLResult instead of throwing, and disposes
 * the connection when finished.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Invoice
{
    public class InvoiceRecordDao
    {
        /// <summary>
        /// 根据orderNo获取到开票记录
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public SQLResult<List<InvoiceRecordData>> SelectByOrderId(string orderNo)
        {
            // Returns every InvoiceRecords row whose OrderNo equals orderNo, mapped into
            // InvoiceRecordData. On failure Data stays null and the message is in ErrMessage.
            SQLResult<List<InvoiceRecordData>> rd = new SQLResult<List<InvoiceRecordData>>();

            string sql = "SELECT * FROM InvoiceRecords WHERE  OrderNo = @orderNo";
            // The order number is sent as a bound parameter rather than pasted into the SQL, and a
            // null orderNo is sent as "".
            var parameters = new List<DbParameter>() { new NpgsqlParameter() { ParameterName = "orderNo", Value = (object)(orderNo ?? "") } };
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var table = ComEntityBase.Select(sql, parameters, _conn, false).Table;
                    rd.Data = Table.ConvertTableToList<InvoiceRecordData>(table);

                }
                catch (Exception error)
                {
                    rd.ErrMessage = "error from InvoiceRecordDao.Select():" + error.Message;
                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return rd;
        }
        /// <summary>
        /// 插入开票记录数据
        /// </summary>
        /// <param name="invoiceRecordData"></param>
        /// <returns></returns>
        public SQLResult<bool> InsertInvoiceRecord(InvoiceRecordData invoiceRecordData)
        {
            // Data starts as true and becomes false only when an exception is caught, so it shows
            // whether the save threw.
            SQLResult<bool> result = new SQLResult<bool> { Data = true };
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // The empty table takes the InvoiceRecords columns. Only the six fields below
                    // are filled, and the single new row is written by SaveTable on the connection
                    // without a transaction.
                    System.Data.DataTable table =  ComEntityBase.GetTableStruct("InvoiceRecords",conn);
                    var row = table.NewRow();

                    Table.SetValue(row, "OrderNo", invoiceRecordData.OrderNo);
                    Table.SetValue(row, "QrcodeUrl", invoiceRecordData.QrcodeUrl);
                    Table.SetValue(row, "InvoiceType", invoiceRecordData.InvoiceType);
                    Table.SetValue(row, "CreateTime", invoiceRecordData.CreateTime);
                    Table.SetValue(row, "QrcodeBase64", invoiceRecordData.QrcodeBase64);
                    Table.SetValue(row, "OperId", invoiceRecordData.OperId);
                    table.Rows.Add(row);
                    ComEntityBase.SaveTable(table, conn);
                }
                catch (Exception error)
                {
                    result.Data = false;
                    // Here the full exception text, including the stack trace, is stored rather
                    // than only its message.
                    result.ErrMessage = "InvoiceRecordDao.InsertInvoiceRecord:" + error?.ToString();
                }
                finally      
                { 
                    conn.Dispose();
                }
               
            }
            return result;
        }
    }
}
