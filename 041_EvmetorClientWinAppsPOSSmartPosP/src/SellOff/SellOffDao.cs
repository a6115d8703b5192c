/*
 * Reads and writes per-item sell-off records, each an item id with a remaining quantity, in the
 * local PostgreSQL sellOff table, and pushes changes to two remote endpoints in the background.
 * Queries start from a fixed SELECT that joins sellOff to Items; GetSQL and GetFilter add a WHERE
 * clause, and the alias list maps the result columns onto SellOffData. Each write opens its own
 * connection and transaction, builds rows with CreateSellOffRow or CreateSellOffTable or formats
 * raw SQL text, and then commits. Each method returning an SQLResult catches exceptions and
 * reports them in ErrMessage instead of throwing, so callers must check that field.
 * InitScanSellOff loads the tenant's records and passes them to AddScanSellOff, which posts them
 * on a background task.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.SellOff;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SellOff
{
    /// <summary>
    /// Keeps no connection or transaction between calls; every database method opens and disposes
    /// its own, so calls do not share state beyond the two SQL string fields.
    /// </summary>
    public class SellOffDao
    {
        /// <summary>
        /// Alias list handed to the Table conversion helpers with each query result; it pairs
        /// database columns with SellOffData property names, such as remainingQty with
        /// RemainQuantity and operationLog with Memo.
        /// </summary>
        string m_sellOffMapping = @"
        tenantId as tenantId,
        itemId as itemId,
        itemName as ItemName,
        remainingQty as RemainQuantity,
        operationLog as Memo,
        createTime as CreateTime,
        updateTime as UpdateTime";

        /// <summary>
        /// Base query for both select methods; the INNER JOIN drops any sell-off row whose item has
        /// no Items row for the same tenant, and it adds the item's name, disabled flag and
        /// mnemonic. GetSQL appends the WHERE clause to this text.
        /// </summary>
        string m_sellOffSQL = @"select a.*,
        b.Name as ItemName,
        b.IsDisabled as IsDisabled,
        b.mnemonic as itemMnemonic
        from sellOff a
        INNER JOIN Items b on a.tenantid=b.tenantid and a.itemId = b.id ";

        #region 查询

        /// <summary>
        /// 查询SellOffData
        /// </summary>
        /// <param name="_sellOffQuery"></param>
        /// <returns></returns>
        public SQLResult<SellOffData> SelectById(SellOffQuery _sellOffQuery)
        {
            SQLResult<SellOffData> rlt = new SQLResult<SellOffData>();
            // The connection is obtained outside the try block, so an exception while opening it
            // reaches the caller instead of being placed in ErrMessage.
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                // A null query produces no filter, so the base join is run without a WHERE clause.
                SQLStatementData sql = GetSQL(_sellOffQuery, conn);
                // Only the single Row member of the result is converted, so the query should be
                // narrow enough, for example by ItemId, to select the intended record.
                DataRow dr = ComEntitySQL.Select(sql.SQL, sql.Parameters, conn).Row;
                rlt.Data = Table.ConvertRowToData<SellOffData>(dr, m_sellOffMapping);
            }
            catch (Exception ex)
            {
                rlt.ErrMessage = "error from SellOff.SelectById():" + ex.Message;
            }
            finally
            {
                // Disposed in finally so the connection is released on both the success path and
                // the error path.
                conn.Dispose();
            }

            return rlt;
        }

        /// <summary>
        /// 查询SellOffData的集合
        /// </summary>
        /// <param name="_sellOffQuery"></param>
        /// <returns></returns>
        public SQLResult<List<SellOffData>> Select(SellOffQuery _sellOffQuery)
        {
            SQLResult<List<SellOffData>> rlt = new SQLResult<List<SellOffData>>();
            NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                SQLStatementData sql = GetSQL(_sellOffQuery, conn);
                // The whole result table is converted, one SellOffData per returned row.
                DataTable dt = ComEntityNpgsql.Select(sql.SQL, sql.Parameters, conn).Table;
                rlt.Data = Table.ConvertTableToList<SellOffData>(dt, m_sellOffMapping);
            }
            catch (Exception ex)
            {
                rlt.ErrMessage = "error from SellOff.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return rlt;
        }
        #endregion

        #region 增删改查
        /// <summary>
        /// 批量保存数据
        /// </summary>
        /// <param name="_sellOffList"></param>        
        public SQLResult<List<SellOffData>> InsertBatch(List<SellOffData> _sellOffList)
        {
            SQLResult<List<SellOffData>> rlt = new SQLResult<List<SellOffData>>();
            // The commit happens only after the save succeeds; on an exception the transaction is
            // disposed without a commit, so Npgsql rolls back everything written in this call.
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
                try
                {
                    // Builds an in-memory table shaped like SellOff from the database schema; no
                    // excluded-field list is passed.
                    DataTable dt = CreateSellOffTable(_sellOffList, "", trans);
                    ComEntityBase.SaveTable(dt, trans);

                    trans.Commit();
                    // On success, Data is the caller's own list, returned unchanged.
                    rlt.Data = _sellOffList;
                }
                catch (Exception ex)
                {
                    rlt.ErrMessage = "error from SellOff.InsertBatch()" + ex.Message;
                }
                finally
                {
                    trans?.Dispose();
                    conn.Dispose();
                }

            return rlt;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="_sellOffData"></param>        
        public SQLResult<SellOffData> Insert(SellOffData _sellOffData)
        {
            SQLResult<SellOffData> rlt = new SQLResult<SellOffData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
                try
                {
                    // With no row supplied, CreateSellOffRow asks for a fresh SellOff row, fills
                    // it and sets Revision to 0.
                    DataRow dr = CreateSellOffRow(_sellOffData, _trans: trans);
                    ComEntityNpgsql.Insert(dr, trans);

                    trans.Commit();
                    rlt.Data = _sellOffData;
                }
                catch (Exception ex)
                {
                    rlt.ErrMessage = "error from SellOff.Insert()" + ex.Message;
                }
                finally
                {
                    trans?.Dispose();
                    conn.Dispose();
                }

            return rlt;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="_sellOffData"></param>        
        public SQLResult<SellOffData> Update(SellOffData _sellOffData)
        {
            SQLResult<SellOffData> rlt = new SQLResult<SellOffData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
                try
                {
                    // The condition matches on itemId alone, with no tenantId term; for example,
                    // ItemId 42 gives "itemId = 42".
                    string where = string.Format("itemId = {0}", _sellOffData.ItemId);
                    // The row carries every column that CreateSellOffRow sets, including
                    // CreateTime and Revision 0, so those values are written as part of the update
                    // as well.
                    DataRow dr = CreateSellOffRow(_sellOffData, _trans: trans);
                    ComEntityBase.Update(dr, where, trans);

                    trans.Commit();
                    rlt.Data = _sellOffData;
                }
                catch (Exception ex)
                {
                    rlt.ErrMessage = "error from SellOff.Update()" + ex.Message;
                }
                finally
                {
                    trans?.Dispose();
                    conn.Dispose();
                }

            return rlt;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="_sellOffData"></param>
        public SQLResult<SellOffData> Delete(SellOffData _sellOffData = null)
        {
            SQLResult<SellOffData> rlt = new SQLResult<SellOffData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
                try
                {
                    string where = "";
                    // Without a record the condition passed to Delete is an empty string; with one
                    // it targets that item's id, for example " itemId = 42".
                    if (_sellOffData == null)
                        where = string.Format("");
                    else
                        where = string.Format(" itemId = {0}", _sellOffData.ItemId);

                    ComEntityBase.Delete("sellOff", where, trans);
                    trans.Commit();

                    // Data is the argument itself, so it stays null when the method is called
                    // without a record.
                    rlt.Data = _sellOffData;
                }
                catch (Exception ex)
                {
                    rlt.ErrMessage = "error from SellOff.Delete()" + ex.Message;
                }
                finally
                {
                    trans?.Dispose();
                    conn.Dispose();
                }

            return rlt;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="_sellOffList"></param>
        public SQLResult<List<SellOffData>> Delete(List<SellOffData> _sellOffList)
        {
            SQLResult<List<SellOffData>> rlt = new SQLResult<List<SellOffData>>();

            // A null or empty list returns at once with no database access, no Data and no
            // ErrMessage.
            if (_sellOffList == null || _sellOffList.Count <= 0)
                return rlt;

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
                try
                {
                    string where = "";
                    // Ids are de-duplicated before joining; records with ItemId 5, 7 and 5 give "
                    // itemId in (5,7)".
                    var items = string.Join(",", _sellOffList.Select(f => f.ItemId).Distinct().ToArray());
                    where = string.Format(" itemId in ({0})", items);

                    ComEntityBase.Delete("sellOff", where, trans);
                    trans.Commit();

                    rlt.Data = _sellOffList;
                }
                catch (Exception ex)
                {
                    rlt.ErrMessage = "error from SellOff.Delete()" + ex.Message;
                }
                finally
                {
                    trans?.Dispose();
                    conn.Dispose();
                }

            return rlt;
        }

        /// <summary>
        /// 更新商品沽清数量和商品数据
        /// </summary>
        /// <param name="_itemData"></param>
        /// <param name="_stockQuantity"></param>
        /// <param name="_remainQuantity"></param>
        /// <param name="_isDisabled"></param>
        /// <returns></returns>
        public SQLResult<ItemData> UpdateQuantityBySaleQuantity(ItemData _itemData, decimal _stockQuantity, decimal _remainQuantity, string _isDisabled)
        {
            // Data is preset to the input item, so on failure the caller still gets the unchanged
            // item together with ErrMessage.
            SQLResult<ItemData> rlt = new SQLResult<ItemData>() { Data = _itemData };
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
                try
                {
                    var updatetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The sellOff update and the items update share one transaction, so either
                    // both are committed or neither is.
                    string sqlUpdate = string.Format("update sellOff set remainingQty={0}, updateTime='{1}' where itemId={2}", _remainQuantity, updatetime, _itemData.ItemId);
                    ComEntityBase.Execute(sqlUpdate, trans);
                    // _isDisabled is placed into the SQL text without quotes, so it must already
                    // be a literal that the isDisabled column accepts.
                    string sqlUpdateItem = string.Format("update items set isDisabled={0}, updateTime='{1}' where Id={2}", _isDisabled, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), _itemData.ItemId);
                    ComEntityBase.Execute(sqlUpdateItem, trans);
                    trans.Commit();

                    // The in-memory item is changed only after the commit succeeds; LimitQuantity
                    // receives the new remaining quantity, and StockQty is set only here, not in
                    // the database.
                    _itemData.StockQty = _stockQuantity;
                    _itemData.LimitQuantity = _remainQuantity;
                    _itemData.IsDisabled = _isDisabled;
                    rlt.Data = _itemData;
                }
                catch (Exception ex)
                {
                    rlt.ErrMessage = "error from SellOff.UpdateQuantityBySaleQuantity()" + ex.Message;
                }
                finally
                {
                    trans?.Dispose();
                    conn.Dispose();
                }
            return rlt;
        }

        /// <summary>
        /// 更新商品沽清数量(批量)
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> UpdateQuantityBatch(List<SaleItemData> saleItemDatas, List<SellOffData> sellOffData)
        {
            SQLResult<bool> rlt = new SQLResult<bool>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
                try
                {
                    // SysEnvironment.WorkTime supplies the timestamp text here, while the other
                    // update methods format DateTime.Now.
                    var updatetime = SysEnvironment.WorkTime;

                    // Each template ends with a semicolon so that many statements can be
                    // concatenated and sent in one Execute call.
                    const string updatesellsql = @"update sellOff set remainingQty={0}, updateTime='{1}' where itemId={2};";

                    const string updateitemsql = @"update items set isDisabled={0}, updateTime='{1}' where Id={2};";

                    string sqlUpdate = string.Empty;
                    bool hasdata = false;
                    SellOffData selloffdata = null;
                    // Each sale line is matched to the first sell-off record with the same ItemId,
                    // and its quantity is subtracted from that in-memory record; remaining 10 with
                    // a sale of 3 writes 7. Sale lines with no record are skipped.
                    foreach (var saleItem in saleItemDatas)
                    {
                        selloffdata = sellOffData.Find(f => f.ItemId == saleItem.ItemId);
                        if (selloffdata != null)
                        {
                            // Repeated sale lines for one item subtract cumulatively from the same
                            // object: 10, then sales of 3 and 2, gives statements writing 7 and
                            // then 5. The caller's records are changed in place before anything is
                            // executed.
                            selloffdata.RemainQuantity -= saleItem.SaleQuantity;
                            sqlUpdate += string.Format(updatesellsql, selloffdata.RemainQuantity, updatetime, selloffdata.ItemId);
                            // The item's disabled flag is written again from the sell-off record's
                            // IsDisabled, alongside the new timestamp.
                            sqlUpdate += string.Format(updateitemsql, selloffdata.IsDisabled, updatetime, selloffdata.ItemId);
                            if (!hasdata)
                                hasdata = true;
                        }
                    }
                    // When no sale line matched, nothing is executed, but the empty transaction is
                    // still committed.
                    if (hasdata)
                        ComEntityBase.Execute(sqlUpdate, trans);

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    rlt.ErrMessage = "error from SellOff.UpdateQuantityBatch()" + ex.Message;
                }
                finally
                {
                    trans?.Dispose();
                    conn.Dispose();
                }
            return rlt;
        }

        /// <summary>
        /// 更新商品是否禁用
        /// </summary>
        /// <param name="_itemId"></param>
        /// <param name="_isDisabled"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateDisabled(long _itemId, string _isDisabled)
        {
            // Data stays false unless the update commits.
            SQLResult<bool> rlt = new SQLResult<bool>() { Data = false };
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
                try
                {
                    var updatetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string sqlUpdateItem = string.Format("update items set isDisabled={0}, updateTime='{1}' where Id={2}", _isDisabled, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), _itemId);
                    ComEntityBase.Execute(sqlUpdateItem, trans);
                    trans.Commit();

                    rlt.Data = true;
                }
                catch (Exception ex)
                {
                    rlt.ErrMessage = "error from SellOff.UpdateDisabled()" + ex.Message;
                }
                finally
                {
                    trans?.Dispose();
                    conn.Dispose();
                }
            return rlt;
        }

        /// <summary>
        /// 初始化扫码点餐沽清数据
        /// </summary>
        public void InitScanSellOff()
        {
            try
            {
                // Only TenantId is set, so the other filter fields keep their defaults and every
                // record of the logged-in tenant is selected.
                var query = new SellOffQuery()
                {
                    TenantId = SysEnvironment.LoginData.OperatorData.TenantId
                };
                var rlt = Select(query);
                // Only a non-empty result is sent, with the clear-cache flag set to true.
                if (rlt.Data != null && rlt.Data.Count > 0)
                {
                    AddScanSellOff(rlt.Data, true);
                }
            }
            catch (Exception ex)
            {
                // This catch only covers exceptions raised on the calling thread, such as reading
                // the login data; the posting done by AddScanSellOff runs on another task and logs
                // its own errors.
                GLog.Instance.WriteLog($"初始化扫码点餐沽清数据失败：{ex.Message}", GLogEnum.Error);
            }
        }

        /// <summary>
        /// 新增/修改扫码点餐沽清
        /// </summary>
        /// <param name="_sellOffData"></param>
        public void AddScanSellOff(SellOffData _sellOffData, bool _clearCache = false)
        {
            // Wraps the single record in a one-element list and uses the list overload.
            AddScanSellOff(new List<SellOffData>() { _sellOffData }, _clearCache);
        }

        /// <summary>
        /// 新增/修改扫码点餐沽清
        /// </summary>
        /// <param name="_sellOffData"></param>
        public void AddScanSellOff(List<SellOffData> _sellOffData, bool _clearCache = false)
        {
            // Starts a background task and returns at once without handing back the task; failures
            // are only logged. The lambda captures the caller's list, so changes the caller makes
            // to it or its records before the task runs can be seen by the task.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    var param = new JObject();
                    // Each record is reduced to its ItemId and RemainQuantity for the scan-order
                    // endpoint.
                    param["SellOffList"] = JArray.FromObject(_sellOffData.Select(f => new { ItemId = f.ItemId, RemainQuantity = f.RemainQuantity }).ToArray());
                    param["ClearCache"] = _clearCache;
                    var responseObj = SysHttpHelper.HttpPost<JObject>(SysConfig.SetScanCodeUrl(SysConfig.SCAN_ADDSELLOFF), param);
                    // A response whose Msg is not blank counts as a failure and is logged; a null
                    // response is not logged.
                    if (responseObj != null && responseObj["Msg"] != null && !string.IsNullOrWhiteSpace(responseObj["Msg"].ToString()))
                    {
                        GLog.Instance.WriteLog($"新增/修改扫码点餐线上沽清失败：{responseObj["Msg"].ToString()}", GLogEnum.Error);
                    }
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog($"请求AddScanSellOff失败：{ex.Message}", GLogEnum.Error);
                }
                // A separate try block, so a failure of the first post does not stop the second.
                try
                {
                    //线上沽清
                    var _list = new List<ItemExceptSaleQtySetting>();
                    // RemainQuantity is sent as CurrentQty in each setting.
                    _sellOffData.ForEach(f =>
                    {
                        var _itemExceptSaleQtySetting = new ItemExceptSaleQtySetting();
                        _itemExceptSaleQtySetting.ItemId = f.ItemId;
                        _itemExceptSaleQtySetting.CurrentQty = f.RemainQuantity;

                        _list.Add(_itemExceptSaleQtySetting);
                    });
                    var param = new JObject();
                    param["TenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                    // The list is serialized and parsed back so that it can be embedded as a
                    // JArray in the request object.
                    param["settings"] = JArray.Parse(JsonConvert.SerializeObject(_list));
                    var result = SysHttpHelper.Post(SysConfig.API_ESTIMATECLEARITEMFORQTY, param.ToString(), true, false);
                    // Only ErrorMessage is checked; a non-empty value is logged as a failure.
                    if (!string.IsNullOrEmpty(result.ErrorMessage))
                    {
                        GLog.Instance.WriteLog($"新增/修改线上沽清失败：{result.ErrorMessage}", GLogEnum.Error);
                    }
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog($"新增/修改线上沽清, 请求api/clientitem/estimateclearitemforqty失败：{ex.ToString()}", GLogEnum.Error);
                }
            });
        }

        /// <summary>
        /// 删除扫码点餐沽清
        /// </summary>
        /// <param name="_sellOffData"></param>
        public void DelScanSellOff(List<SellOffData> _sellOffData, bool _clearCache = false, bool _clearAll = false)
        {
            // Runs on a background task the same way as AddScanSellOff; only the item ids and the
            // two flags are sent, and the ids are not de-duplicated.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    var param = new JObject();
                    param["ItemIdList"] = JArray.FromObject(_sellOffData.Select(f => f.ItemId).ToArray());
                    param["ClearCache"] = _clearCache;
                    param["ClearAll"] = _clearAll;
                    var responseObj = SysHttpHelper.HttpPost<JObject>(SysConfig.SetScanCodeUrl(SysConfig.SCAN_DELSELLOFF), param);
                    if (responseObj != null && responseObj["Msg"] != null && !string.IsNullOrWhiteSpace(responseObj["Msg"].ToString()))
                    {
                        GLog.Instance.WriteLog($"删除扫码点餐线上沽清失败：{responseObj["Msg"].ToString()}", GLogEnum.Error);
                    }
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog($"请求DelScanSellOff失败：{ex.Message}", GLogEnum.Error);
                }
            });
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 获取SQL
        /// </summary>
        /// <param name="_sellOffQuery"></param>
        /// <returns></returns>
        private SQLStatementData GetSQL(SellOffQuery _sellOffQuery, DbConnection _conn)
        {
            string sql = m_sellOffSQL;

            SQLFilterData filter = GetFilter(_sellOffQuery, _conn);
            // WHERE is added only when the filter text is non-empty. Values are written into the
            // text itself, so the Parameters copied below keep whatever default SQLFilterData
            // gives them.
            if (filter != null && !string.IsNullOrEmpty(filter.Where))
                sql += " WHERE " + filter.Where;

            SQLStatementData rltData = new SQLStatementData();
            rltData.SQL = sql;

            if (filter != null)
                rltData.Parameters = filter.Parameters;

            return rltData;
        }

        /// <summary>
        /// 沽清查询过滤器
        /// </summary>
        /// <param name="_sellOffQuery"></param>
        /// <returns></returns>
        private SQLFilterData GetFilter(SellOffQuery _sellOffQuery, DbConnection _conn)
        {
            // A null query yields a null filter, which GetSQL treats as no WHERE clause and no
            // parameters.
            if (_sellOffQuery == null)
                return null;

            SQLFilterData filterData = new SQLFilterData();

            StringBuilder sbFilter = new StringBuilder();

            // A numeric field of zero means that the field is not set, so no condition is added
            // for it.
            if (_sellOffQuery.TenantId != 0)
                sbFilter.AppendFormat("and a.tenantId = '{0}' ", _sellOffQuery.TenantId);

            if (_sellOffQuery.ItemId != 0)
                sbFilter.AppendFormat("and a.itemId = '{0}' ", _sellOffQuery.ItemId);

            // ItemIds is inserted as it stands, so it must be a comma list such as "3,8".
            if (!string.IsNullOrWhiteSpace(_sellOffQuery.ItemIds))
                sbFilter.AppendFormat("and a.itemId in ({0}) ", _sellOffQuery.ItemIds);

            // Any non-zero qty only restricts results to rows with a positive remainingqty; the
            // value of qty itself is not used.
            if (_sellOffQuery.qty != 0)
                sbFilter.AppendFormat("and a.remainingqty > 0 ");

            // Caller-supplied SQL is appended as it stands, so it must refer to the a or b aliases
            // of the base query.
            if (!string.IsNullOrEmpty(_sellOffQuery.Where))
                sbFilter.AppendFormat("and {0} ", _sellOffQuery.Where);

            string filter = sbFilter.ToString();
            // Every clause starts with "and ", so the first four characters are cut: "and
            // a.tenantId = '1' and a.itemId = '2' " becomes "a.tenantId = '1' and a.itemId = '2'
            // ".
            if (filter != "")
                filter = filter.Substring(4);

            filterData.Where = filter;

            return filterData;
        }

        /// <summary> 构造SellOff数据表格
        /// </summary>
        /// <param name="_sellOffList"></param>
        /// <param name="_exFields"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataTable CreateSellOffTable(List<SellOffData> _sellOffList, string _exFields, DbTransaction _trans)
        {
            // The table structure is read through the caller's transaction; a null list returns
            // this empty table.
            DataTable table = ComEntityBase.GetTableStruct("SellOff", _trans);

            if (_sellOffList == null)
                return table;

            SysTool.RemoveColumns(table, _exFields);
            foreach (SellOffData sellOffData in _sellOffList)
            {
                DataRow row = table.NewRow();
                // The row from NewRow is passed in, so CreateSellOffRow fills it in place,
                // Revision 0 included, without creating a separate row.
                row = CreateSellOffRow(sellOffData, _trans, row);

                Table.SetValue(row, "TenantId", sellOffData.TenantId);
                Table.SetValue(row, "ItemId", sellOffData.ItemId);
                Table.SetValue(row, "RemainingQty", sellOffData.RemainQuantity);

                Table.SetValue(row, "CreateTime", sellOffData.CreateTime);
                Table.SetValue(row, "UpdateTime", sellOffData.UpdateTime);

                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// 构造SellOff数据行
        /// </summary>
        /// <param name="_sellOffData"></param>        
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateSellOffRow(SellOffData _sellOffData, DbTransaction _trans, DataRow _row = null)
        {
            // A standalone row is created only when the caller supplies none.
            if (_row == null)
                _row = ComEntityBase.CreateRow("SellOff", _trans);

            Table.SetValue(_row, "TenantId", _sellOffData.TenantId);
            Table.SetValue(_row, "ItemId", _sellOffData.ItemId);
            Table.SetValue(_row, "RemainingQty", _sellOffData.RemainQuantity);

            Table.SetValue(_row, "CreateTime", _sellOffData.CreateTime);
            Table.SetValue(_row, "UpdateTime", _sellOffData.UpdateTime);
            // Revision is 0 on every row built here, whether the row is later inserted or used for
            // an update.
            Table.SetValue(_row, "Revision", 0);

            return _row;
        }
        #endregion
    }
}
