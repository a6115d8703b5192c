/*
 * Reads and writes t_ipad_down_detail rows, each of which links a tenant and a device id to a
 * series or category number tagged with an intType. Query methods build their SQL either inline,
 * keyed by device id and tenant, or through GetSQL. GetSQL picks one of three base queries by the
 * query's type and appends a condition built by GetFilter. Write methods open a connection and a
 * transaction, build DataRows with CreateSystemParmeRow, and commit. Every public method catches
 * exceptions and reports them in the ErrMessage of the returned SQLResult rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq; 
using System.Text;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using Microsoft.Common;
using System.Data;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using System.Data.Common;  
using Evmetor.Client.WinApps.POS.Common;
using Npgsql;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MobileShop
{
    /// <summary>
    /// iPad下载明细数据库操作类
    /// </summary>
    public class IpadDownDetailDao
    {
        /// <summary>
        /// iPad下载明细字段映射
        /// </summary>
        readonly string m_IpadDownDetail = @"No as No,Name as Name,Choosed as Choosed ";
        /// <summary>
        /// Lists every custom series from t_ipad_dish_series, left-joined to intType 1 detail rows.
        /// Choosed is 1 when a joined detail row has a non-blank ipadUId and 0 otherwise. Because
        /// the query ends inside the join's ON clause, conditions that GetSQL appends filter only
        /// the matched detail rows, not the series list.
        /// </summary>
        readonly string m_padDownDetailSQLCustom = " select a.ch_seriesno as No,a.vch_seriesname as Name, (case when b.ipadUId is null or ltrim(b.ipadUId) = '' then 0 else 1 end) as Choosed " +
            "from t_ipad_dish_series a left join t_ipad_down_detail b on a.tenantid = b.tenantid and b.ch_seriesno = a.ch_seriesno and b.intType = 1 ";

        /// <summary>
        /// The same shape as the custom query, but over categories with intType 0. The category id
        /// is cast to varchar and compared with the trimmed ch_seriesno, so a stored value padded
        /// with spaces still matches its category.
        /// </summary>
        readonly string m_padDownDetailSQLOriginal = @" 
                       select cast(a.id as varchar(20)) as  No,a.name as Name
                    , case when b.ipadUId is null or ltrim(b.ipadUId) = '' then 0 else 1 end as Choosed 
                    from categories a left join t_ipad_down_detail b on a.tenantid = b.tenantid and trim(b.ch_seriesno) = cast(a.id as varchar(10))
                    and b.intType = 0 ";

        /// <summary>
        /// Returns only the series numbers of intType 2 rows; this query ends in a WHERE clause, so
        /// appended conditions narrow the rows themselves.
        /// </summary>
        readonly string m_padDownDetailSQLCook = @" 
                    select ch_seriesno from t_ipad_down_detail b where intType = 2";


        #region 方法实现

        /// <summary>
        /// 构造函数
        /// </summary>
        public IpadDownDetailDao()
        { }

        /// <summary>
        /// 根据查找条件,查询单条记录
        /// </summary>
        /// <param name="_ipadDownDetailQuery">限制查询条件</param>
        /// <returns></returns>
        public SQLResult<IpadDownDetailReturnData> SelectById(IpadDownDetailQuery _ipadDownDetailQuery)
        {
            // The result starts empty; on an exception only ErrMessage is filled in.
            var result = new SQLResult<IpadDownDetailReturnData>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var sqlState = GetSQL(_ipadDownDetailQuery, conn);
                    // Takes the single Row from the select result and maps its columns onto the
                    // DTO by the aliases in m_IpadDownDetail.
                    var row = ComEntityBase.Select(sqlState.SQL, sqlState.Parameters, conn).Row;
                    var data = row.ConvertRowToData<IpadDownDetailReturnData>(m_IpadDownDetail);
                    result.Data = data;
                }
                catch (Exception _ex)
                {
                    result.ErrMessage = "error from MobileShopDao.SelectById():" + _ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// 根据传入的条件, 查询对应记录, 返回列表对象
        /// </summary>
        /// <param name="_ipadDownDetailQuery">限制查询条件</param>
        /// <returns></returns>
        public SQLResult<List<IpadDownDetailReturnData>> Select(IpadDownDetailQuery _ipadDownDetailQuery)
        {
            var result = new SQLResult<List<IpadDownDetailReturnData>>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var sqlState = GetSQL(_ipadDownDetailQuery, conn);
                    // Uses ComEntityNpgsql for the select, while SelectById uses ComEntityBase;
                    // both receive the SQL and parameters from GetSQL.
                    var table = ComEntityNpgsql.Select(sqlState.SQL, sqlState.Parameters, conn).Table;
                    result.Data = table.ConvertTableToList<IpadDownDetailReturnData>(m_IpadDownDetail);
                }
                catch (Exception _ex)
                {
                    result.ErrMessage = "error from IpadDownDetail.Select():" + _ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取设备的下载类型
        /// </summary>
        /// <param name="deviceId">设备标识</param>
        /// <param name="TenantId">租户Id</param>
        /// <returns></returns>
        public SQLResult<int> GetIntType(string deviceId, long TenantId)
        {
            var result = new SQLResult<int>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var parameters = new List<DbParameter> { new NpgsqlParameter("@deviceId", (object)deviceId ?? DBNull.Value) };
                    // The tenant id is a long formatted straight into the SQL text, while the
                    // device id goes in as a parameter. limit 1 means a device with several rows
                    // reports the intType of whichever row the database returns first.
                    var table = ComEntityBase.Select(string.Format("select  intType from t_ipad_down_detail where iPadUid = @deviceId and tenantid ={0} limit 1", TenantId), parameters, conn).Table;
                    if (table.Rows.Count > 0)
                    {
                        // The value is parsed from its text form; a NULL intType becomes an empty
                        // string and makes int.Parse throw, which lands in the catch.
                        result.Data = int.Parse(table.Rows[0][0].ToString());
                    }
                    else
                    {
                        // A device with no rows reports intType 0.
                        result.Data = 0;
                    }

                }
                catch (Exception _ex)
                {
                    result.ErrMessage = "error from IpadDownDetail.Select():" + _ex.Message;
                }
            }
            return result;
        }


        /// <summary>
        /// 获取设备单个系列编号
        /// </summary>
        /// <param name="deviceId">设备标识</param>
        /// <param name="TenantId">租户Id</param>
        /// <returns></returns>
        public SQLResult<string> GetSingseriesno(string deviceId, long TenantId)
        {
            var result = new SQLResult<string>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    var parameters = new List<DbParameter> { new NpgsqlParameter("@deviceId", (object)deviceId ?? DBNull.Value) };
                    // The intType 2 is passed as a format argument, so only single-series rows for
                    // this device and tenant are read.
                    var table = ComEntityBase.Select(string.Format("select ch_seriesno from t_ipad_down_detail where iPadUId = @deviceId and intType ={0} and tenantid = {1} ", 2, TenantId), parameters, conn).Table;
                    if (table.Rows.Count > 0)
                    {
                        // Only the first row's ch_seriesno is used; the value is not trimmed here.
                        result.Data = table.Rows[0][0].ToString();
                    }
                    else
                    {
                        // Null signals that the device has no intType 2 row.
                        result.Data = null;
                    }

                }
                catch (Exception _ex)
                {
                    result.ErrMessage = "error from IpadDownDetail.GetSingseriesno():" + _ex.Message;
                }
            }
            return result;
        }


        /// <summary>
        /// 获取系列ID，用于pos机端显示系列图标
        /// </summary>
        public SQLResult<List<IpadDownDetailReturnData>> Getseriesno(string deviceId, int displayMode, long Tenantid)
        {
            var result = new SQLResult<List<IpadDownDetailReturnData>>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    string sql = string.Empty;
                    // displayMode 1 reads custom series through intType 1 rows; any other value
                    // reads categories through intType 0 rows.
                    if (displayMode == 1)
                    {
                        // This is an inner join, so only series linked to this device are
                        // returned. Both sides are trimmed before comparison, and No comes back
                        // trimmed.
                        sql = string.Format(@"   select trim(a.ch_seriesno) as No,a.vch_seriesname as Name 
                 from t_ipad_dish_series a join t_ipad_down_detail b on  a.tenantid = b.tenantid 
                 and trim(b.ch_seriesno) = trim(a.ch_seriesno) and b.ipadUId = @deviceId and a.tenantid = {0} and b.intType = 1 ", Tenantid);

                    }
                    else
                    {
                        // Categories are returned in id order, with the id cast to varchar as No,
                        // matching the form used by m_padDownDetailSQLOriginal.
                        sql = string.Format(@" select  cast (a.id as varchar(10) ) as No,a.name as Name
                    from  t_ipad_down_detail b join categories a on b.tenantid = a.tenantid and trim( b.ch_seriesno ) = cast(a.id as varchar(10))
                    where  b.iPadUid = @deviceId and a.tenantid = {0} and b.intType = 0 order by a.id ", Tenantid);

                    }
                    var parameters = new List<DbParameter> { new NpgsqlParameter("@deviceId", (object)deviceId ?? DBNull.Value) };
                    var table = ComEntityBase.Select(sql, parameters, conn).Table;
                    // Both queries alias their columns to No and Name so the same field mapping
                    // serves either mode.
                    result.Data = table.ConvertTableToList<IpadDownDetailReturnData>(m_IpadDownDetail);
                }
                catch (Exception _ex)
                {
                    result.ErrMessage = "error from IpadDownDetail.Getseriesno():" + _ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// 批量插入数据
        /// </summary>
        /// <param name="_IpadDownDetailDataList"></param>
        /// <returns></returns>
        public SQLResult<List<IpadDownDetailData>> InsertBatch(List<IpadDownDetailData> _IpadDownDetailDataList)
        {
            var result = new SQLResult<List<IpadDownDetailData>>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                // The transaction covers the whole batch, so the rows are saved together or not at
                // all.
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // An empty string for the excluded fields keeps every column of the table
                        // structure.
                        var table = CreateDownDetailTable(_IpadDownDetailDataList, "", trans);
                        // Unlike Insert, no existing rows are deleted first, so the batch adds to
                        // whatever the device already has.
                        ComEntityBase.SaveTable(table, trans);
                        trans.Commit();
                        result.Data = _IpadDownDetailDataList;
                    }
                    catch (Exception _ex)
                    {
                        // No explicit rollback here; disposing an uncommitted ADO.NET transaction
                        // below rolls it back.
                        result.ErrMessage = "error from IpadDownDetail.InsertBatch()" + _ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="_ipadDownDetailData"></param>
        /// <returns></returns>
        public SQLResult<IpadDownDetailData> Insert(IpadDownDetailData _ipadDownDetailData)
        {
            var result = new SQLResult<IpadDownDetailData>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Quotes in the device id and series number are doubled by EscapeSql
                        // because both are placed inside single-quoted SQL literals.
                        string filter = string.Format("TenantId = {0} and iPadUid = '{1}' and ch_seriesno='{2}'", _ipadDownDetailData.TenantId, EscapeSql(_ipadDownDetailData.iPadUid), EscapeSql(_ipadDownDetailData.ch_seriesno));
                        // Deleting the matching tenant, device and series row first makes Insert a
                        // replace. Calling it twice with the same key leaves one row, not two.
                        ComEntityBase.Delete("t_ipad_down_detail", filter, trans);
                        // Passing no existing row makes CreateSystemParmeRow create a fresh
                        // t_ipad_down_detail row within the transaction.
                        var row = CreateSystemParmeRow(_ipadDownDetailData, trans);
                        ComEntityNpgsql.Insert(row, trans);
                        trans.Commit();
                        result.Data = _ipadDownDetailData;
                    }
                    catch (Exception _ex)
                    {
                        if (trans != null)
                        {
                            // Undoes the delete if the insert failed, so the previous row
                            // survives.
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from IpadDownDetail.Insert()" + _ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 更新IPAD类型数据
        /// </summary>
        /// <param name="_ipadDownDetailData"></param>
        /// <returns></returns>
        public SQLResult<IpadDownDetailData> Update(IpadDownDetailData _ipadDownDetailData)
        {
            var result = new SQLResult<IpadDownDetailData>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The filter names only the tenant and the device, not the series. Every
                        // row of that device matches, not just one series.
                        string filter = string.Format("TenantId = {0} and iPadUid = '{1}'", _ipadDownDetailData.TenantId, EscapeSql(_ipadDownDetailData.iPadUid));

                        // The row built from the data object supplies the TenantId, iPadUid,
                        // ch_seriesno and intType values written under this filter.
                        ComEntityBase.Update(CreateSystemParmeRow(_ipadDownDetailData, trans), filter, trans);
                        trans.Commit();
                        result.Data = _ipadDownDetailData;

                    }
                    catch (Exception _ex)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from IpadDownDetail.Update()" + _ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 删除iPad下载明细数据
        /// </summary>
        /// <param name="_ipadDownDetailData"></param>
        /// <returns></returns>
        public SQLResult<IpadDownDetailData> Delete(IpadDownDetailData _ipadDownDetailData = null)
        {
            var result = new SQLResult<IpadDownDetailData>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        string filter = "";
                        // With no argument the filter is an empty string and is passed to
                        // ComEntityBase.Delete as is; the returned Data is then null.
                        if (_ipadDownDetailData == null)
                        {
                            filter = string.Format("");
                        }
                        else
                        {
                            // Removes every row of one device within one tenant, whatever its
                            // series or intType.
                            filter = string.Format(" iPadUid = '{0}' and TenantId = {1}", EscapeSql(_ipadDownDetailData.iPadUid), _ipadDownDetailData.TenantId);
                        }
                        ComEntityBase.Delete("t_ipad_down_detail", filter, trans);
                        trans.Commit();
                        result.Data = _ipadDownDetailData;
                    }
                    catch (Exception _ex)
                    {
                        result.ErrMessage = "error from _ipadDownDetail.Delete()" + _ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        private static string EscapeSql(string _value)
        {
            // Doubles each single quote, so O'Neil becomes O''Neil. Null passes through as null.
            return _value == null ? null : _value.Replace("'", "''");
        }

        /// <summary>
        /// 创建查询的SQL
        /// </summary>
        /// <param name="_ipadDownDetailQuery"></param>
        /// <returns></returns>
        private SQLStatementData GetSQL(IpadDownDetailQuery _ipadDownDetailQuery, DbConnection _conn)
        {
            string mSQL = string.Empty;

            // type "1" selects the custom-series query and "2" the category query; any other
            // value, including null, selects the intType 2 query.
            if (_ipadDownDetailQuery.type == "1")
            {
                mSQL = string.Format(m_padDownDetailSQLCustom);

            }
            else
                if (_ipadDownDetailQuery.type == "2")
                {
                    mSQL = string.Format(m_padDownDetailSQLOriginal);
                }
                else
                {
                    mSQL = string.Format(m_padDownDetailSQLCook);
                }
            var sqlFilter = GetFilter(_ipadDownDetailQuery, _conn); 
            var sqlState = new SQLStatementData();
            // The filter is joined with " and " because each base query already ends in an open ON
            // or WHERE condition.
            if (sqlFilter != null && !string.IsNullOrEmpty(sqlFilter.Where))
            {
                mSQL += " and " + sqlFilter.Where;
            }
            sqlState.SQL = mSQL;
            if (sqlFilter != null)
            {
                // Parameters are copied only when a filter object exists; otherwise they stay as
                // the new SQLStatementData left them.
                sqlState.Parameters = sqlFilter.Parameters;
            }

            return sqlState;
        }

        /// <summary>
        /// 建立查询条件的WHERE语句(不包含WHERE关键字)
        /// </summary>
        /// <param name="_ipadDownDetailQuery"></param>
        /// <returns></returns>
        private SQLFilterData GetFilter(IpadDownDetailQuery _ipadDownDetailQuery, DbConnection _conn)
        {
            if (_ipadDownDetailQuery == null) return null;


            var result = new SQLFilterData();
            var mStr = new StringBuilder();

            //自定义查询条件
            if (!string.IsNullOrEmpty(_ipadDownDetailQuery.Where))
            {
                // The caller's Where text is placed first, before the generated clauses.
                mStr.Append(_ipadDownDetailQuery.Where);
            }

            //租户Id
            if (_ipadDownDetailQuery.TenantId > 0)
            {
                // Only a positive tenant id adds a condition; zero or negative ids leave the
                // tenant unfiltered.
                mStr.Append(" and b.TenantId = " + _ipadDownDetailQuery.TenantId);
            }

            //ipad的唯一标识
            if (!string.IsNullOrEmpty(_ipadDownDetailQuery.iPadUid))
            {
                //ipad的唯一标识
                if (_ipadDownDetailQuery.Action == "like")
                {
                    // Action "like" prefixes the device id with AUTHPAY_ and matches by prefix.
                    // For example, device 42 gives b.iPadUid like 'AUTHPAY_42%'.
                    mStr.AppendFormat(" and b.iPadUid like 'AUTHPAY_{0}%'", _ipadDownDetailQuery.iPadUid);

                }
                else
                    if (_ipadDownDetailQuery.Action == "Pay")
                    {
                        // "Pay" and "all" build the same plain prefix match on the device id.
                        mStr.AppendFormat(" and b.iPadUid like '{0}%'", _ipadDownDetailQuery.iPadUid);
                    }
                    else
                        if (_ipadDownDetailQuery.Action == "all")
                        {
                            mStr.AppendFormat(" and b.iPadUid like '{0}%'", _ipadDownDetailQuery.iPadUid);
                        }
                        else
                        {
                            // Any other Action, including null, requires an exact device id.
                            mStr.Append(" and b.iPadUid = '" + _ipadDownDetailQuery.iPadUid + "'");
                        }


            }

            var strWhere = mStr.ToString();
            if (strWhere != "")
            {
                // Each generated clause starts with " and", so dropping the first four characters
                // removes that leading connector. For example, " and b.TenantId = 5" becomes "
                // b.TenantId = 5", and GetSQL then adds its own " and ".
                strWhere = strWhere.Substring(4);
            }

            result.Where = strWhere;
            return result;
        }

        /// <summary>
        /// 生成插入table的数据对象
        /// </summary>
        /// <param name="_ipadDownDetailData"></param>
        /// <param name="_row">尚未存储到数据库中的行对象</param>
        /// <returns></returns>
        private DataRow CreateSystemParmeRow(IpadDownDetailData _ipadDownDetailData, DbTransaction _trans, DataRow _row = null)
        {
            // Callers building a batch pass a row from their own table; single inserts and updates
            // let this method create one.
            if (_row == null)
            {
                _row = ComEntityBase.CreateRow("t_ipad_down_detail", _trans);
            }
            _row.SetValue("TenantId", _ipadDownDetailData.TenantId);
            _row.SetValue("iPadUid", _ipadDownDetailData.iPadUid);
            _row.SetValue("ch_seriesno", _ipadDownDetailData.ch_seriesno);
            // intType records which kind of number ch_seriesno holds: 0 for categories, 1 for
            // custom series, and 2 as read by GetSingseriesno.
            _row.SetValue("intType", _ipadDownDetailData.intType);

            return _row;
        }
        /// <summary>
        /// 生成插入表的数据对象集合
        /// </summary>
        /// <param name="_IpadDownDetailDataList"></param>
        /// <param name="_exFields"></param>
        /// <returns></returns>
        private DataTable CreateDownDetailTable(List<IpadDownDetailData> _IpadDownDetailDataList, string _exFields, DbTransaction _trans)
        {

            // The column layout is read from the database within the transaction, so the DataTable
            // matches t_ipad_down_detail.
            var table = ComEntityBase.GetTableStruct("t_ipad_down_detail", _trans);
            // A null list yields an empty table with the full column set, which SaveTable then
            // saves without rows.
            if (_IpadDownDetailDataList == null) return table;

            //移除不需要的字段
            SysTool.RemoveColumns(table, _exFields);
            foreach (var item in _IpadDownDetailDataList)
            {
                DataRow row = table.NewRow();
                // The row comes from this table's NewRow, so it is filled in place rather than
                // created afresh.
                row = CreateSystemParmeRow(item, _trans, row);
                row.SetValue("TenantId", item.TenantId);
                row.SetValue("iPadUid", item.iPadUid);
                // Rows are added in list order; nothing here drops duplicate device and series
                // pairs.
                table.Rows.Add(row);
            }
            return table;
        }
        #endregion
    }
}
