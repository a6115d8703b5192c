/*
 * Reads takeaway item mappings from the TakeawayItems table over a PostgreSQL connection and fills
 * each result with its matching local item record. SelectById, Select and SelectPage each open a
 * connection and ask GetSQL for the statement, which appends GetFilter's conditions and the
 * query's OrderBy. They then convert the rows through the m_saleOrderMapping aliases and hand the
 * entities to AttachItem. AttachItem looks the items up through ItemDao by ItemId and throws if
 * that lookup reports an error, so such failures end up in the caller's ErrMessage rather than
 * escaping. CreateTakeawayItemRow goes the other way, copying an entity's fields into a row.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Takeaway
{
    using Microsoft.Common;
    using Evmetor.Client.WinApps.POS.Common;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
    using Evmetor.Client.WinApps.POS.SmartLog;
    using Npgsql;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Text;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 外卖 DataAccessLayer
    /// </summary>
    public class TakeawayDao
    {
        #region 字段常量

        /// <summary>
        /// Column alias list passed to every row conversion; the table's Id column is exposed as
        /// TakeawayItemId, and the other columns keep their names.
        /// </summary>
        private string m_saleOrderMapping = "Id as TakeawayItemId,\r\n        TenantId as  TenantId,\r\n        BranchId as BranchId,\r\n        EItemId as EItemId,\r\n        EitemName as EitemName,\r\n        ItemId as ItemId,\r\n        Type as Type,\r\n        ECategoryName as ECategoryName,\r\n        ESpecId as ESpecId,\r\n        ESpecName as ESpecName,\r\n        ItemSpecId as ItemSpecId,\r\n        ItemSpecName as ItemSpecName";
        /// <summary>
        /// Every condition built by GetFilter is written against the alias a, so that alias must
        /// stay in this statement.
        /// </summary>
        private string m_saleOrderSQL = "select a.*\r\n        from TakeawayItems a ";
        #endregion 字段常量

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public TakeawayDao()
        {
        }

        /// <summary>
        /// 根据主键查询单条数据
        /// </summary>
        /// <param name="_takeawayItemQuery">查询条件</param>
        /// <returns>查询结果</returns>
        public SQLResult<TakeawayItemData> SelectById(TakeawayItemQuery _takeawayItemQuery)
        {
            SQLResult<TakeawayItemData> res = new SQLResult<TakeawayItemData>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    SQLStatementData stmtData = GetSQL(_takeawayItemQuery,conn);
                    DataRow row = ComEntityBase.Select(stmtData.SQL, stmtData.Parameters, conn).Row;
                    res.Data = Table.ConvertRowToData<TakeawayItemData>(row, m_saleOrderMapping);

                    // Items are attached only when a row was converted; an exception from
                    // AttachItem, including a rethrown ItemDao error, is caught below like a query
                    // failure.
                    if (res.Data != null)
                    {
                        this.AttachItem(_takeawayItemQuery, res.Data, null, conn);
                    }
                }
                catch (Exception ex)
                {
                    res.ErrMessage = "error from TakeawayDao.SelectById():" + ex.Message;
                    // Only this method logs its error; Select and SelectPage just set ErrMessage.
                    GLog.Instance.WriteLog(res.ErrMessage, GLogEnum._error);
                }
            }
            return res;
        }

        /// <summary>
        /// 根据查询条件查询返回多条数据
        /// </summary>
        /// <param name="_takeawayItemQuery">查询条件</param>
        /// <returns>查询结果</returns>
        public SQLResult<List<TakeawayItemData>> Select(TakeawayItemQuery _takeawayItemQuery)
        {
            SQLResult<List<TakeawayItemData>> res = new SQLResult<List<TakeawayItemData>>();

            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            using (conn)
            {
                try
                {
                    SQLStatementData stmtData = GetSQL(_takeawayItemQuery,conn);
                    DataTable dt = ComEntityBase.Select(stmtData.SQL, stmtData.Parameters, conn).Table;
                    res.Data = Table.ConvertTableToList<TakeawayItemData>(dt, m_saleOrderMapping);

                    // AttachItem returns at once for a null or empty list, so no item query runs
                    // when nothing matched.
                    this.AttachItem(_takeawayItemQuery, null, res.Data, conn);
                }
                catch (Exception ex)
                {
                    res.ErrMessage = "error from TakeawayDao.Select():" + ex.Message;
                }
            }

            return res;
        }

        /// <summary>
        /// 根据查询条件分页查询数据
        /// </summary>
        /// <param name="_takeawayItemQuery">查询条件</param>
        /// <returns>查询结果</returns>
        public PaginationResult<List<TakeawayItemData>> SelectPage(TakeawayItemQuery _takeawayItemQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<TakeawayItemData>> res = new PaginationResult<List<TakeawayItemData>>();

            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            using (conn)
            {
                try
                {
                    // A page size of 0 falls back to 7 rows; other values, negative ones included,
                    // are passed on unchanged.
                    if (_pageSize == 0)
                    {
                        _pageSize = 7;
                    }
                    SQLStatementData stmtData = GetSQL(_takeawayItemQuery,conn);
                    res = Entity.ConvertToPaginationResult<TakeawayItemData>(ComEntityNpgsql.SelectPage(stmtData.SQL, stmtData.Parameters, _pageIndex, _pageSize, _isGetRecCount, conn), m_saleOrderMapping, (List<CollapseData>)null);

                    this.AttachItem(_takeawayItemQuery, null, res.Data, conn);
                }
                catch (Exception ex)
                {
                    res.ErrMessage = "error from TakeawayDao.SelectPage():" + ex.Message;
                    // Adds the page arguments in effect when the failure happened, so a defaulted
                    // size shows as 7, not 0.
                    res.ErrMessage += string.Format("出错时的参数pageIndex[{0}]pageSize[{1}]", _pageIndex, _pageSize);
                }
            }

            return res;
        }

        /// <summary>
        /// 取查询SQL语句
        /// </summary>
        /// <param name="_takeawayItemQuery">查询条件</param>
        /// <returns>SQL语句</returns>
        private SQLStatementData GetSQL(TakeawayItemQuery _takeawayItemQuery, DbConnection _conn)
        {
            string sql="";
            // Action is read before any null check, so the query must not be null here; every
            // Action value takes the default branch and the base statement.
            switch (_takeawayItemQuery.Action)
            {
                default:
                    sql = m_saleOrderSQL;
                    break;
            }
            // GetFilter returns null only for a null query, and an empty Where when no condition
            // applies; either way no WHERE is added.
            SQLFilterData filterData = this.GetFilter(_takeawayItemQuery, _conn);
            if (filterData != null && !string.IsNullOrEmpty(filterData.Where))
            {
                sql += " WHERE " + filterData.Where;
            }
            if (_takeawayItemQuery != null && !string.IsNullOrEmpty(_takeawayItemQuery.OrderBy))
            {
                // OrderBy text goes into the SQL as given, after the WHERE clause.
                sql += " Order By " + _takeawayItemQuery.OrderBy;
            }
            SQLStatementData stmtData = new SQLStatementData();
            stmtData.SQL = sql;
            if (filterData != null)
            {
                stmtData.Parameters = filterData.Parameters;
            }

            return stmtData;
        }

        /// <summary>
        /// 创建过滤SQL语句
        /// </summary>
        /// <param name="_takeawayItemQuery">查询条件</param>
        /// <returns>过滤SQL语句</returns>
        private SQLFilterData GetFilter(TakeawayItemQuery _takeawayItemQuery, DbConnection _conn)
        {
            if (_takeawayItemQuery == null)
            {
                return null;
            }

            SQLFilterData filterData = new SQLFilterData();
            StringBuilder wb = new StringBuilder();
            if (!string.IsNullOrEmpty(_takeawayItemQuery.Where))
            {
                // The caller's raw Where text is added verbatim before the generated conditions
                // and is joined to them with and.
                wb.Append(" and " + _takeawayItemQuery.Where);
            }

            // Each ID condition is added only for a positive value, so 0 or a negative ID means no
            // filter on that column; each condition binds a named parameter.
            if (_takeawayItemQuery.TenantId > 0)
            {
                filterData.Parameters.Add(new NpgsqlParameter("@tenantId", _takeawayItemQuery.TenantId));
                wb.Append(" and a.tenantId = @tenantId");
            }
            if (_takeawayItemQuery.TakeawayItemId > 0)
            {
                filterData.Parameters.Add(new NpgsqlParameter("@takeawayItemId", _takeawayItemQuery.TakeawayItemId));
                wb.Append(" and a.id = @takeawayItemId");
            }
            if (_takeawayItemQuery.EItemId > 0)
            {
                filterData.Parameters.Add(new NpgsqlParameter("@eItemId", _takeawayItemQuery.EItemId));
                wb.Append(" and a.EItemId = @eItemId");
            }
            // The name filter is an exact match, not a pattern match.
            if (!string.IsNullOrEmpty(_takeawayItemQuery.EitemName))
            {
                filterData.Parameters.Add(new NpgsqlParameter("@eitemName", _takeawayItemQuery.EitemName));
                wb.Append(" and a.EitemName = @eitemName");
            }
            if (_takeawayItemQuery.ItemId > 0)
            {
                filterData.Parameters.Add(new NpgsqlParameter("@itemId", _takeawayItemQuery.ItemId));
                wb.Append(" and a.ItemId = @itemId");
            }
            if (_takeawayItemQuery.Type != 0)
            {
                // Type is cast to int and written into the SQL text as a quoted literal instead of
                // a parameter; a Type of 0 adds no condition.
                wb.AppendFormat(" and a.Type = '{0}' ", (int)_takeawayItemQuery.Type);
            }
            string filter = wb.ToString();
            if (filter != "")
            {
                // Every fragment starts with " and ", so dropping the first four characters
                // removes the leading and: " and a.id = @takeawayItemId" becomes " a.id =
                // @takeawayItemId", and the remaining space separates it from WHERE.
                filter = filter.Substring(4);
            }
            // With no conditions this is the empty string, which GetSQL treats as no filter.
            filterData.Where = filter;

            return filterData;
        }

        /// <summary>
        /// 创建DataRow
        /// </summary>
        /// <param name="_takeawayItemData">数据实体</param>
        /// <param name="_exFields">扩展字段集合</param>
        /// <param name="_conn">数据库连接</param>
        /// <param name="_trans">数据库事务</param>
        /// <returns>结果</returns>
        private DataRow CreateTakeawayItemRow(TakeawayItemData _takeawayItemData, string _exFields, SqlConnection _conn, DbTransaction _trans)
        {
            // Builds the row from the BillInfo table and the entity's AuxData.Fields using a
            // SqlConnection and transaction, unlike the Npgsql connections the select methods use.
            DataRow row = ComEntityBase.CreateRow( "BillInfo", _takeawayItemData.AuxData.Fields, _conn, _trans);
            SysTool.RemoveColumns(row.Table, _exFields);
            Table.SetValue(row, "Id", _takeawayItemData.TakeawayItemId);
            Table.SetValue(row, "TenantId", _takeawayItemData.TenantId);
            Table.SetValue(row, "BranchId", _takeawayItemData.BranchId);
            Table.SetValue(row, "EItemId", _takeawayItemData.EItemId);
            Table.SetValue(row, "EitemName", _takeawayItemData.EitemName);
            Table.SetValue(row, "ItemId", _takeawayItemData.ItemId);
            Table.SetValue(row, "Type", _takeawayItemData.Type);
            // ECategoryName, ESpecId, ESpecName and ItemSpecName are written as empty strings when
            // null; ItemSpecId and the earlier values are written as they are.
            Table.SetValue(row, "ECategoryName", _takeawayItemData.ECategoryName ?? "");
            Table.SetValue(row, "ESpecId", _takeawayItemData.ESpecId ?? "");
            Table.SetValue(row, "ESpecName", _takeawayItemData.ESpecName ?? "");
            Table.SetValue(row, "ItemSpecId", _takeawayItemData.ItemSpecId);
            Table.SetValue(row, "ItemSpecName", _takeawayItemData.ItemSpecName ?? "");

            return row;
        }

        /// <summary>
        /// 挂接信息
        /// </summary>
        /// <param name="_takeawayItemQuery">查询条件</param>
        /// <param name="_takeawayItemData">单条数据</param>
        /// <param name="_takeawayItemList">数据列表</param>
        /// <param name="_conn">连接</param>
        public void AttachItem(TakeawayItemQuery _takeawayItemQuery, TakeawayItemData _takeawayItemData, List<TakeawayItemData> _takeawayItemList, DbConnection _conn)
        {
            // There is nothing to attach when there is no single entity and the list is null or
            // empty.
            if (_takeawayItemData == null && (_takeawayItemList == null || _takeawayItemList.Count == 0))
            {
                return;
            }
            // A single entity takes precedence: when _takeawayItemData is set, the list argument
            // is ignored.
            string itemIds = string.Empty;
            //获取itemId
            if (_takeawayItemData != null)
            {
                itemIds = _takeawayItemData.ItemId.ToString();
            }
            else
            {
                //对象转成id字符串：1,2
                itemIds = Entity.GetIDS<TakeawayItemData>(_takeawayItemList, "ItemId");
            }
            //查询菜品
            ItemQuery itemQuery = new ItemQuery();
            // The tenant for the item lookup comes from the query, so _takeawayItemQuery must not
            // be null even when entities are passed.
            itemQuery.TenantId = _takeawayItemQuery.TenantId;
            itemQuery.TenantCode = _takeawayItemQuery.TenantCode;
            itemQuery.IsAttachChildItem = "0";
            itemQuery.IsAttachProperty = "0";
            itemQuery.ItemIds = itemIds;           
            ItemDao imDao = new ItemDao();
            SQLResult<List<ItemData>> result = imDao.Select(itemQuery);
            // An ItemDao error message is turned into an exception so that the calling select
            // method's catch records it.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                throw new Exception(result.ErrMessage);
            }
            List<ItemData> itemDataList = result.Data;
            if (_takeawayItemData != null)
            {
                // The single entity gets the first returned item without comparing TenantId or
                // ItemId, or null when none came back.
                _takeawayItemData.ItemData = itemDataList == null ? null : itemDataList.FirstOrDefault();
            }
            else
            {
                // When the lookup returns nothing, list entries keep whatever ItemData they
                // already had.
                if (itemDataList != null && itemDataList.Any())
                {
                    _takeawayItemList.ForEach(f =>
                    {
                        // Each entry takes the first item matching both its TenantId and ItemId,
                        // or null if none matches; entries sharing an ItemId share that item
                        // object.
                        f.ItemData = itemDataList.Where(p => p.TenantId == f.TenantId && p.ItemId == f.ItemId).FirstOrDefault();
                    });
                }
            }
        }
        #endregion 分页查询
    }
}
