/*
 * Reads and writes queue-ticket rows in the t_qu_queue table of a PostgreSQL database, and looks
 * up queue types and settings rows. Each public method gets its own connection from SysConnection,
 * disposes it before returning, and reports through an SQLResult: Data holds the result, and any
 * exception caught inside the try block becomes ErrMessage. The queries this class builds itself
 * are limited to the logged-in operator's tenant and branch. Insert and Update fill a row through
 * CreateSystemParmeRow inside a transaction. GetFoodNo works out the next ticket number for today
 * from the current maximum, and SelectBySetId builds its statement through GetSetSQL and
 * GetSetFilter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Npgsql;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Lotto
{
    public class QueueDao
    {
        #region public_variable


        #endregion

        #region private_variable
        private string m_queueMapping = "";
        /// <summary>
        /// Base statement for SelectBySetId; GetSetSQL appends a WHERE clause to it when the filter
        /// produces one.
        /// </summary>
        private string m_SettingSQL = "select * from selrofen_u_settings";
        /// <summary>
        /// Column-to-property mapping passed to Table.ConvertRowToData, so that the settings
        /// columns key, value and description fill keyId, keyValue and Description on SettingsData.
        /// </summary>
        private string m_SettingMapping = 
                                            @"key as keyId,
                                            value as keyValue,
                                            description as Description";
        private string m_QueueTypeMapping = "";
        #endregion

        #region public function

        public QueueDao()
        {
        }

        /// <summary>
        /// Runs caller-supplied SQL as it stands and converts the resulting table into
        /// IpadQueueData objects using m_queueMapping; on failure Data stays unset and only
        /// ErrMessage is filled.
        /// </summary>
        public SQLResult<List<IpadQueueData>> Select(string _QuerySql)
        {
            SQLResult<List<IpadQueueData>> rtn = new SQLResult<List<IpadQueueData>>();
           
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                   DataTable _Table = ComEntityNpgsql.Select(_QuerySql, _conn).Table;
                   rtn.Data = Table.ConvertTableToList<IpadQueueData>(_Table, m_queueMapping);
                }
                catch (Exception _e)
                {
                   rtn.ErrMessage = "error from QueueDao.Select():" + _e.Message;
                }
            }
            return rtn;
        }

        /// <summary>
        /// Same as Select but returns the raw DataTable, so the caller reads columns directly
        /// without an entity mapping.
        /// </summary>
        public SQLResult<DataTable> SelectTableType(string _QuerySql)
        {
            SQLResult<DataTable> rtn = new SQLResult<DataTable>();

            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    DataTable _Table = ComEntityNpgsql.Select(_QuerySql, _conn).Table;
                    rtn.Data = _Table;
                }
                catch (Exception _e)
                {
                    rtn.ErrMessage = "error from QueueDao.SelectTableType():" + _e.Message;
                }
            }
            return rtn;
        }

        /// <summary>
        /// Returns the Row of the select result for caller-supplied SQL; the error text reuses the
        /// SelectTableType prefix.
        /// </summary>
        public SQLResult<DataRow> GetRow(string _QuerySql)
        {
            SQLResult<DataRow> rtn = new SQLResult<DataRow>();
           
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    DataRow row = ComEntityNpgsql.Select(_QuerySql, _conn).Row;
                    rtn.Data = row;
                }
                catch (Exception _e)
                {
                    rtn.ErrMessage = "error from QueueDao.SelectTableType():" + _e.Message;
                }
            }
            return rtn;
        }

        /// <summary>
        /// Inserts one queue ticket in its own transaction and returns the same object it was given
        /// as Data once the commit succeeds.
        /// </summary>
        public SQLResult<IpadQueueData> Insert(IpadQueueData _ipadQueueData)
        {
            SQLResult<IpadQueueData> rtn = new SQLResult<IpadQueueData>();

            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                // BeginTransaction needs an open connection, so this relies on SysConnection
                // handing back one already opened.
                DbTransaction _trans = _conn.BeginTransaction();
                try
                {
                    // The row is created against the same transaction, and the cast to
                    // NpgsqlTransaction is needed because the insert helper takes the Npgsql type.
                    ComEntityNpgsql.Insert(CreateSystemParmeRow(_ipadQueueData, _trans), (NpgsqlTransaction)_trans);
                    _trans.Commit();
                    rtn.Data = _ipadQueueData;
                }
                catch (Exception _e)
                {
                    if (_trans != null)
                    {
                        // A failed insert or commit is rolled back here, so a partial row is not
                        // left behind before the error is reported.
                        _trans.Rollback();
                    }
                    rtn.ErrMessage = "error from IpadMobilePosPaymode.Insert()" + _e.Message;
                }
                finally
                {
                    if (_trans != null) { _trans.Dispose(); }
                }
            }
            return rtn;
        }

        /// <summary>
        /// Writes the ticket's fields over the existing row whose int_flowid matches, inside a
        /// transaction, and returns the input object on success.
        /// </summary>
        public SQLResult<IpadQueueData> Update(IpadQueueData _queueData)
        {
            SQLResult<IpadQueueData> rtn = new SQLResult<IpadQueueData>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                DbTransaction _trans = _conn.BeginTransaction();
                try
                {
                    // The key is formatted straight into the WHERE text; for example int_flowid 57
                    // gives "int_flowid = 57".
                    string _where = string.Format("int_flowid = {0}", _queueData.int_flowid);
                    ComEntityBase.Update(CreateSystemParmeRow(_queueData, _trans), _where, _trans);
                    _trans.Commit();
                    rtn.Data =_queueData;
                }
                catch (Exception _e)
                {
                    rtn.ErrMessage = "error from QueueDao.Update()" + _e.Message;
                }
                finally
                {
                    if (_trans != null) { _trans.Dispose(); }
                }
            }
            return rtn;
        }

        /// <summary>
        /// Builds the t_qu_queue row from a ticket. When no row is passed, a new one is created for
        /// that table under the given transaction. Tenant and branch always come from the logged-in
        /// operator, not from the ticket.
        /// </summary>
        private DataRow CreateSystemParmeRow(IpadQueueData _ipadQueueData, DbTransaction _trans, DataRow _row = null)
        {
            if (_row == null)
            {
                _row = ComEntityBase.CreateRow("t_qu_queue", _trans);
            }

            Table.SetValue(_row, "tenantid", SysEnvironment.LoginData.OperatorData.TenantId);
            Table.SetValue(_row, "branchid", SysEnvironment.LoginData.OperatorData.BranchId);
            Table.SetValue(_row, "ch_type", _ipadQueueData.ch_type.ToString());
            Table.SetValue(_row, "ch_queue", _ipadQueueData.ch_queue.ToString());
            Table.SetValue(_row, "vch_queuename", _ipadQueueData.vch_queuename.ToString());
            Table.SetValue(_row, "dt_send", _ipadQueueData.dt_send);
            Table.SetValue(_row, "vch_operid", _ipadQueueData.vch_operid.ToString());
            Table.SetValue(_row, "dt_operdate", _ipadQueueData.dt_operdate);
            Table.SetValue(_row, "ch_state", _ipadQueueData.ch_state.ToString());
            // A null phone number is passed through as null instead of being converted.
            Table.SetValue(_row, "vch_tel", _ipadQueueData.vch_tel?.ToString());
            Table.SetValue(_row, "int_person", _ipadQueueData.int_person);
            Table.SetValue(_row, "dt_call", _ipadQueueData.dt_call);
            Table.SetValue(_row, "int_number", _ipadQueueData.int_number.ToString());
            // The flag and identifier columns on this and the following lines fall back to "N" or
            // an empty string when the ticket leaves them null.
            Table.SetValue(_row, "ch_pushmsg_flag", _ipadQueueData.ch_pushmsg_flag ?? "N");
            Table.SetValue(_row, "ch_bookno", _ipadQueueData.ch_bookno ?? "");
            Table.SetValue(_row, "ch_memberflag", _ipadQueueData.ch_memberflag??"N");
            Table.SetValue(_row, "ch_hqflag", _ipadQueueData.ch_hqflag ?? "N");
            Table.SetValue(_row, "vch_memberno", _ipadQueueData.vch_memberno.ToString());
            Table.SetValue(_row, "memberid", _ipadQueueData.MemberId.ToString());
            Table.SetValue(_row, "vch_membernname", _ipadQueueData.vch_membernname.ToString());
            Table.SetValue(_row, "vch_cardno", _ipadQueueData.vch_cardno.ToString());
            Table.SetValue(_row, "vch_openid", _ipadQueueData.vch_openid ?? "");
            Table.SetValue(_row, "int_call", _ipadQueueData.int_call);
            Table.SetValue(_row, "vch_line_openid", _ipadQueueData.vch_line_openid ?? "");
            // A queueid with no value is stored as its type's default.
            Table.SetValue(_row, "queueid", _ipadQueueData.queueid.GetValueOrDefault());

            return _row;
        }

        #endregion

        #region query string

        /// <summary>
        /// Loads one settings row as SettingsData. It takes the statement and parameters from
        /// GetSetSQL and maps the Row of the result with m_SettingMapping. With a null query there
        /// is no WHERE clause and no parameters.
        /// </summary>
        public SQLResult<SettingsData> SelectBySetId(SettingsQuery _settingsQuery)
        {
            SQLResult<SettingsData> rtn = new SQLResult<SettingsData>();

            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sdt = GetSetSQL(_settingsQuery, _conn);// 获取SQL语句
                SettingsData _settingsData = Table.ConvertRowToData<SettingsData>(ComEntityBase.Select(_sdt.SQL, _sdt.Parameters, _conn).Row, m_SettingMapping);
                rtn.Data = _settingsData;
            }
            catch (Exception _e)
            {
                rtn.ErrMessage = "error from QueueDao.SelectBySetId():" + _e.Message;
            }
            finally
            {
                // The connection is disposed in finally because this method does not use a using
                // block.
                _conn.Dispose();
            }

            return rtn;
        }

        /// <summary>
        /// 获取排队号
        /// </summary>
        public SQLResult<string> GetFoodNo(string foodNoStar,string tableType, string createFoodNoLength = "3")
        {
            SQLResult<string> rtn = new SQLResult<string>();
            // An empty or null prefix defaults to "A", and surrounding spaces are trimmed before
            // the prefix is used in SQL.
            if (string.IsNullOrEmpty(foodNoStar))
            {
                foodNoStar = "A";
            }

            foodNoStar = foodNoStar.Trim();
            // The numeric part is fixed at three digits here, so every ticket is the prefix
            // followed by three zero-padded digits, such as "A007".
            int noLength = 3;
            string foodNo = string.Empty;
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Finds today's highest ticket (dt_send date compared as yyyy-mm-dd against the
                // server's now()) whose first character matches the prefix and whose trimmed
                // length is exactly four. Single quotes in the prefix are doubled so they stay
                // inside the string literal.
                var sql = $@"select max (int_number ) as maxNum from t_qu_queue 
	                where tenantid={SysEnvironment.LoginData.OperatorData.TenantId} and branchid={SysEnvironment.LoginData.OperatorData.BranchId} and to_char(dt_send,'yyyy-mm-dd') = to_char(now(),'yyyy-mm-dd') and 
			        left(trim(int_number),1) = '{foodNoStar.Replace("'", "''")}' and length(trim(int_number)) = {noLength + 1}";

          
                DataRow _row = ComEntityBase.Select(sql, _conn).Row;
                // No ticket yet today for this prefix, so numbering starts at "A001".
                if (_row == null || string.IsNullOrEmpty(_row["maxNum"].ToString()))
                {
                    foodNo = foodNoStar + "1".PadLeft(noLength, '0');
                }
                else
                {
                    foodNo = _row["maxNum"].ToString();
                    // The sequence has reached "A999", so the next number cannot be found by
                    // adding one; instead it is found from tickets issued after the 999 ticket.
                    if (foodNo.EndsWith("9".PadLeft(noLength, '9')))
                    {
                         // Reads the operation time of today's 999 ticket for this prefix; if none
                         // is found, the current local time is used.
                         sql = $@"select dt_operdate from t_qu_queue
			                    where tenantid={SysEnvironment.LoginData.OperatorData.TenantId} and branchid={SysEnvironment.LoginData.OperatorData.BranchId} and to_char(dt_send,'yyyy-mm-dd') = to_char(now(),'yyyy-mm-dd') and 
			                    trim(int_number) = '{(foodNoStar + "9".PadLeft(noLength, '9')).Replace("'", "''")}'";
                        _row = ComEntityBase.Select(sql, _conn).Row;

                        DateTime operdate = DateTime.Now;
                        if (_row != null)
                        {
                            operdate = (DateTime)_row["dt_operdate"];
                        }


                        // Takes the highest ticket for the prefix operated after that time. Unlike
                        // the first query this one has no length condition, so it counts only
                        // tickets issued after the wrap.
                        sql = $@"select max(int_number) as maxnum from t_qu_queue 
			                where tenantid={SysEnvironment.LoginData.OperatorData.TenantId} and branchid={SysEnvironment.LoginData.OperatorData.BranchId} and to_char(dt_send,'yyyy-mm-dd') = to_char(now(),'yyyy-mm-dd') and 
					        left(trim(int_number),1) = '{foodNoStar.Replace("'", "''")}' and dt_operdate > '{operdate.ToString("yyyy-MM-dd HH:mm:ss.ffffff")}'";
                        _row = ComEntityBase.Select(sql, _conn).Row;
                        if (_row == null || string.IsNullOrEmpty(_row["maxnum"].ToString()))
                        {
                            // No ticket since the wrap, so numbering restarts at "A001".
                            foodNo = foodNoStar + "1".PadLeft(noLength, '0');
                        }
                        else
                        {
                            foodNo = _row["maxnum"].ToString();
                            // Continues after the wrap: a maximum of "A005" strips the first
                            // character, parses 5, adds one and pads to "A006".
                            foodNo = foodNoStar + (Convert.ToInt16(foodNo.Trim().Substring(1)) + 1).ToString().PadLeft(noLength, '0');
                        }
                    }
                    else
                    {
                        // Normal case: a maximum of "A041" gives 41 + 1 = 42, padded to "A042".
                        // The digits are parsed as Int16, so a non-numeric tail throws and ends up
                        // in ErrMessage.
                        foodNo = foodNoStar  + (Convert.ToInt16(foodNo.Trim().Substring(1)) + 1).ToString().PadLeft(noLength, '0');
                    }
                    
                }
                rtn.Data = foodNo;
            }
            catch (Exception _e)
            {
                rtn.ErrMessage = "error from QueueDao.GetFoodNo():" + _e.Message;
            }
            finally
            {
                _conn.Dispose();
            }

            return rtn;
        }
        
        /// <summary>
        /// 获取人数对应桌台类型
        /// </summary>
        public SQLResult<DataRow> GetTableType(string presonNum)
        {
            SQLResult<DataRow> rtn = new SQLResult<DataRow>();
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                int personCount = int.Parse(presonNum);

                // With limit 1 and no ORDER BY, overlapping ranges leave it to the database which
                // matching type comes back.
                var sql = $@"select ch_typeno,id,vch_name from selrofen_bt_queuetype where tenantid={SysEnvironment.LoginData.OperatorData.TenantId} and branchid={SysEnvironment.LoginData.OperatorData.BranchId} and int_person1 <={personCount}
                and {personCount}<= int_person2 limit 1";

                DataRow _row = ComEntityBase.Select(sql, _conn).Row;
                rtn.Data = _row;
            }
            catch (Exception _e)
            {
                rtn.ErrMessage = "error from QueueDao.GetTableType():" + _e.Message;
            }
            finally
            {
                _conn.Dispose();
            }

            return rtn;
        }

        /// <summary>
        /// 获取桌台类型涵盖的桌台
        /// </summary>
        public SQLResult<List<QueueType>> GetTableAllType()
        {
            SQLResult<List<QueueType>> rtn = new SQLResult<List<QueueType>>();
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var _collapseConfigList = GetCollapseConfig();

                var sql = $@"select ch_typeno,id,vch_name from selrofen_bt_queuetype where tenantid={SysEnvironment.LoginData.OperatorData.TenantId} and branchid={SysEnvironment.LoginData.OperatorData.BranchId}";
                DataTable _row = ComEntityBase.Select(sql, _conn).Table;
                rtn.Data = Table.ConvertTableToList<QueueType>(_row, m_QueueTypeMapping,null,_collapseConfigList);
            }
            catch (Exception _e)
            {
                rtn.ErrMessage = "error from QueueDao.GetTableAllType():" + _e.Message;
            }
            finally
            {
                _conn.Dispose();
            }

            return rtn;
        }

        /// <summary>
        /// 读取合台配置
        /// </summary>
        private List<CollapseData> GetCollapseConfig()
        {
            List<CollapseData> _collpaseData = new List<CollapseData>();
            return _collpaseData;
        }

        /// <summary>
        /// 判断有效时间内是否已排过队叫号
        /// </summary>
        public SQLResult<bool> ExistTableType(string tableType, string phone, int expirationTime)
        {
            SQLResult<bool> rtn = new SQLResult<bool>();
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Subtracting from zero turns the expiration window into a negative minute offset
                // from the current local time.
                DateTime dateTime = DateTime.Now.AddMinutes(0 - expirationTime);
                var sql = $@"select count(1) as cnt from t_qu_queue 
                where tenantid={SysEnvironment.LoginData.OperatorData.TenantId} and branchid={SysEnvironment.LoginData.OperatorData.BranchId} and vch_tel = '{phone?.Replace("'", "''")}' and ch_state in ( 'N','L' ) and dt_send > '{dateTime}'";
                DataRow _row = ComEntityBase.Select(sql, _conn).Row;

                // A missing row and a zero count both give false; only a count above zero gives
                // true.
                if (_row == null)
                {
                    rtn.Data = false;
                }
                else if(Convert.ToInt16(_row["cnt"]) > 0) {
                    rtn.Data = true;
                }
                else
                {
                    rtn.Data = false;
                }
            }
            catch (Exception _e)
            {
                // On failure Data is set to false explicitly, so callers that check only Data
                // treat the phone as not yet queued.
                rtn.Data = false;
                rtn.ErrMessage = "error from QueueDao.ExistTableType():" + _e.Message;
            }
            finally
            {
                _conn.Dispose();
            }

            return rtn;
        }



        /// <summary>
        /// Combines m_SettingSQL with the filter from GetSetFilter. WHERE is added only when the
        /// filter text is not empty, and parameters are copied only when a filter object exists.
        /// </summary>
        private SQLStatementData GetSetSQL(SettingsQuery _settingsQuery, DbConnection _conn)
        {
            // string.Format with no arguments returns the format text, so braces in m_SettingSQL
            // would need escaping.
            string _SQL = string.Format(m_SettingSQL);
            SQLFilterData _filterData = GetSetFilter(_settingsQuery, _conn);
            if (_filterData != null && !string.IsNullOrEmpty(_filterData.Where))
            {
                _SQL = _SQL + " WHERE " + _filterData.Where;
            }

            SQLStatementData rtn = new SQLStatementData();
            rtn.SQL = _SQL;
            if (_filterData != null)
            {
                rtn.Parameters = _filterData.Parameters;
            }

            return rtn;
        }


        /// <summary>
        /// 获取iPad菜单参数查询SQL条件
        /// </summary>
        /// <param name="_settingsQuery">查询条件</param>
        /// <param name="_conn">数据库连接</param>
        /// <returns>查询条件</returns>
        private SQLFilterData GetSetFilter(SettingsQuery _settingsQuery, DbConnection _conn)
        {
            // A null query yields no filter at all, which GetSetSQL treats as selecting every
            // settings row.
            if (_settingsQuery == null)
            {
                return null;
            }
            SQLFilterData rtn = new SQLFilterData();
            StringBuilder _filterWhere = new StringBuilder();
            //从settingsQuery对象中提取where条件 
            if (!string.IsNullOrEmpty(_settingsQuery.Where))
            {
                _filterWhere.Append(_settingsQuery.Where);
            }
            if (!string.IsNullOrEmpty(_settingsQuery.KeyId))
            {
               
                // The key condition is added with a leading " and" and single quotes doubled, so
                // the value stays one SQL string literal.
                _filterWhere.Append(" and Key = " + "'" + _settingsQuery.KeyId.Replace("'", "''") + "'" );
            }
            string sWhere = _filterWhere.ToString();
            if (sWhere != "")
            {
                // Removes the first four characters of the combined text. When only KeyId is
                // supplied, this is the leading " and", so "KeyId = x" becomes "Key = 'x'" with a
                // leading space.
                sWhere = sWhere.Substring(4);
            }

            // No parameters are set on the filter, so the values used here reach SQL only through
            // the WHERE text.
            rtn.Where = sWhere; //把已经确定的条件设置给Where

            return rtn;
        }
        #endregion


    }
}
