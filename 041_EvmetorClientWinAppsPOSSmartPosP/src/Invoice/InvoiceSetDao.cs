/*
 * Reads invoice settings for one tenant from the local InvoiceSets table, optionally narrowed to
 * one branch, and returns them as a list of InvoiceSetData.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice;
using System;
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Invoice
{
    public class InvoiceSetDao
    {
        public SQLResult<List<InvoiceSetData>> Select(long tenantId , long branchId=-1)
        {
            SQLResult<List<InvoiceSetData>> rd = new SQLResult<List<InvoiceSetData>>();

            string sql = $@"SELECT * FROM InvoiceSets WHERE tenantId = {tenantId}";

            // A branchId of -1, the default, adds no branch filter. Select(5) returns all of
            // tenant 5's rows, while Select(5, 2) returns only branch 2's.
            if (branchId != -1)
            {
                sql += $@" AND branchId={branchId} ";
            }

            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var table = ComEntityNpgsql.Select(sql, _conn).Table;
                    rd.Data = Table.ConvertTableToList<InvoiceSetData>(table);
                }
                catch (Exception error)
                {
                    // On failure Data stays null and only the message is returned.
                    rd.ErrMessage = "error from InvoiceSetDao.Select():" + error.Message;
                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return rd;
        }
    }
}
