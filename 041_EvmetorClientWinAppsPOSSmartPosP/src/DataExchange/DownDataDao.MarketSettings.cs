/*
 * Copies JSON arrays received from the server into local PostgreSQL tables for timer settings,
 * table print schemes, market settings, item positions, flavor regionals and invoice sets. Save
 * methods build a DataTable from the target table's structure, fill one row per array element and
 * write it with a single SaveTable call, returning the table. Update methods walk the array, build
 * one row per element, look up its id, and then either update the row in place or insert it. Rows
 * are filled either by reflection over a data class's properties (timer and market settings) or by
 * explicit column mapping, and TenantId always comes from the logged-in operator. Each batch runs
 * in one transaction, and an exception inside it rolls back the whole batch and is reported
 * through ErrMessage instead of being thrown.
 */
#region 引用

using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Market;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;
using System.Data;
using System.Linq;
using System.Reflection;

#endregion
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange
{
    public partial class DownDataDao
    {
        #region 计时器配置
        /// <summary>
        /// 更新计时器配置--JSON格式
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateChronography(JArray jarr)
        {
            // Data becomes true only after every element has been written and the transaction
            // committed; when an element fails, only ErrMessage is filled in.
            SQLResult<bool> result = new SQLResult<bool>();
            // BeginTransaction below needs an open connection, so the connection this factory
            // returns must already be open. The factory call and BeginTransaction sit outside the
            // try, so failures there propagate to the caller.
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                // A single transaction covers the whole array, so a failure on the fifth element
                // also undoes the four elements already written in this call.
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // An empty array writes nothing, commits an empty transaction and returns
                        // Data = true. A null array makes the LINQ Count throw, which the catch
                        // turns into ErrMessage.
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            // An element that is not a JSON object makes this cast throw
                            // InvalidCastException, which rolls back the batch.
                            var obj = (JObject)jarr[i];
                            // The row is built before the existence check so the same populated
                            // row can go to either Update or Insert.
                            DataRow dr = CreateChronographyRow(obj, trans);
                            // Id must exist and parse as a long. For example, "Id": "1024" yields
                            // the filter "id = 1024". A missing Id throws NullReferenceException
                            // and a non-numeric one throws FormatException, and either aborts the
                            // batch. Because of the parse, only a number reaches the SQL text.
                            string where = String.Format("id = {0}", long.Parse(obj["Id"].ToString()));
                            // The update-or-insert decision is made per element, so one array can
                            // mix new ids and ids already stored. IsExist receives the connection
                            // rather than the transaction.
                            if (IsExist("chronographyconfigs", where, conn))
                            {
                                // The same filter string that selected the row for the existence
                                // check limits which row the update touches.
                                ComEntityBase.Update(dr, where, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(dr, trans);
                            }
                        }
                        // The commit is reached only when the loop finishes with no exception,
                        // which makes the batch all-or-nothing.
                        trans.Commit();
                        result.Data = true;
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                        {
                            // Rolling back discards every update and insert made earlier in this
                            // call.
                            trans.Rollback();
                        }
                        // The exception text is appended directly after the method label with no
                        // separator, e.g. "error from DownDataDao.UpdateChronography()" followed
                        // immediately by the message.
                        result.ErrMessage = "error from DownDataDao.UpdateChronography()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            // The transaction and connection are disposed here on both the commit
                            // and the rollback path, before the enclosing using blocks exit.
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            // No exception escapes the batch, so callers must check ErrMessage to detect failure.
            return result;
        }
        private DataRow CreateChronographyRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // CreateRow returns a row shaped like the chronographyconfigs table, obtained through
            // the given transaction.
            DataRow dr = ComEntityBase.CreateRow("chronographyconfigs", _trans);
            SetChronographyRow(dr, _obj);
            return dr;
        }
        private void SetChronographyRow(DataRow _row, JObject _obj)
        {
            // Every public property name of ChronographyConfigData is used both as the JSON key
            // and as the column name. The JObject indexer returns null for an absent key, so a
            // property missing from the JSON leaves its column as CreateRow produced it.
            foreach (var item in typeof(ChronographyConfigData).GetProperties())
            {
                JToken jtoken = _obj[item.Name];
                // Revision is passed through ConvertJTokenToLong before the same null and empty
                // checks the other properties get.
                if (item.Name == "Revision")//Int64转换
                {
                    jtoken = ConvertJTokenToLong(_obj[item.Name]);
                }
                if (jtoken != null)
                {
                    // A token whose text is empty is skipped for non-string properties; for a
                    // string property an empty string from the server overwrites the column.
                    if (!string.IsNullOrEmpty(jtoken.ToString()) || item.PropertyType == typeof(string))
                    {
                        // Every value is passed to SetValue as text, so conversion to the column
                        // type is left to SetValue.
                        _row.SetValue(item.Name, jtoken.ToString());
                    }
                }
            }
        }
        #endregion

        #region 表位打印方案
        /// <summary>
        ///  保存台位打印配置
        /// </summary>
        /// <param name="jarr">JSON格式</param>
        /// <returns></returns>
        private SQLResult<System.Data.DataTable> SaveTablePrintSchemes(JArray jarr)
        {
            // On success Data holds the table that was written, so the caller can see exactly
            // which rows were sent to the database.
            SQLResult<System.Data.DataTable> if_ok = new SQLResult<DataTable>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The whole array is turned into rows first, and then SaveTable writes
                        // them in one call inside the transaction. A bad element therefore fails
                        // before any write.
                        DataTable dt = CreateTablePrintSchemesTable(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans, "");
                        // Data is set before Commit, so if Commit throws, Data still holds the
                        // table while ErrMessage is also set. Check ErrMessage rather than whether
                        // Data is non-null.
                        if_ok.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception err)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        // As in the update methods, the exception message is appended straight
                        // after the label.
                        if_ok.ErrMessage = "error from DownDataDao.SaveTablePrintSchemes()" + err.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return if_ok;
        }
        private DataTable CreateTablePrintSchemesTable(JArray jarr, NpgsqlTransaction trans)
        {
            // GetTableStruct supplies an empty table with the TablePrintSchemes schema, so rows
            // from NewRow carry exactly that table's columns.
            DataTable dt = ComEntityBase.GetTableStruct("TablePrintSchemes", trans);
            int count = jarr.Count();
            // With no elements the empty structure is returned as is, and SaveTable then receives
            // a table with zero rows.
            if (count <= 0)
            {
                return dt;
            }
            for (int i = 0; i < jarr.Count(); i++)
            {
                var obj = (JObject)jarr[i];
                // Each row is created from dt and added only after it is fully populated. An
                // exception while filling a row leaves that row out of the table and propagates to
                // the caller's catch.
                DataRow dr = dt.NewRow();
                SetTablePrintSchemeRow(dr, obj);
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// 更新台位打印配置
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateTablePrintSchemes(JArray jarr)
        {
            // Follows the same update-or-insert flow as UpdateChronography, but the columns come
            // from the explicit mapping in SetTablePrintSchemeRow.
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            var obj = (JObject)jarr[i];
                            DataRow dr = CreateTablePrintSchemeRow(obj, trans);
                            // Each element needs a numeric Id, or the parse throws and the whole
                            // batch rolls back.
                            string where = String.Format("id = {0}", long.Parse(obj["Id"].ToString()));
                            if (IsExist("TablePrintSchemes", where, conn))
                            {
                                ComEntityBase.Update(dr, where, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(dr, trans);
                            }
                        }
                        // Here Data is set before Commit, so a failing Commit leaves Data true
                        // alongside a filled ErrMessage.
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.UpdateTablePrintSchemes()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        private DataRow CreateTablePrintSchemeRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // The row comes from the TablePrintSchemes structure within the same transaction, so
            // it carries that table's columns.
            DataRow dr = ComEntityBase.CreateRow("TablePrintSchemes", _trans);
            SetTablePrintSchemeRow(dr, _obj);
            return dr;
        }
        private void SetTablePrintSchemeRow(DataRow _row, JObject _obj)
        {
            // Id, BranchId, TableId and the four print ids are required keys. An absent key makes
            // the indexer return null and ToString throw NullReferenceException, while a key
            // present with a JSON null gives an empty string.
            _row.SetValue("Id", _obj["Id"].ToString());
            // TenantId is always taken from the logged-in operator, and any TenantId in the JSON
            // is ignored. LoginData and OperatorData must therefore be set before a download runs.
            _row.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            _row.SetValue("BranchId", _obj["BranchId"].ToString());
            _row.SetValue("TableId", _obj["TableId"].ToString());
            _row.SetValue("SettlementBillPrintId", _obj["SettlementBillPrintId"].ToString());
            _row.SetValue("TotalOrderPrintId", _obj["TotalOrderPrintId"].ToString());
            _row.SetValue("SelfTakeBillPrintId", _obj["SelfTakeBillPrintId"].ToString());
            _row.SetValue("TakeOutBillPrintId", _obj["TakeOutBillPrintId"].ToString());
            // The audit columns are written only when the key is present. Otherwise they keep the
            // value the new row started with, so an update does not replace them with blanks.
            if (_obj["LastOperId"] != null)
            {
                _row.SetValue("LastOperId", _obj["LastOperId"]?.ToString() ?? "");
            }
            if (_obj["LastOperDate"] != null)
            {
                _row.SetValue("LastOperDate", _obj["LastOperDate"]?.ToString() ?? "");
            }
            if (_obj["OperId"] != null)
            {
                _row.SetValue("OperId", _obj["OperId"]?.ToString() ?? "");
            }
            if (_obj["OperDate"] != null)
            {
                _row.SetValue("OperDate", _obj["OperDate"]?.ToString() ?? "");
            }
            // Revision goes through ConvertJTokenToLong even when the key is absent, so that
            // conversion receives a null token in that case.
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion

        #region 市场设置
        /// <summary>
        ///  保存市场设置
        /// </summary>
        /// <param name="jarr">JSON格式</param>
        /// <returns></returns>
        private SQLResult<System.Data.DataTable> SaveMarketSettings(JArray jarr)
        {
            // Uses the same build-then-SaveTable flow as SaveTablePrintSchemes, applied to the
            // MarketSettings table.
            SQLResult<System.Data.DataTable> if_ok = new SQLResult<DataTable>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // All rows are built before any write, so a malformed element aborts the
                        // batch before SaveTable runs.
                        DataTable dt = CreateMarketSettingsTable(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans, "");
                        // Data is set before Commit, so a commit failure leaves the table in Data
                        // and the error in ErrMessage.
                        if_ok.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception err)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        if_ok.ErrMessage = "error from DownDataDao.SaveMarketSettings()" + err.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return if_ok;
        }
        private DataTable CreateMarketSettingsTable(JArray jarr, NpgsqlTransaction trans)
        {
            // The schema comes from MarketSettings, and SetMarketSettingsRow fills columns by the
            // property names of MarketData.
            DataTable dt = ComEntityBase.GetTableStruct("MarketSettings", trans);
            int count = jarr.Count();
            // An empty array returns the empty structure, so SaveTable is called with no rows.
            if (count <= 0)
            {
                return dt;
            }
            for (int i = 0; i < jarr.Count(); i++)
            {
                var obj = (JObject)jarr[i];
                DataRow dr = dt.NewRow();
                SetMarketSettingsRow(dr, obj);
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// 更新市场设置
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateMarketSettings(JArray jarr)
        {
            // Uses the same all-or-nothing update-or-insert loop as the other update methods,
            // keyed on the numeric Id of each element.
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            var obj = (JObject)jarr[i];
                            DataRow dr = CreateMarketSettingsRow(obj, trans);
                            // The filter is rebuilt from each element's Id, e.g. Id 7 gives "id =
                            // 7", and the same string is used for both the existence check and the
                            // update.
                            string where = String.Format("id = {0}", long.Parse(obj["Id"].ToString()));
                            if (IsExist("MarketSettings", where, conn))
                            {
                                ComEntityBase.Update(dr, where, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(dr, trans);
                            }
                        }
                        // Data is set to true before Commit, so a commit failure leaves Data true
                        // while ErrMessage is filled.
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.UpdateMarketSettings()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        private DataRow CreateMarketSettingsRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // The row is created against MarketSettings and then filled by reflection.
            DataRow dr = ComEntityBase.CreateRow("MarketSettings", _trans);
            SetMarketSettingsRow(dr, _obj);
            return dr;
        }
        private void SetMarketSettingsRow(DataRow _row, JObject _obj)
        {
            // Columns come from the public properties of MarketData by name, the same reflection
            // scheme used for the timer settings, including the skip of empty non-string values.
            foreach (var item in typeof(MarketData).GetProperties())
            {
                // A MarketData property with no matching JSON key gives a null token and its
                // column is left unchanged.
                JToken jtoken = _obj[item.Name];
                if (item.Name == "Revision")//Int64转换
                {
                    // The Revision token is replaced by the ConvertJTokenToLong result before
                    // being written as text.
                    jtoken = ConvertJTokenToLong(_obj[item.Name]);
                }
                if (jtoken != null)
                {
                    if (!string.IsNullOrEmpty(jtoken.ToString()) || item.PropertyType == typeof(string))
                    {
                        // As in SetChronographyRow, a string property receives even an empty
                        // value, while other types keep their current column value when the JSON
                        // text is empty.
                        _row.SetValue(item.Name, jtoken.ToString());
                    }
                }
            }
        }
        #endregion

        #region 菜品位置
        /// <summary>
        ///  保存菜品位置
        /// </summary>
        /// <param name="jarr">JSON格式</param>
        /// <returns></returns>
        private SQLResult<System.Data.DataTable> SaveItemPositions(JArray jarr)
        {
            // Saves item positions with the same build-then-SaveTable transaction pattern as the
            // other Save methods.
            SQLResult<System.Data.DataTable> if_ok = new SQLResult<DataTable>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Rows are built from every element first, and then the table is written
                        // in a single SaveTable call.
                        DataTable dt = CreateItemPositionsTable(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans, "");
                        if_ok.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception err)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        if_ok.ErrMessage = "error from DownDataDao.SaveItemPositions()" + err.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return if_ok;
        }
        private DataTable CreateItemPositionsTable(JArray jarr, NpgsqlTransaction trans)
        {
            // The ItemPositions structure defines the columns that SetItemPositionRow must match
            // by name.
            DataTable dt = ComEntityBase.GetTableStruct("ItemPositions", trans);
            int count = jarr.Count();
            if (count <= 0)
            {
                return dt;
            }
            for (int i = 0; i < jarr.Count(); i++)
            {
                var obj = (JObject)jarr[i];
                DataRow dr = dt.NewRow();
                SetItemPositionRow(dr, obj);
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// 更新菜品位置
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateItemPositions(JArray jarr)
        {
            // Updates or inserts item positions one element at a time inside one transaction, so
            // any failure undoes the whole array.
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            var obj = (JObject)jarr[i];
                            DataRow dr = CreateItemPositionRow(obj, trans);
                            // Id must parse as a long for the filter, or the batch rolls back.
                            string where = String.Format("id = {0}", long.Parse(obj["Id"].ToString()));
                            if (IsExist("ItemPositions", where, conn))
                            {
                                ComEntityBase.Update(dr, where, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(dr, trans);
                            }
                        }
                        // Data is set before Commit, so a commit failure leaves both Data true and
                        // ErrMessage set.
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.ItemPositions()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        private DataRow CreateItemPositionRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // The row gets the ItemPositions columns through the shared transaction.
            DataRow dr = ComEntityBase.CreateRow("ItemPositions", _trans);
            SetItemPositionRow(dr, _obj);
            return dr;
        }
        private void SetItemPositionRow(DataRow _row, JObject _obj)
        {
            // Id, Name, SubdId, Code and Remark are all required keys. An absent key throws
            // NullReferenceException on ToString, while a key present with a JSON null becomes an
            // empty string.
            _row.SetValue("Id", _obj["Id"].ToString());
            // TenantId comes from the logged-in operator, not from the JSON.
            _row.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            _row.SetValue("Name", _obj["Name"].ToString());
            _row.SetValue("SubdId", _obj["SubdId"].ToString());
            _row.SetValue("Code", _obj["Code"].ToString());
            _row.SetValue("Remark", _obj["Remark"].ToString());
            // Revision is normalised through ConvertJTokenToLong, as in the other explicit
            // mappings.
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion

        #region 菜品口味分区
        /// <summary>
        ///  保存菜品口味分区
        /// </summary>
        /// <param name="jarr">JSON格式</param>
        /// <returns></returns>
        private SQLResult<System.Data.DataTable> SaveFlavorRegionals(JArray jarr)
        {
            // Saves flavor regionals with the same transaction and error-reporting pattern as the
            // other Save methods.
            SQLResult<System.Data.DataTable> if_ok = new SQLResult<DataTable>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // All rows are built before SaveTable runs, so one malformed element
                        // prevents any write.
                        DataTable dt = CreateFlavorRegionalsTable(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans, "");
                        if_ok.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception err)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        if_ok.ErrMessage = "error from DownDataDao.SaveFlavorRegionalss()" + err.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return if_ok;
        }
        private DataTable CreateFlavorRegionalsTable(JArray jarr, NpgsqlTransaction trans)
        {
            // The schema comes from the FlavorRegionals table, and rows are filled by
            // SetFlavorRegionalRow.
            DataTable dt = ComEntityBase.GetTableStruct("FlavorRegionals", trans);
            int count = jarr.Count();
            if (count <= 0)
            {
                return dt;
            }
            for (int i = 0; i < jarr.Count(); i++)
            {
                var obj = (JObject)jarr[i];
                DataRow dr = dt.NewRow();
                SetFlavorRegionalRow(dr, obj);
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// 更新菜品口味分区
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateFlavorRegionals(JArray jarr)
        {
            // Updates or inserts flavor regionals element by element under one transaction.
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            var obj = (JObject)jarr[i];
                            DataRow dr = CreateFlavorRegionalRow(obj, trans);
                            // Each element's Id must parse as a long, otherwise the batch rolls
                            // back.
                            string where = String.Format("id = {0}", long.Parse(obj["Id"].ToString()));
                            if (IsExist("FlavorRegionals", where, conn))
                            {
                                ComEntityBase.Update(dr, where, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(dr, trans);
                            }
                        }
                        // Data is set before Commit, so a commit failure leaves Data true while
                        // ErrMessage is also set.
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.FlavorRegionals()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        private DataRow CreateFlavorRegionalRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // The new row carries the FlavorRegionals columns, obtained through the same
            // transaction.
            DataRow dr = ComEntityBase.CreateRow("FlavorRegionals", _trans);
            SetFlavorRegionalRow(dr, _obj);
            return dr;
        }
        private void SetFlavorRegionalRow(DataRow _row, JObject _obj)
        {
            _row.SetValue("Id", _obj["Id"].ToString());
            // Both TenantId and BranchId come from the logged-in operator here, while
            // SetTablePrintSchemeRow reads BranchId from the JSON.
            _row.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            _row.SetValue("BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            // The nine keys from PrintType through PrintBill are all required, and an absent one
            // throws and aborts the batch.
            _row.SetValue("PrintType", _obj["PrintType"].ToString());
            _row.SetValue("FlavorId", _obj["FlavorId"].ToString());
            _row.SetValue("Number", _obj["Number"].ToString());
            _row.SetValue("SettingId", _obj["SettingId"].ToString());
            _row.SetValue("PrinterId", _obj["PrinterId"].ToString());
            _row.SetValue("KitchenRegionalType", _obj["KitchenRegionalType"].ToString());
            _row.SetValue("ProductRegionalType", _obj["ProductRegionalType"].ToString());
            _row.SetValue("PrintBill", _obj["PrintBill"].ToString());
            // Revision is converted through ConvertJTokenToLong, like the other mappings.
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion

        #region 单据设置
        /// <summary>
        ///  保存单据设置
        /// </summary>
        /// <param name="jarr">JSON格式</param>
        /// <returns></returns>
        private SQLResult<System.Data.DataTable> SaveInvoiceSets(JArray jarr)
        {
            // Saves invoice sets using the same build-then-SaveTable transaction as the other Save
            // methods.
            SQLResult<System.Data.DataTable> if_ok = new SQLResult<DataTable>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The table is fully built before SaveTable writes it inside the
                        // transaction.
                        DataTable dt = CreateInvoiceSetsTable(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans, "");
                        // Data is assigned before Commit, so check ErrMessage to detect a commit
                        // failure.
                        if_ok.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception err)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        if_ok.ErrMessage = "error from DownDataDao.SaveInvoiceSets()" + err.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return if_ok;
        }
        private DataTable CreateInvoiceSetsTable(JArray jarr, NpgsqlTransaction trans)
        {
            // The InvoiceSets structure gives the columns that each new row starts with.
            DataTable dt = ComEntityBase.GetTableStruct("InvoiceSets", trans);
            int count = jarr.Count();
            // An empty array returns the bare structure, which SaveTable then writes as zero rows.
            if (count <= 0)
            {
                return dt;
            }
            for (int i = 0; i < jarr.Count(); i++)
            {
                var obj = (JObject)jarr[i];
                DataRow dr = dt.NewRow();
                // SetInvoiceSetRow maps each element onto its row before the row is added to the
                // table.
                SetInvoiceSetRow(dr, obj);
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion
    }
}
