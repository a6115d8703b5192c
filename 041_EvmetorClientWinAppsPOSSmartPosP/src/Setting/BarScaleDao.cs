/*
 * Reads ItemBranch rows joined with each item's name and sale price from Items, and replaces the
 * ItemBranch rows of one partno for the logged-in tenant and branch. Selects go through GetSQL,
 * which appends the WHERE built by GetFilter and an item_no ordering, then convert rows through
 * the column mapping. The replace deletes existing rows and inserts rows built by
 * CreateBarScaleRow inside one transaction. Each call opens and disposes its own connection and
 * reports errors in ErrMessage rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using Npgsql;
using Microsoft.Common;

using Evmetor.Client.WinApps.POS.Common;
using System.Text;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BarScale;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting
{
    public class BarScaleDao
    {
        /// <summary>
        /// Maps each selected column to the property of the same name, except that the joined
        /// Items.Name lands in ItemName. Insert passes the same mapping when writing rows.
        /// </summary>
        private string m_ItemBranchMapping = @"flow AS flow,
        branch_no AS branch_no,
        branchid AS branchid,
        tenantid AS tenantid,
        partno AS partno,
        id AS id,
        item_no AS item_no,
        weighing AS weighing,
        usedate AS usedate,
        bartype AS bartype,
        unit AS unit,
        tare AS tare,
        packtype AS packtype,
        packweight AS packweight,
        packerror AS packerror,
        account AS account,
        other1 AS other1,
        other2 AS other2,
        other3 AS other3,
        other4 AS other4,
        other5 AS other5,
        other6 AS other6,
        other7 AS other7,
        other8 AS other8,
        Name AS ItemName,
        SalePrice AS SalePrice";
        /// <summary>
        /// The left join keeps ItemBranch rows whose item_no has no matching Items.Code; their Name
        /// and SalePrice come back null.
        /// </summary>
        private string m_ItemBranchSQL = @"select ItemBranch.*,Items.Name,Items.SalePrice from ItemBranch 
        left join Items on ItemBranch.item_no = Items.Code";

        public BarScaleDao()
        {
            
        }

        /// <summary>
        /// Uses the same filter as Select but converts only the single row exposed by the result's
        /// Row, so with several matches only that row is returned.
        /// </summary>
        public SQLResult<BarScaleData> SelectByName(BarScaleData _barScaleData)
        {
            SQLResult<BarScaleData> ret = new SQLResult<BarScaleData>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {                
                SQLStatementData sqlSmt = GetSQL(_barScaleData, conn);
                SQLData rltSelectData = ComEntitySQL.Select(sqlSmt.SQL, sqlSmt.Parameters, conn);
                DataRow dr = rltSelectData.Row;                
                ret.Data = Table.ConvertRowToData<BarScaleData>(dr, m_ItemBranchMapping, null);                
            }
            catch (Exception ex)
            {
                ret.ErrMessage = "error from BarScale.SelectById():" + ex.Message;                
            }
            finally
            {
                conn.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// A null sample gives no WHERE clause, so every ItemBranch row is returned, ordered by
        /// item_no.
        /// </summary>
        public SQLResult<List<BarScaleData>> Select(BarScaleData _BarScaleData)
        {
            SQLResult<List<BarScaleData>> ret = new SQLResult<List<BarScaleData>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlSmt = GetSQL(_BarScaleData, conn);
                SQLData rltSelectData = ComEntityNpgsql.Select(sqlSmt.SQL, sqlSmt.Parameters, conn);
                DataTable dt = rltSelectData.Table;                
                ret.Data = Table.ConvertTableToList<BarScaleData>(dt, m_ItemBranchMapping, null);               
            }
            catch (Exception ex)
            {
                ret.ErrMessage = "error from BarScale.Select():" + ex.Message;                
            }
            finally
            {
                conn.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Deletes the rows for partno under the logged-in operator's tenant and branch, then
        /// inserts each built row, all in one transaction. The tenant and branch on the inserted
        /// rows come from the items themselves, not from the login.
        /// </summary>
        public SQLResult<List<BarScaleData>> Insert(List<BarScaleData> _barScaleData, string partno)
        {
            SQLResult<List<BarScaleData>> ret = new SQLResult<List<BarScaleData>>();            
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {               
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Example: partno A'1, tenant 3 and branch 5 give " partno ='A''1' and
                        // tenantid=3 and branchid=5"; a null or empty partno matches partno =''.
                        string strSerialNo = string.Format(" partno ='{0}' and tenantid={1} and branchid={2}", string.IsNullOrEmpty(partno) ? "" : partno.Replace("'", "''"), SysEnvironment.LoginData.OperatorData.TenantId, SysEnvironment.LoginData.OperatorData.BranchId);
                        ComEntityBase.Delete("ItemBranch", strSerialNo, trans);
                        DataTable dt = CreateBarScaleRow(_barScaleData, "", null, trans);
                        foreach (DataRow dataRow in dt.Rows)
                        {
                            // Rows are inserted one at a time through the mapping. If any insert
                            // throws, Commit is skipped and the earlier delete is not kept.
                            ComEntityNpgsql.Insert(dataRow as DataRow, m_ItemBranchMapping, trans);
                        }
                        trans.Commit();
                        ret.Data = _barScaleData;
                    }
                    catch (Exception ex)
                    {
                        ret.ErrMessage = "error from BarScaleDao.Insert()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                        conn.Dispose();
                    }                    
                }
            }
            return ret;
        }

        /// <summary>
        /// The ordering is added after the optional WHERE, so results come back sorted by item_no.
        /// </summary>
        private SQLStatementData GetSQL(BarScaleData _barScaleData, DbConnection conn)
        {
            string strSQL = m_ItemBranchSQL;
            SQLFilterData sqlFilter = this.GetFilter(_barScaleData, conn);
            if ((sqlFilter != null) && (!string.IsNullOrEmpty(sqlFilter.Where)))
            {
                strSQL += " WHERE " + sqlFilter.Where;
            }
            strSQL += " Order By item_no";
            SQLStatementData sqlSmt = new SQLStatementData();
            sqlSmt.SQL = strSQL;
            if (sqlFilter != null)
                sqlSmt.Parameters = sqlFilter.Parameters;
            return sqlSmt;
        }

        /// <summary>
        /// Tenant and branch conditions are always added, so any non-null sample yields a WHERE
        /// scoped to its tenantid and branchid, zero included.
        /// </summary>
        private SQLFilterData GetFilter(BarScaleData _barScaleData, DbConnection conn)
        {
            if (_barScaleData == null)
                return null;
            SQLFilterData ret = new SQLFilterData();
            StringBuilder oSBCriteria = new StringBuilder();
            if (!string.IsNullOrEmpty(_barScaleData.partno))
            {
                oSBCriteria.AppendFormat("and partno = '{0}' ", _barScaleData.partno.Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(_barScaleData.item_no))
            {
                oSBCriteria.AppendFormat(" and item_no = '{0}'", _barScaleData.item_no.Replace("'", "''"));
            }
            oSBCriteria.AppendFormat(" and ItemBranch.TenantId = {0}", _barScaleData.tenantid);
            oSBCriteria.AppendFormat(" and ItemBranch.BranchId = {0}", _barScaleData.branchid);

            string sCriteria = oSBCriteria.ToString();
            // Substring(4) drops the leading "and " of the first condition: partno P1, tenant 3
            // and branch 5 give "partno = 'P1'  and ItemBranch.TenantId = 3 and
            // ItemBranch.BranchId = 5".
            if (sCriteria != "")
                sCriteria = sCriteria.Substring(4);

            ret.Where = sCriteria;
            return ret;
        }

        /// <summary>
        /// Builds a table shaped like ItemBranch and adds one row per record; a null list returns
        /// the empty shaped table.
        /// </summary>
        private DataTable CreateBarScaleRow(List<BarScaleData> _barScaleData, String _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            DataTable dt = ComEntityBase.GetTableStruct("ItemBranch", _conn, _trans);
            // Keying on the flow column makes Rows.Add throw when two records share a flow value,
            // which stops Insert before Commit.
            dt.PrimaryKey = new DataColumn[1] { dt.Columns["Flow"] };
            SysTool.RemoveColumns(dt, _exFields);
            if (_barScaleData == null)
                return dt;
            foreach (BarScaleData _item in _barScaleData)
            {
                DataRow dr = dt.NewRow();               
                Table.SetValue(dr, "flow", _item.flow);
                Table.SetValue(dr, "tenantid", _item.tenantid);
                Table.SetValue(dr, "branchid", _item.branchid);
                Table.SetValue(dr, "branch_no", _item.branch_no);
                Table.SetValue(dr, "partno", _item.partno);
                Table.SetValue(dr, "id", _item.id);
                Table.SetValue(dr, "item_no", _item.item_no);
                Table.SetValue(dr, "weighing", _item.weighing);
                Table.SetValue(dr, "usedate", _item.usedate);
                Table.SetValue(dr, "bartype", _item.bartype);
                Table.SetValue(dr, "unit", _item.unit);
                Table.SetValue(dr, "tare", _item.tare);
                Table.SetValue(dr, "packtype", _item.packtype);
                Table.SetValue(dr, "packweight", _item.packweight);
                Table.SetValue(dr, "packerror", _item.packerror);
                Table.SetValue(dr, "account", _item.account);
                Table.SetValue(dr, "other1", _item.other1);
                Table.SetValue(dr, "other2", _item.other2);
                Table.SetValue(dr, "other3", _item.other3);
                Table.SetValue(dr, "other4", _item.other4);
                Table.SetValue(dr, "other5", _item.other5);
                Table.SetValue(dr, "other6", _item.other6);
                Table.SetValue(dr, "other7", _item.other7);
                Table.SetValue(dr, "other8", _item.other8);
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
