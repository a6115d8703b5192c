/*
 * Applies pushed item data, received as JSON objects, to the database: it adds items with their
 * package-group, detail and sale-time rows, updates items and their detail rows, and deletes items
 * with their detail rows. AddItems and UpdateItems each open one Npgsql connection and
 * transaction, turn the JSON into DataTables through DownDataDao or CreateItemDetailDataTable, and
 * commit only after every table is written; otherwise they log, roll back and rethrow. UpdateItem
 * and UpdateItemDetails join a transaction they are given and rethrow its errors, or else open,
 * commit and dispose their own.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push
{
    public class PushItemsbuffDao : PushBasebuffDao
    {
        /// <summary>
        /// Builds the Items, package-group, detail and sale-time DataTables from the JSON,
        /// receiving the current transaction on each call.
        /// </summary>
        DownDataDao m_downDataDao = new DownDataDao();
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="items"></param>
        public void AddItems(List<JObject> items)
        {
            // Every table in the batch goes through this one transaction, so a failure in any
            // SaveTable leaves none of the batch written.
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            using (var trans = conn.BeginTransaction())
            {
                try
                {
                    #region 1.0 优化多个sql insert为一个
                    // Every item goes into the items table whatever its type; the child tables
                    // below take rows only from matching items.
                    ComEntityBase.SaveTable(m_downDataDao.CreateItemDataTable(items, trans), trans);//品项
                    // Only items whose trimmed ItemType is "1" qualify, so " 1 " matches and a
                    // missing ItemType does not; such items must carry an ItemPackageGroups key,
                    // since its value is read with ToString directly.
                    var itemPackageGroups = items.Where(f => ConvertJTokenToStr(f["ItemType"]).Trim() == "1" && !string.IsNullOrWhiteSpace(f["ItemPackageGroups"].ToString())).Select(v => v["ItemPackageGroups"])?.ToList();
                    if (itemPackageGroups.Count > 0) //品项套餐
                    {
                        ComEntityBase.SaveTable(m_downDataDao.CreateItemPackageGroups(itemPackageGroups, trans), trans);
                    }

                    var itemDetails = items.Where(f => ConvertJTokenToStr(f["ItemType"]).Trim() == "1" && !string.IsNullOrWhiteSpace(f["ItemDetail"].ToString())).Select(v => v["ItemDetail"])?.ToList();
                    if (itemDetails.Count > 0)//品项子项
                    {
                        ComEntityBase.SaveTable(m_downDataDao.CreateItemDetailTable(itemDetails, trans), trans);
                    }
                    // Sale times depend on IsLimitSaleTime alone, not on ItemType: "1" or "Y"
                    // after trimming qualifies, while lowercase "y" does not because the
                    // comparison is case-sensitive.
                    var itemSaleTimes = items.Where(f => (ConvertJTokenToStr(f["IsLimitSaleTime"]).Trim() == "1"|| ConvertJTokenToStr(f["IsLimitSaleTime"]).Trim() == "Y") && !string.IsNullOrWhiteSpace(f["ItemSaleTime"].ToString())).Select(v => v["ItemSaleTime"])?.ToList();
                    if (itemSaleTimes.Count > 0)//品项售卖时段
                    {
                        ComEntityBase.SaveTable(m_downDataDao.CreateItemSaleTimes(itemSaleTimes, trans), trans);
                    }
                    #endregion

                    trans.Commit();
                }
                catch(Exception ex)
                {
                    // The error is logged before rollback and then rethrown, so the caller learns
                    // that the batch failed.
                    SmartLog.GLog.Instance.WriteLog("推送写入品项数据异常:" +ex.Message, SmartLog.GLogEnum._错误日志);
                    if (trans != null) { trans.Rollback(); }
                    throw ex;
                }
                finally { if (trans != null) { trans.Dispose(); conn.Dispose(); } }
            }
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="list"></param>
        public void UpdateItems(List<JObject> list)
        {
            // Updates existing item rows one at a time, then replaces the detail rows of type 1
            // items, all in one transaction.
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            using (var trans = conn.BeginTransaction())
            {
                try
                {
                    DataTable dt = m_downDataDao.CreateItemDataTable(list, trans);
                    foreach (DataRow dr in dt.Rows)
                    {
                        // UpdateItem gets the shared transaction, so a failure there is thrown
                        // instead of becoming an ErrMessage, and the catch below rolls everything
                        // back.
                        UpdateItem(dr, trans);
                    }

                    // Unlike AddItems, this reads ItemType with ToString directly, so every object
                    // in the list must carry an ItemType key.
                    List<JObject> _itemDetails = list.Where(f => f["ItemType"].ToString().Trim() == "1" && !string.IsNullOrWhiteSpace(f["ItemDetail"].ToString())).ToList();
                    if (_itemDetails.Count > 0)
                    {
                        _itemDetails.ForEach(item =>
                        {
                            //套餐的款号 有多少个统一删除
                            List<JObject> _custItem = JsonConvert.DeserializeObject<List<JObject>>(item["ItemDetail"].ToString());
                            // Old detail rows are cleared by the ItemId of the first entry only,
                            // which presumes all entries share one parent; e.g. entries for ItemId
                            // 7 clear every row with itemid '7', and then each entry is inserted
                            // again.
                            if (_custItem.Count > 0)
                            {
                                // Rows of the logged-in tenant and rows with tenant 0 are both
                                // cleared; a single quote in the id is doubled to stay inside the
                                // SQL literal, e.g. a'b becomes a''b.
                                string _custSql_1 = $"(tenantId={SysEnvironment.LoginData.OperatorData.TenantId} or tenantId=0) and itemid='{_custItem[0]["ItemId"].ToString().Replace("'", "''")}'";
                                ComEntityBase.Delete("ItemDetail", _custSql_1, trans);
                            }
                            // The shared transaction is passed, so these rows commit or roll back
                            // with the item update.
                            UpdateItemDetails(_custItem, trans);
                        });
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    errorLog(ex);
                    if (trans != null) { trans.Rollback(); }
                    throw ex;
                }
                finally { if (trans != null) { trans.Dispose(); conn.Dispose(); } }
            }
        }

        /// <summary>
        /// Runs in the transaction that WithSqliteTrans hands to the lambda; for each item it
        /// removes the Items row by Id and every ItemDetail row whose itemid equals that Id.
        /// </summary>
        public void DeleteItems(List<JObject> list)
        {
            try
            {
                WithSqliteTrans(trans =>
                {
                    foreach (JObject item in list)
                    {
                        DeleteDataById("Items", item["Id"].ToString(), trans);
                        //删除套餐的款号
                        string _custSql_2 = $"(tenantId={SysEnvironment.LoginData.OperatorData.TenantId} or tenantId=0) and itemid='{item["Id"].ToString().Replace("'", "''")}'";
                        ComEntityBase.Delete("ItemDetail", _custSql_2, trans);
                    }
                });
            }
            catch (Exception ex)
            {
                errorLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 新增品项子项
        /// </summary>
        /// <param name="items"></param>
        /// <param name="_trans"></param>
        [Obsolete("弃用", true)]
        public void AddItemDetails(List<JObject> items, NpgsqlTransaction _trans = null)
        {
            // Obsolete with the error flag set, so any call to this method fails to compile; like
            // the helpers below, it owns a transaction only when none is passed in.
            bool isLocalTrans = false;
            NpgsqlConnection _conn = null;
            if (_trans == null)//如果没有事务上下文，则本地创建
            {
                _conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = _conn.BeginTransaction();
                isLocalTrans = true;
            }
            try
            {
                foreach (var _obj in items)
                {
                    ComEntityBase.SaveTable(CreateItemDetailDataTable(_obj, _trans), _trans);
                }
                if (isLocalTrans)
                {
                    if (isLocalTrans) { _trans.Commit(); }
                }
            }
            catch (Exception ex)
            {

                if (_trans != null) { _trans.Rollback(); }
                throw ex;
            }
            finally
            {
                if (_trans != null && isLocalTrans) { _trans.Dispose(); _conn.Dispose(); }
            }
        }

        /// <summary>
        /// Replaces each detail row by its Id, deleting the old row and inserting a fresh one, so
        /// an entry acts as an upsert; an empty list writes nothing and returns an empty Data list.
        /// </summary>
        public SQLResult<List<JObject>> UpdateItemDetails(List<JObject> _items, NpgsqlTransaction _trans = null)
        {
            var result = new SQLResult<List<JObject>>();
            bool isLocalTrans = false;
            NpgsqlConnection _conn = null;
            if (_trans == null)//如果没有事务上下文，则本地创建
            {
                _conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = _conn.BeginTransaction();
                isLocalTrans = true;
            }
            try
            {
                foreach (var _obj in _items)
                {
                    // The delete matches on Id alone, with no tenant filter, while the inserted
                    // row takes the logged-in tenant.
                    string _sql = $"Id='{_obj["Id"].ToString().Replace("'", "''")}'";
                    ComEntityBase.Delete("ItemDetail", _sql, _trans);
                    ComEntityBase.SaveTable(CreateItemDetailDataTable(_obj, _trans), _trans);
                }
                if (isLocalTrans)
                {
                    _trans.Commit();
                }
                // Data is set only after the loop and the commit succeed, so a handled failure
                // returns ErrMessage and no data.
                result.Data = _items;
            }
            catch (Exception ex)
            {
                // Errors come back in ErrMessage; with a caller's transaction they are thrown,
                // so that the caller rolls back.
                if (!isLocalTrans) { throw; }
                if (_trans != null) { _trans.Rollback(); }
                result.ErrMessage = ("error from PushItemsbuffDao.UpdateItemDetails()" + ex.Message);
            }
            finally
            {
                if (_trans != null && isLocalTrans) { _trans.Dispose(); _conn.Dispose(); }
            }
            return result;
        }

        /// <summary>
        /// 更新品项
        /// </summary>
        /// <param name="_item"></param>
        /// <param name="_trans"></param>
        private SQLResult<JObject> UpdateItem(DataRow _item, NpgsqlTransaction _trans = null)
        {
            var result = new SQLResult<JObject>();
            bool isLocalTrans = false;
            NpgsqlConnection _conn = null;
            if (_trans == null)//如果没有事务上下文，则本地创建
            {
                _conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = _conn.BeginTransaction();
                isLocalTrans = true;
            }
            try
            {
                // The row is matched by Id and by SysEnvironment.TenantData.TenantId, whereas the
                // inserts in this file take TenantId from LoginData.OperatorData.
                string _sql = $"Id='{_item["Id"].ToString().Replace("'", "''")}' and tenantid='{SysEnvironment.TenantData.TenantId}'";
                ComEntityBase.Update(_item, _sql, _trans);
                if (isLocalTrans)
                {
                    _trans.Commit();
                }
            }
            catch (Exception ex)
            {
                // With a caller's transaction the exception propagates so the caller can roll
                // back; only a local transaction is rolled back here and reported in ErrMessage.
                if (!isLocalTrans) { throw; }
                if (_trans != null) { _trans.Rollback(); }
                result.ErrMessage = ("error from PushItemsbuffDao.UpdateItem()" + ex.Message);
            }
            finally
            {
                if (_trans != null && isLocalTrans) { _trans.Dispose(); _conn.Dispose(); }
            }
            return result;
        }

        /// <summary>
        /// Builds a one-row ItemDetail table from a JSON detail entry, or a table with the same
        /// columns and no rows when the entry is null.
        /// </summary>
        public DataTable CreateItemDetailDataTable(JObject _obj, NpgsqlTransaction trans)
        {
            DataTable dt = ComEntityBase.GetTableStruct("ItemDetail", trans);
            try
            {
                if (_obj == null) { return dt; }

                DataRow dr = dt.NewRow();
                // Id, ItemId, DetailItemId and Qty are copied as strings, and a missing key
                // throws, which is logged and rethrown; TenantId comes from the logged-in
                // operator, not from the JSON.
                Table.SetValue(dr, "Id", _obj["Id"].ToString());
                Table.SetValue(dr, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
                Table.SetValue(dr, "ItemId", _obj["ItemId"].ToString());
                Table.SetValue(dr, "DetailItemId", _obj["DetailItemId"].ToString());
                Table.SetValue(dr, "Qty", _obj["Qty"].ToString());
                dt.Rows.Add(dr);
            }
            catch (Exception ex)
            {
                errorLog(ex);
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// 查询该品项是否为上架 、未停售状态
        /// </summary>
        /// <param name="_item"></param>
        /// <param name="_trans"></param>
        public void CheckItemStatus(JObject _item, NpgsqlTransaction _trans)
        {
            var result = new SQLResult<JObject>();
            bool isLocalTrans = false;
            NpgsqlConnection _conn = null;
            if (_trans == null)//如果没有事务上下文，则本地创建
            {
                _conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = _conn.BeginTransaction();
                isLocalTrans = true;
            }
            try
            {
                // Loads the stored item by its numeric Id, and when its IsDisabled is "1" and the
                // pushed Status is also "1", deletes this item's selloff rows for the tenant.
                string sql = $"itemid='{_item["Id"].ToString().Replace("'", "''")}' and tenantid='{SysEnvironment.TenantData.TenantId}'";
                var dao = new ItemDao();
                // Convert.ToInt64 throws for a non-numeric Id such as "A12", and that lands in the
                // catch like any other failure.
                var query = new ItemQuery() { ItemId = Convert.ToInt64(_item["Id"].ToString()), TenantId = SysEnvironment.LoginData.OperatorData.TenantId };
                var model = dao.SelectById(query);
                if (model.Data.IsDisabled.Equals("1") && _item["Status"].ToString().Equals("1"))//停售且上架的 下架
                {
                    ComEntityBase.Delete("selloff", sql, _trans);
                }
                if (isLocalTrans)
                {
                    _trans.Commit();
                }
                result.Data = _item;
            }
            catch (Exception ex)
            {
                if (_trans != null) { _trans.Rollback(); }
                result.ErrMessage = ("error from PushItemsbuffDao.CheckItemStatus()" + ex.Message);
            }
            finally
            {
                if (_trans != null && isLocalTrans) { _trans.Dispose(); _conn.Dispose(); }
            }
        }


        /// <summary>
        /// Maps a missing token to an empty string, so the AddItems filters can call Trim without a
        /// null check.
        /// </summary>
        private string ConvertJTokenToStr(JToken jToken)
        {
            string str = "";
            if (jToken != null)
            {
                str = jToken.ToString();
            }
            return str;
        }

        private short ConvertJTokenToShort(JToken jToken)
        {
            short short_int = 0;
            if (jToken != null)
            {
                if (!string.IsNullOrEmpty(jToken.ToString()))
                {
                    if (jToken.ToString().ToLower() == "true")
                    { short_int = (short)1; }
                    else if (jToken.ToString().ToLower() == "false") { short_int = (short)0; }
                    else
                    {
                        Int16.TryParse(jToken.ToString(), out short_int);
                    }
                }
            }
            return short_int;
        }

        private decimal ConvertJTokenToDecimal(JToken jToken)
        {
            decimal d = default(decimal);
            if (jToken != null)
            {
                if (!string.IsNullOrEmpty(jToken.ToString()))
                {
                    decimal.TryParse(jToken.ToString(), out d);
                }
            }
            return d;
        }

        private long ConvertJTokenToLong(JToken jToken)
        {
            long _long = 0;
            if (jToken != null)
            {
                if (!string.IsNullOrEmpty(jToken.ToString()))
                {
                    Int64.TryParse(jToken.ToString(), out _long);
                }
            }
            return _long;
        }

        private string ConvertJTokenToDateTime(JToken jToken)
        {
            string str = "";
            if (jToken != null)
            {
                if (!string.IsNullOrEmpty(jToken.ToString()))
                {
                    str = jToken.ToObject<DateTime>().ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            return str;
        }
    }
}
