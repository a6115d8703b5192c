/*
 * Loads every branch row for one tenant from the local PostgreSQL database and returns it in a
 * result object, reporting any failure as an error message instead of throwing.
 */
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Branch;
using Evmetor.Client.WinApps.POS.Common;
using System;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Branch
{
	public class BranchDao
	{
		public BranchDao()
		{

		}
        #region
        public SQLResult<List<BranchData>> Select(long tenantId)
        {
            SQLResult<List<BranchData>> result = new SQLResult<List<BranchData>>();

            var conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                var sql = string.Format("SELECT * FROM Branchs WHERE TenantId = {0}", tenantId);
                var table = Microsoft.Common.ComEntityNpgsql.Select(sql, conn).Table;
                result.Data = Microsoft.Common.Table.ConvertTableToList<BranchData>(table, "");
            }
            catch (Exception ex)
            {
                // When the query or the conversion fails, Data stays unset, so callers must check
                // ErrMessage before reading Data.
                result.ErrMessage = "error from BranchDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return result;
        }
        #endregion
    }
}
