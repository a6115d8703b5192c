using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Setting;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MakeOut.Setting
{
    /// <summary>
    /// 出品打印机(selrofen_sys_pos_printer，按商家、门店和打印机名称)
    /// </summary>
    public class MakeOutPrintDao
    {
        private const string m_fields = "tenantid as \"TenantId\", branchid as \"BranchId\", dev_name, dev_std, port_type, baudrate::int as baudrate, parity, databit::int as databit, stopbit::int as stopbit, flag_dtr::int as flag_dtr, flag_rts::int as flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut";

        private const string m_insert = "INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) VALUES (@tenantid, @branchid, @dev_name, @dev_std, @port_type, @baudrate, @parity, @databit, @stopbit, @flag_dtr, @flag_rts, @printer_hz, @printer_type, @printer_delay, @printer_init, @printer_big, @printer_cut)";

        /// <summary>
        /// 门店还没有打印机时，复制建库时写入的机型(商家0、门店0)
        /// </summary>
        public SQLResult<bool> InitData(long tenantId, long branchId)
        {
            var result = new SQLResult<bool>();
            try
            {
                using (var conn = SysConnection.GetNpgsqlConnectionSql())
                {
                    ComEntityBase.Execute("INSERT INTO selrofen_sys_pos_printer (tenantid, branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut) SELECT @tenantid, @branchid, dev_name, dev_std, port_type, baudrate, parity, databit, stopbit, flag_dtr, flag_rts, printer_hz, printer_type, printer_delay, printer_init, printer_big, printer_cut FROM selrofen_sys_pos_printer WHERE tenantid = 0 AND branchid = 0 AND NOT EXISTS (SELECT 1 FROM selrofen_sys_pos_printer WHERE tenantid = @tenantid AND branchid = @branchid)",
                        new List<DbParameter> { new NpgsqlParameter("@tenantid", tenantId), new NpgsqlParameter("@branchid", branchId) }, conn);
                }
                result.Data = true;
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MakeOutPrintDao.InitData()" + ex.Message;
            }
            return result;
        }

        public SQLResult<List<PrinterSettingData>> Select(PrinterSettingQuery _query)
        {
            var result = new SQLResult<List<PrinterSettingData>>();
            try
            {
                var parameters = new List<DbParameter> { new NpgsqlParameter("@tenantid", (long)_query.TenantId), new NpgsqlParameter("@branchid", _query.BranchId) };
                string sql = "SELECT " + m_fields + " FROM selrofen_sys_pos_printer WHERE tenantid = @tenantid AND branchid = @branchid";
                if (!string.IsNullOrEmpty(_query.dev_name))
                {
                    sql += " AND dev_name = @dev_name";
                    parameters.Add(new NpgsqlParameter("@dev_name", _query.dev_name));
                }
                using (var conn = SysConnection.GetNpgsqlConnectionSql())
                {
                    result.Data = Table.ConvertTableToList<PrinterSettingData>(ComEntityBase.Select(sql + " ORDER BY dev_name", parameters, conn).Table);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MakeOutPrintDao.Select()" + ex.Message;
            }
            return result;
        }

        public SQLResult<PrinterSettingData> Insert(PrinterSettingData _data)
        {
            var result = new SQLResult<PrinterSettingData>();
            try
            {
                using (var conn = SysConnection.GetNpgsqlConnectionSql())
                {
                    ComEntityBase.Execute(m_insert, Parameters(_data), conn);
                }
                result.Data = _data;
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MakeOutPrintDao.Insert()" + ex.Message;
            }
            return result;
        }

        public SQLResult<List<PrinterSettingData>> Insert(List<PrinterSettingData> _datas)
        {
            var result = new SQLResult<List<PrinterSettingData>>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    foreach (PrinterSettingData data in _datas)
                    {
                        ComEntityBase.Execute(m_insert, Parameters(data), trans);
                    }
                    trans.Commit();
                    result.Data = _datas;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    result.ErrMessage = "error from MakeOutPrintDao.Insert()" + ex.Message;
                }
            }
            return result;
        }

        public SQLResult<PrinterSettingData> Update(PrinterSettingData _data)
        {
            return Execute("UPDATE selrofen_sys_pos_printer SET dev_std = @dev_std, port_type = @port_type, baudrate = @baudrate, parity = @parity, databit = @databit, stopbit = @stopbit, flag_dtr = @flag_dtr, flag_rts = @flag_rts, printer_hz = @printer_hz, printer_type = @printer_type, printer_delay = @printer_delay, printer_init = @printer_init, printer_big = @printer_big, printer_cut = @printer_cut WHERE tenantid = @tenantid AND branchid = @branchid AND dev_name = @dev_name", _data, "Update");
        }

        public SQLResult<PrinterSettingData> Delete(PrinterSettingData _data)
        {
            return Execute("DELETE FROM selrofen_sys_pos_printer WHERE tenantid = @tenantid AND branchid = @branchid AND dev_name = @dev_name", _data, "Delete");
        }

        private SQLResult<PrinterSettingData> Execute(string _sql, PrinterSettingData _data, string _action)
        {
            var result = new SQLResult<PrinterSettingData>();
            try
            {
                using (var conn = SysConnection.GetNpgsqlConnectionSql())
                {
                    ComEntityBase.Execute(_sql, Parameters(_data), conn);
                }
                result.Data = _data;
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from MakeOutPrintDao." + _action + "()" + ex.Message;
            }
            return result;
        }

        private List<DbParameter> Parameters(PrinterSettingData _data)
        {
            return new List<DbParameter>
            {
                new NpgsqlParameter("@tenantid", (long)_data.TenantId),
                new NpgsqlParameter("@branchid", (long)_data.BranchId),
                new NpgsqlParameter("@dev_name", _data.dev_name),
                new NpgsqlParameter("@dev_std", (short)_data.dev_std),
                new NpgsqlParameter("@port_type", (object)_data.port_type ?? DBNull.Value),
                new NpgsqlParameter("@baudrate", (object)_data.baudrate ?? DBNull.Value) { NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Numeric },
                new NpgsqlParameter("@parity", (object)_data.parity ?? DBNull.Value),
                new NpgsqlParameter("@databit", _data.databit.HasValue ? (object)(short)_data.databit.Value : DBNull.Value) { NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Smallint },
                new NpgsqlParameter("@stopbit", _data.stopbit.HasValue ? (object)(short)_data.stopbit.Value : DBNull.Value) { NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Smallint },
                new NpgsqlParameter("@flag_dtr", _data.flag_dtr.HasValue ? (object)(short)_data.flag_dtr.Value : DBNull.Value) { NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Smallint },
                new NpgsqlParameter("@flag_rts", _data.flag_rts.HasValue ? (object)(short)_data.flag_rts.Value : DBNull.Value) { NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Smallint },
                new NpgsqlParameter("@printer_hz", (object)_data.printer_hz ?? DBNull.Value),
                new NpgsqlParameter("@printer_type", (object)_data.printer_type ?? DBNull.Value) { NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer },
                new NpgsqlParameter("@printer_delay", (object)_data.printer_delay ?? DBNull.Value) { NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Integer },
                new NpgsqlParameter("@printer_init", (object)_data.printer_init ?? DBNull.Value),
                new NpgsqlParameter("@printer_big", (object)_data.printer_big ?? DBNull.Value),
                new NpgsqlParameter("@printer_cut", (object)_data.printer_cut ?? DBNull.Value),
            };
        }
    }
}
