/*
 * Loads and saves custom printer settings, each a header row in CustomPrints with child rows in
 * CustomPrintParams, through Npgsql. For reads, GetSQL and GetFilter build the header query, the
 * rows are mapped with m_printMapping, and AttachPrintParams then loads the child rows and sorts
 * them by SortNo. Insert runs one transaction: it checks whether the header exists, clears old
 * child rows, inserts or updates the header from CreatPrintRow, and saves the child rows from
 * CreateParamTable. Select, SelectById and Insert each open their own connection and report
 * failures through ErrMessage instead of throwing.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintTakeout;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting
{
    /// <summary>
    /// 自定义打印设置
    /// </summary>
   public class CustomPrintDao
    {
        #region//Mapping 
        /// <summary>
        /// 打印机映射
        /// </summary>
        private string m_printMapping = @"Id as Id,
        TenantId as TenantId,
        BranchId as BranchId,     
        Type as Type,
        Name as Name,
        PrinterOpened as PrinterOpened,
        PrinterType as PrinterType,
        PrinterSize as PrinterSize,
        PrinterWidth as PrinterWidth,
        WinPrintType as WinPrintType,
        PrintName as PrintName,
        BaudRate as BaudRate,
        Parity as Parity,
        ByteSize as ByteSize,
        StopBits as StopBits,
        PrinterTcpIP as PrinterTcpIP,
        PrinterSerialPort as PrinterSerialPort,
        PrinterTcpPort as PrinterTcpPort,
        PrinterLptPort as PrinterLptPort,
        CreateTime as CreateTime,
        UpdateTime as UpdateTime";
        #endregion

        #region//SQL
        /// <summary>
        /// 主表
        /// </summary>
        private string m_printSQL = @"select a.*
        from CustomPrints a";
        /// <summary>
        /// 打印机参数映射
        /// </summary>
        private string m_paramMapping = @"Id as Id,
        TenantId as TenantId,
        BranchId as BranchId,     
        MasterId as MasterId,
        Name as Name,
        Text as Text,
        Type as Type,
        Enabled as Enabled,
        FontSize as FontSize,
        FontBold as FontBold,
        DisplayText as DisplayText,
        ImageWidth as ImageWidth,
        ImageHeight as ImageHeight,
        SortNo as SortNo,
        ParentName as ParentName";
        /// <summary>
        /// 打印机明细表SQL
        /// </summary>
        private readonly string m_paramSQL = @"select * from CustomPrintParams";
        #endregion

        #region//Select

        /// <summary>
        /// 获取打印机设置byId
        /// </summary>
        /// <param name="_customPrintQuery">查询对象</param>
        /// <returns>SQLResult</returns>
        public SQLResult<CustomPrintData> SelectById(CustomPrintQuery _customPrintQuery)
        {
            // Errors are caught into ErrMessage. Data is not reset on failure, so a failure inside
            // AttachPrintParams leaves the header in Data with ErrMessage also set.
            SQLResult<CustomPrintData> result = new SQLResult<CustomPrintData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // No id condition is added here or in GetFilter. Which record comes back
                    // depends on the query's Where text, tenant, branch and print type, all
                    // ordered by a.Id.
                    SQLStatementData statement = GetSQL(_customPrintQuery, conn);
                    DataRow dr = ComEntitySQL.Select(statement.SQL, statement.Parameters, conn).Row;
                    result.Data = Table.ConvertRowToData<CustomPrintData>(dr, m_printMapping, null);
                    // Passing the header with a null list makes AttachPrintParams take its
                    // single-record path, using MasterId = this header's Id.
                    if (result.Data != null)
                    {
                        AttachPrintParams(_customPrintQuery, result.Data, null, conn);
                    }
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from CustomPrintDao.SelectById():" + ex.Message;
                }
            }
            return result;
        }


        /// <summary>
        /// 获取打印机设置列表
        /// </summary>
        /// <param name="_customPrintQuery">查询对象</param>
        /// <returns></returns>
        public SQLResult<List<CustomPrintData>> Select(CustomPrintQuery _customPrintQuery)
        {
            SQLResult<List<CustomPrintData>> result = new SQLResult<List<CustomPrintData>>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    // Same statement as SelectById, but every matching header is kept and mapped
                    // into the list.
                    SQLStatementData statement = GetSQL(_customPrintQuery, conn);
                    DataTable dtPrint = ComEntitySQL.Select(statement.SQL, statement.Parameters, conn).Table;
                    result.Data = Table.ConvertTableToList<CustomPrintData>(dtPrint, m_printMapping, null);
                    // The count check matters: with a null header, AttachPrintParams reads the
                    // list directly and returns early only when it is empty.
                    if (result.Data != null && result.Data.Count > 0)
                    {
                        AttachPrintParams(_customPrintQuery, null, result.Data, conn);
                    }
                }
                catch (Exception ex)
                {
                    result.ErrMessage = "error from CustomPrintDao.Select():" + ex.Message;
                }
            }
            return result;
        }
        #endregion

        #region//Insert
        /// <summary>
        /// 插入打印机设置
        /// </summary>
        /// <param name="_customPrintData">打印机设置对象</param>
        /// <returns>SQLResult</returns>
        public SQLResult<CustomPrintData> Insert(CustomPrintData _customPrintData)
        {
            SQLResult<CustomPrintData> result = new SQLResult<CustomPrintData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                // The existence check, child deletion, header write and child save share this
                // transaction. A failure at any step rolls back the deleted child rows as well.
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Ids are formatted straight into the text. For example, tenant 5 and Id
                        // 12 give "TenantId=5 and Id=12". The same text later locates the row for
                        // Update.
                        string where = string.Format("TenantId={0} and Id={1}", _customPrintData.TenantId, _customPrintData.Id);
                        bool isExist = IsExist("CustomPrints", where, conn);

                        //打印机头单传入
                        if (_customPrintData.Id > 0 && _customPrintData.ParamList != null && _customPrintData.ParamList.Count > 0)
                        {
                            // Old child rows are removed only when the header already has an id
                            // and the new list is non-empty. With Id 12 and three params, every
                            // row with MasterId 12 for that tenant is deleted and three fresh rows
                            // are written below. With a null or empty list, existing child rows
                            // stay.
                            string strWhere = string.Format("TenantId={0} and MasterId={1}", _customPrintData.TenantId, _customPrintData.Id);
                            ComEntityBase.Delete("CustomPrintParams", strWhere, trans);
                        }
                        // The row is built before the insert-or-update choice, so both paths write
                        // the same column values.
                        DataRow dr = CreatPrintRow(_customPrintData, "", null, trans);
                        if (!isExist)
                        {
                            // A new header, including one whose caller-supplied Id matched
                            // nothing, gets its Id from the identity value returned by the insert.
                            SQLData sqlData = ComEntityNpgsql.InsertWithIdentityForNpgsql(dr, conn, trans);
                            if (sqlData != null && sqlData.Value != null)
                            {
                                // If the returned value does not parse as a long, id stays 0 and
                                // the header's Id becomes 0.
                                long id = 0; long.TryParse(sqlData.Value.ToString(), out id);
                                _customPrintData.Id = id;
                            }

                        }
                        else
                        {
                            ComEntityBase.Update(dr, where, trans);
                        }

                        // This must follow the Id assignment above, because CreateParamTable
                        // copies the header's final Id into each child's MasterId.
                        ComEntityBase.SaveTable(CreateParamTable(_customPrintData, null, trans), trans, "");
                        // The commit happens only after both header and child rows are written,
                        // and the caller's object is returned with its possibly new Id.
                        trans.Commit();
                        result.Data = _customPrintData;
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from CustomPrintDao.Insert()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null) { trans.Dispose(); }
                        if (conn != null) { conn.Dispose(); }
                    }
                }
            }
            return result;
        }
        #endregion

        #region//GetSQL
        /// <summary>
        /// 获取SQL
        /// </summary>
        /// <param name="_customPrintQuery">访问对象</param>
        /// <returns>SQLStatementData</returns>
        private SQLStatementData GetSQL(CustomPrintQuery _customPrintQuery, DbConnection _conn)
        {
            // With tenant 5 and no branch or extra Where, this yields "select a.* from
            // CustomPrints a WHERE (a.tenantId = @tenantId) and (a.Type = @PrintType) Order By
            // a.Id".
            string strSQL = m_printSQL;
            SQLFilterData filter = GetFilter(_customPrintQuery, _conn);
            // The filter is null only for a null query. The SQL then has no WHERE clause and
            // Parameters is left unset.
            if (filter != null && !string.IsNullOrEmpty(filter.Where))
            {
                strSQL += " WHERE " + filter.Where;
            }
            strSQL += " Order By a.Id";
            SQLStatementData statement = new SQLStatementData();
            statement.SQL = strSQL;
            if (filter != null)
            {
                statement.Parameters = filter.Parameters;
            }
            return statement;
        }
        #endregion

        #region//GetFilter
        /// <summary>
        /// 获取访问Filter
        /// </summary>
        /// <param name="_customPrintQuery">访问对象</param>
        /// <returns>SQLFilterData</returns>
        private SQLFilterData GetFilter(CustomPrintQuery _customPrintQuery, DbConnection _conn)
        {
            if (_customPrintQuery == null) { return null; }
            // This writes back into the caller's query object, defaulting the tenant to the
            // logged-in operator's tenant.
            if (_customPrintQuery.TenantId <= 0) { _customPrintQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId; }
            SQLFilterData filter = new SQLFilterData();
            StringBuilder sbWhere = new StringBuilder();
            if (!string.IsNullOrEmpty(_customPrintQuery.Where))
            {
                // The caller's Where text is inserted as-is, ahead of the generated conditions. It
                // must refer to columns through alias a, and any parameters it uses are not added
                // here.
                sbWhere.Append(" and " + _customPrintQuery.Where);
            }
            if (_customPrintQuery.TenantId > 0)
            {
                filter.Parameters.Add(new NpgsqlParameter("@tenantId", _customPrintQuery.TenantId));
                sbWhere.Append(" and (a.tenantId = @tenantId)");
            }
            if (_customPrintQuery.BranchId > 0)
            {
                filter.Parameters.Add(new NpgsqlParameter("@BranchId", _customPrintQuery.BranchId));
                sbWhere.Append(" and (a.BranchId = @BranchId)");
            }
            // The print type condition is added unconditionally, so every non-null query is
            // restricted by Type.
            filter.Parameters.Add(new NpgsqlParameter("@PrintType", (int)_customPrintQuery.PrintType));
            sbWhere.Append(" and (a.Type = @PrintType)");

            string strWhere = sbWhere.ToString();
            if (strWhere != "")
            {
                // Dropping the first four characters removes the leading " and". For example, "
                // and (a.Type = @PrintType)" becomes " (a.Type = @PrintType)". Because the Type
                // clause is always appended, the string is never empty here.
                strWhere = strWhere.Substring(4);
            }
            filter.Where = strWhere;
            return filter;
        }
        #endregion
        #region//AttachPrintParams

        /// <summary>
        /// Fills ParamList on either a single header or a list of headers. When both are given, the
        /// single header wins and the list is ignored.
        /// </summary>
        public void AttachPrintParams(CustomPrintQuery _customPrintQuery, CustomPrintData _customPrintData, List<CustomPrintData> _printList, DbConnection _conn)
        {
            if (_customPrintData == null && _printList.Count == 0)
            {
                return;
            }
            string where;
            if (_customPrintData != null)
            {
                where = string.Format("MasterId={0}", _customPrintData.Id);
            }
            else
            {
                // The ids of all listed headers are joined into an IN list, so one query fetches
                // the children of every header at once.
                string strIds = Entity.GetIDS(_printList, "Id", true);
                where = string.Format("MasterId in ({0})", strIds);
            }

            // The condition is plain text with no parameters and no tenant filter. The
            // single-header path therefore takes every row with that MasterId.
            DataTable chTable = ComEntityBase.Select(m_paramSQL + " where " + where, _conn, false).Table;
            List<CustomPrintParamData> _chList = Table.ConvertTableToList<CustomPrintParamData>(chTable, m_paramMapping, null);
            // When no child rows are found, ParamList is left as it was rather than set to an
            // empty list.
            if (_chList != null && _chList.Any())
            {
                // Only the matching header's rows were fetched, so they need just sorting. The
                // return skips the list path.
                if (_customPrintData != null) { _customPrintData.ParamList = _chList.OrderBy(f => f.SortNo).ToList(); return; }
                _printList.ForEach(f =>
                {
                    // Each header picks out its own rows by tenant and MasterId. A header with no
                    // matches gets an empty list, as long as some other header had rows.
                    f.ParamList = _chList.Where(p => p.TenantId == f.TenantId && p.MasterId == f.Id).OrderBy(p => p.SortNo).ToList();
                });
            }


        }

        #endregion
        #region//CreatPrintRow

        /// <summary>
        /// 判断记录是否存在
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="where">条件</param>
        /// <param name="_conn">连接</param>
        /// <returns>bool</returns>
        private bool IsExist(string name, string where, NpgsqlConnection _conn)
        {
            // "limit 1" stops after the first match. A non-null Row means at least one record
            // satisfies the condition.
            if (ComEntitySQL.Select(string.Format("select id from {0} where {1} limit 1", name, where), _conn).Row != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 更新打印机表
        /// </summary>
        /// <param name="_customPrint">打印设置对象</param>
        /// <param name="_trans">事务类</param>
        /// <returns></returns>
        private DataRow CreatPrintRow(CustomPrintData _customPrint, string _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            // The row is shaped from the CustomPrints table using the object's AuxData.Fields.
            // Insert passes a null connection, so only the transaction is supplied.
            DataRow dr = ComEntityBase.CreateRow("CustomPrints", _customPrint.AuxData.Fields, _conn, _trans);
            // UpdateTime is stamped on every save. CreateTime is filled only when blank, so an
            // update keeps the creation time the caller passes in. Both values are written back
            // onto the caller's object.
            _customPrint.UpdateTime = SysEnvironment.WorkTime;
            if (string.IsNullOrWhiteSpace(_customPrint.CreateTime)) { _customPrint.CreateTime = SysEnvironment.WorkTime; }
            // Insert passes an empty exclusion list. The Id column is never set here: inserts rely
            // on the identity, and updates find the row through the where text.
            SysTool.RemoveColumns(dr.Table, _exFields);
            Table.SetValue(dr, "TenantId", _customPrint.TenantId);
            Table.SetValue(dr, "BranchId", _customPrint.BranchId);
            Table.SetValue(dr, "Type", _customPrint.Type);
            Table.SetValue(dr, "Name", _customPrint.Name);
            Table.SetValue(dr, "PrinterOpened", _customPrint.PrinterOpened);
            Table.SetValue(dr, "PrinterType", _customPrint.PrinterType);
            Table.SetValue(dr, "PrinterSize", _customPrint.PrinterSize);
            Table.SetValue(dr, "PrinterWidth", _customPrint.PrinterWidth);
            Table.SetValue(dr, "WinPrintType", _customPrint.WinPrintType);
            Table.SetValue(dr, "PrintName", _customPrint.PrintName);
            Table.SetValue(dr, "BaudRate", _customPrint.BaudRate);
            Table.SetValue(dr, "Parity", _customPrint.Parity);
            Table.SetValue(dr, "ByteSize", _customPrint.ByteSize);
            Table.SetValue(dr, "StopBits", _customPrint.StopBits);
            Table.SetValue(dr, "PrinterTcpIP", _customPrint.PrinterTcpIP);
            Table.SetValue(dr, "PrinterSerialPort", _customPrint.PrinterSerialPort);
            Table.SetValue(dr, "PrinterTcpPort", _customPrint.PrinterTcpPort);
            Table.SetValue(dr, "PrinterLptPort", _customPrint.PrinterLptPort);
            Table.SetValue(dr, "CreateTime", _customPrint.CreateTime);
            Table.SetValue(dr, "UpdateTime", _customPrint.UpdateTime);
            return dr;
        }

        /// <summary>
        /// 明细表头更新
        /// </summary>
        /// <param name="_customPrint">打印机设置对象</param>
        /// <param name="_exFields">排除字段</param>
        /// <param name="_trans">事务类</param>
        /// <returns>DataTable</returns>
        public DataTable CreateParamTable(CustomPrintData _customPrint, string _exFields, DbTransaction _trans)
        {
            // This starts from an empty table shaped like CustomPrintParams. SaveTable then writes
            // whatever rows are added below.
            DataTable dt = ComEntityBase.GetTableStruct("CustomPrintParams", _trans);

            SysTool.RemoveColumns(dt, _exFields);
            // A null ParamList returns the empty table, so the save writes no child rows.
            if (_customPrint.ParamList == null) { return dt; }
            List<CustomPrintParamData> paramLists = _customPrint.ParamList;
            for (int i = 0; i < paramLists.Count; i++)
            {
                CustomPrintParamData dataCH = paramLists[i];

                // Each child is stamped with the header's tenant, branch and Id, and the caller's
                // param objects are changed as well. Run after the header insert, so MasterId
                // holds the generated identity.
                dataCH.TenantId = _customPrint.TenantId;
                dataCH.BranchId = _customPrint.BranchId;
                dataCH.MasterId = _customPrint.Id;
                // The child Id column is left unset, and rows are added in list order. Read-back
                // order comes from SortNo, not from insertion order.
                DataRow dr = dt.NewRow();
                Table.SetValue(dr, "TenantId", dataCH.TenantId);
                Table.SetValue(dr, "BranchId", dataCH.BranchId);
                Table.SetValue(dr, "MasterId", dataCH.MasterId);
                Table.SetValue(dr, "Name", dataCH.Name);
                Table.SetValue(dr, "Text", dataCH.Text);
                Table.SetValue(dr, "Type", dataCH.Type);
                Table.SetValue(dr, "Enabled", dataCH.Enabled);
                Table.SetValue(dr, "FontSize", dataCH.FontSize);
                Table.SetValue(dr, "FontBold", dataCH.FontBold);
                Table.SetValue(dr, "DisplayText", dataCH.DisplayText);
                Table.SetValue(dr, "ImageWidth", dataCH.ImageWidth);
                Table.SetValue(dr, "ImageHeight", dataCH.ImageHeight);
                Table.SetValue(dr, "SortNo", dataCH.SortNo);
                Table.SetValue(dr, "ParentName", dataCH.ParentName);
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion

    }
}
