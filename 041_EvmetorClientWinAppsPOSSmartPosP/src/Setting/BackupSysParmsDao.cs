/*
 * Reads and writes BackupSysParms rows on a PostgreSQL connection from SysConnection. Each outcome
 * comes back in an SQLResult whose ErrMessage carries any exception text instead of throwing. The
 * two selects build their statement through GetSQL, which asks GetFilter for a WHERE clause made
 * from the set fields of a sample record. The writes run inside one transaction per call and build
 * their rows with CreateBarScaleRow before handing the table to ComEntityBase. Every method opens
 * and disposes its own connection, and the two fields are never changed, so calls share no state
 * and need no order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Text;
using Npgsql;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BackupSysParms;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting
{
    public class BackupSysParmsDao
    {
        /// <summary>
        /// Passed as the mapping argument to both row and table conversions.
        /// </summary>
        private string m_BackupSysParmsMapping = " ";
        /// <summary>
        /// Base query with no WHERE; GetSQL appends the filter text to it.
        /// </summary>
        private string m_BackupSysParmsSQL = "select * from BackupSysParms";

        public BackupSysParmsDao()
        {

        }

        /// <summary>
        /// Runs the filtered select and converts only the single row exposed by the result's Row
        /// into a record. On failure Data is not assigned and ErrMessage starts with the method's
        /// tag.
        /// </summary>
        public SQLResult<BackupSysParmsData> SelectById(BackupSysParmsData _backupSysParmsData)
        {
            SQLResult<BackupSysParmsData> ret = new SQLResult<BackupSysParmsData>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlSmt = GetSQL(_backupSysParmsData, conn);
                SQLData rltSelectData = ComEntitySQL.Select(sqlSmt.SQL, sqlSmt.Parameters, conn);
                DataRow dr = rltSelectData.Row;
                ret.Data = Table.ConvertRowToData<BackupSysParmsData>(dr, m_BackupSysParmsMapping, null);
            }
            catch (Exception ex)
            {
                ret.ErrMessage = "error from BackupSysParms.SelectById():" + ex.Message;
            }
            finally
            {
                // Disposed in finally so the connection is released whether the query succeeds or
                // throws.
                conn.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Returns matching rows as a list. A null sample makes GetFilter return null, so the bare
        /// select of the whole table runs.
        /// </summary>
        public SQLResult<List<BackupSysParmsData>> Select(BackupSysParmsData _backupSysParmsDatas)
        {
            SQLResult<List<BackupSysParmsData>> ret = new SQLResult<List<BackupSysParmsData>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlSmt = GetSQL(_backupSysParmsDatas, conn);
                SQLData rltSelectData = ComEntityNpgsql.Select(sqlSmt.SQL, sqlSmt.Parameters, conn);
                DataTable dt = rltSelectData.Table;
                ret.Data = Table.ConvertTableToList<BackupSysParmsData>(dt, m_BackupSysParmsMapping, null);
            }
            catch (Exception ex)
            {
                ret.ErrMessage = "error from BackupSysParms.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Replaces the stored rows with the given list. The delete with an empty filter and the
        /// save share one transaction, so if building or saving the rows throws, Commit is skipped
        /// and the delete is not kept.
        /// </summary>
        public SQLResult<List<BackupSysParmsData>> Insert(List<BackupSysParmsData> _backupSysParmsDatas)
        {
            SQLResult<List<BackupSysParmsData>> ret = new SQLResult<List<BackupSysParmsData>>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        ComEntityBase.Delete("BackupSysParms", "", trans);
                        DataTable dt = CreateBarScaleRow(_backupSysParmsDatas, "", null, trans);
                        ComEntityBase.SaveTable(dt, trans, "");
                        trans.Commit();
                        // Data is the caller's own list, not rows read back from the database.
                        ret.Data = _backupSysParmsDatas;
                    }
                    catch (Exception ex)
                    {
                        ret.ErrMessage = "error from BackupSysParms.Insert()" + ex.Message;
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
        /// Adds one record without deleting existing rows, by wrapping it in a one-element list for
        /// CreateBarScaleRow.
        /// </summary>
        public SQLResult<BackupSysParmsData> Insert(BackupSysParmsData _backupSysParmsData)
        {
            SQLResult<BackupSysParmsData> ret = new SQLResult<BackupSysParmsData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        DataTable dt = CreateBarScaleRow(new List<BackupSysParmsData>() { _backupSysParmsData }, "", null, trans);
                        ComEntityBase.SaveTable(dt, trans, "");
                        trans.Commit();
                        ret.Data = _backupSysParmsData;
                    }
                    catch (Exception ex)
                    {
                        ret.ErrMessage = "error from BackupSysParms.Insert()" + ex.Message;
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
        /// Deletes only the rows whose Id matches a listed record, and commits only if the delete
        /// does not throw.
        /// </summary>
        public SQLResult<List<BackupSysParmsData>> Delete(List<BackupSysParmsData> _backupSysParmsDatas)
        {
            SQLResult<List<BackupSysParmsData>> ret = new SQLResult<List<BackupSysParmsData>>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The Ids of the listed records are joined into an "in" filter.
                        string strSerialNo = string.Format("Id in ({0}) ", string.Join(",", _backupSysParmsDatas.ConvertAll(x => x.Id.ToString()).ToArray()));
                        // For records with Id 3 and 8 the filter passed here is "Id in (3,8) ".
                        ComEntityBase.Delete("BackupSysParms", strSerialNo, trans);
                        trans.Commit();
                        ret.Data = _backupSysParmsDatas;
                    }
                    catch (Exception ex)
                    {
                        ret.ErrMessage = "error from BackupSysParms.Insert()" + ex.Message;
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
        /// Appends " WHERE " and the filter only when the filter text is non-empty, so a null
        /// sample or one with no usable fields gives the unfiltered select. Any filter parameters
        /// are carried over to the statement.
        /// </summary>
        private SQLStatementData GetSQL(BackupSysParmsData _backupSysParmsData, DbConnection conn)
        {
            string strSQL = m_BackupSysParmsSQL;
            SQLFilterData sqlFilter = this.GetFilter(_backupSysParmsData, conn);
            if ((sqlFilter != null) && (!string.IsNullOrEmpty(sqlFilter.Where)))
            {
                strSQL += " WHERE " + sqlFilter.Where;
            }
            SQLStatementData sqlSmt = new SQLStatementData();
            sqlSmt.SQL = strSQL;
            if (sqlFilter != null)
                sqlSmt.Parameters = sqlFilter.Parameters;
            return sqlSmt;
        }

        /// <summary>
        /// Each set field adds an and-prefixed condition. Id and OperId count only above zero, and
        /// DeviceNo only when non-empty. A null sample returns null rather than an empty filter.
        /// </summary>
        private SQLFilterData GetFilter(BackupSysParmsData _backupSysParmsData, DbConnection conn)
        {
            if (_backupSysParmsData == null)
                return null;
            SQLFilterData ret = new SQLFilterData();
            StringBuilder oSBCriteria = new StringBuilder();
            if (_backupSysParmsData.Id > 0)
            {
                oSBCriteria.AppendFormat("and Id = '{0}' ", _backupSysParmsData.Id);
            }
            if (!string.IsNullOrEmpty(_backupSysParmsData.DeviceNo))
            {
                // Single quotes are doubled, so a device number A'1 is written as 'A''1' inside
                // the literal.
                oSBCriteria.AppendFormat("and DeviceNo = '{0}' ", _backupSysParmsData.DeviceNo.Replace("'", "''"));
            }
            if (_backupSysParmsData.OperId > 0)
            {
                oSBCriteria.AppendFormat(" and OperId = {0}", _backupSysParmsData.OperId);
            }
            if (!string.IsNullOrEmpty(_backupSysParmsData.BackupType.ToString()))
            {
                oSBCriteria.AppendFormat(" and BackupType = {0}", _backupSysParmsData.BackupType);
            }

            string sCriteria = oSBCriteria.ToString();
            // Substring(4) drops the leading "and " of the first condition: with Id 7 the text
            // starts "and Id = '7' " and the kept part starts "Id = '7' ".
            if (sCriteria != "")
                sCriteria = sCriteria.Substring(4);

            ret.Where = sCriteria;
            return ret;
        }

        /// <summary>
        /// Builds a DataTable shaped like BackupSysParms, minus the columns named in _exFields, and
        /// adds one new row per record. A null list returns the empty shaped table. Callers here
        /// pass an empty _exFields and a null _conn, so the structure is read through the
        /// transaction.
        /// </summary>
        private DataTable CreateBarScaleRow(List<BackupSysParmsData> _backupSysParmsDatas, String _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            DataTable dt = ComEntityBase.GetTableStruct("BackupSysParms", _conn, _trans);
            SysTool.RemoveColumns(dt, _exFields);
            if (_backupSysParmsDatas == null)
                return dt;

            foreach (BackupSysParmsData _item in _backupSysParmsDatas)
            {
                DataRow dr = dt.NewRow();
                Table.SetValue(dr, "Id", _item.Id);
                Table.SetValue(dr, "OperId", _item.OperId);
                Table.SetValue(dr, "Remark", _item.Remark);
                Table.SetValue(dr, "DataOfSetting", _item.DataOfSetting);
                Table.SetValue(dr, "DeviceNo", _item.DeviceNo);
                Table.SetValue(dr, "BackupType", _item.BackupType);
                // OperDate is stored as text in yyyy-MM-dd HH:mm:ss form, with 24-hour time and no
                // fraction of a second.
                Table.SetValue(dr, "OperDate", _item.OperDate.ToString("yyyy-MM-dd HH:mm:ss"));
                Table.SetValue(dr, "OperName", _item.OperName);
                dt.Rows.Add(dr);
            }


            return dt;
        }
    }
}
