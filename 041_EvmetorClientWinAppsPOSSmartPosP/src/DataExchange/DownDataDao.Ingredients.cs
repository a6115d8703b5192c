/*
 * Copies server records, each delivered as a JSON array, into local PostgreSQL tables for table
 * areas, queue types, premium items, ingredient categories, ingredients and system parameters.
 * Save methods build a whole DataTable from the array and write it in one call. Update methods
 * walk the array and, for each element, run an existence check on a quoted where clause, then
 * update or insert one row. Both paths open their own connection and transaction, commit only
 * after every element is written, and otherwise roll back and put the exception text in
 * ErrMessage. Each Set...Row method copies JSON values into columns and stamps TenantId and
 * BranchId from the logged-in operator rather than from the JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using System.Data;
using System.Data.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.Common;
using System.Data.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Newtonsoft.Json.Linq;
using Npgsql;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange
{
    public partial class DownDataDao
    {
        #region 桌子区域

        /// <summary>
        /// Upserts each JSON element into Tableareas, keyed by its Id. All elements share one
        /// transaction, so a single bad element, for example one without Id or Name, rolls back
        /// every write in the batch and Data is never set to true.
        /// </summary>
        private SQLResult<bool> UpdateTableareas(JArray jarr)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            // The row template, the update and the insert all go through trans, so they commit or
            // roll back together.
            using (NpgsqlConnection conn = Evmetor.Client.WinApps.POS.Common.SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // An empty array skips the loop, commits an empty transaction and still
                    // reports true.
                    for (int i = 0; i < jarr.Count(); i++)
                    {
                        //jarr转Json对象
                        JObject obj = (JObject)jarr[i];
                        //创建dataRow
                        DataRow row = CreateTableAreaRow(obj, trans);
                        // Single quotes in the Id are doubled so the value stays inside the
                        // literal: Id a'b gives the clause id = 'a''b'.
                        string wherestr = string.Format("id = '{0}'", obj["Id"].ToString().Replace("'", "''"));
                        //存在则更新
                        if (IsExist("Tableareas", wherestr, conn))
                        {
                            // The row to overwrite is chosen by the where clause, not by the row's
                            // own Id value.
                            ComEntityBase.Update(row, wherestr, trans);
                        }
                        else
                        {
                            //不存在则插入
                            ComEntityNpgsql.Insert(row, trans);
                        }
                    }
                    // Data is set only after the last element is written, so a true result means
                    // the whole array reached the transaction before the commit.
                    result.Data = true;
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans != null) trans.Rollback();
                    // The message is the method label followed directly by the exception text,
                    // with no separator: a failure reading "timeout" yields "error from
                    // DownDataDao.UpdateTableareas()timeout".
                    result.ErrMessage = "error from DownDataDao.UpdateTableareas()" + ex.Message;
                }
                finally
                {
                    if (trans != null) { trans.Dispose(); conn.Dispose(); }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets an empty row with the Tableareas columns through the transaction, then fills it.
        /// The same row serves both the update and the insert branch of UpdateTableareas.
        /// </summary>
        private DataRow CreateTableAreaRow(JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("Tableareas", _trans);
            SetTableAreaRow(row, _obj);
            return row;
        }

        /// <summary>
        /// Missing keys matter here: the JObject indexer returns null for an absent key, and
        /// calling ToString on that null throws. The caller catches this and rolls back the batch.
        /// </summary>
        private void SetTableAreaRow(DataRow _row, JObject _obj)
        {
            _row.SetValue("Id", _obj["Id"].ToString());
            _row.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            _row.SetValue("BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            // LowConsumerConfigStr is the one optional key in this setter. When it is missing, the
            // column gets an empty string instead of throwing.
            _row.SetValue("LowConsumerConfigStr", _obj["LowConsumerConfigStr"] == null ? "" : _obj["LowConsumerConfigStr"].ToString());
            _row.SetValue("Name", _obj["Name"].ToString());
            _row.SetValue("SortNo", ConvertJTokenToInt(_obj["SortNo"], 0));
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));
        }

        #endregion 桌子区域

        #region 桌子类型

        /// <summary>
        /// Writes the whole array to selrofen_bt_queuetype in a single SaveTable call and returns
        /// the built table. Unlike UpdateQueueType, it makes no per-row existence check, so how
        /// rows already stored are treated is left to SaveTable.
        /// </summary>
        private SQLResult<DataTable> SaveTableQueueType(JArray jarr)
        {
            SQLResult<DataTable> reslut = new SQLResult<DataTable>();
            using (NpgsqlConnection conn = Evmetor.Client.WinApps.POS.Common.SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DataTable table = CreateTableQueueType(jarr, trans);
                    // An empty array still reaches SaveTable, as a table that has columns but no
                    // rows, and the transaction is committed.
                    ComEntityBase.SaveTable(table, trans, "");
                    reslut.Data = table;
                    trans.Commit();
                }
                catch(Exception ex)
                {
                    if (trans != null) trans.Rollback();
                    reslut.ErrMessage = "error from DownDataDao.SaveTableQueueType()" + ex.Message;
                }
                finally
                {
                    if (trans != null) { trans.Dispose(); conn.Dispose(); }
                }
            }
            return reslut;
        }

        
        /// <summary>
        /// Upserts queue types one element at a time. It matches on ch_typeno, taken from the JSON
        /// typeno, not on Id, so an incoming element that has a known typeno but a new Id updates
        /// the existing row.
        /// </summary>
        private SQLResult<bool> UpdateQueueType(JArray jarr)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection conn = Evmetor.Client.WinApps.POS.Common.SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    for (int i = 0; i < jarr.Count(); i++)
                    {
                        //jarr转Json对象
                        JObject obj = (JObject)jarr[i];
                        //创建dataRow
                        DataRow row = CreateTableQueueTypeRow(obj, trans);
                        // Quotes are doubled as in the other where clauses: typeno A'1 gives
                        // ch_typeno = 'A''1'.
                        string wherestr = string.Format("ch_typeno = '{0}'", obj["typeno"].ToString().Replace("'", "''"));
                        //存在则更新
                        if (IsExist("selrofen_bt_queuetype", wherestr, conn))
                        {
                            ComEntityBase.Update(row, wherestr, trans);
                        }
                        else
                        {
                            //不存在则插入
                            ComEntityNpgsql.Insert(row, trans);
                        }
                    }
                    result.Data = true;
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans != null) trans.Rollback();
                    result.ErrMessage = "error from DownDataDao.UpdateQueueType()" + ex.Message;
                }
                finally
                {
                    if (trans != null) { trans.Dispose(); conn.Dispose(); }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds an in-memory table shaped like selrofen_bt_queuetype, with one row per JSON element.
        /// </summary>
        private DataTable CreateTableQueueType(JArray jarr, NpgsqlTransaction trans)
        {
            // The table structure is read through the transaction, so it reflects the columns of
            // selrofen_bt_queuetype as seen inside that transaction.
            DataTable table = ComEntityBase.GetTableStruct("selrofen_bt_queuetype", trans);

            //没有服务器数据直接返回表结构
            if (jarr.Count() <= 0) { return table; }

            // Every element must be a JSON object. The cast throws for any other token, and the
            // Save caller then rolls back.
            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject obj = (JObject)jarr[i];
                DataRow row = table.NewRow();
                SetTableQueueTypeRow(row, obj);
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Builds a single-row template for UpdateQueueType and fills it with the same setter that
        /// the table builder uses, so both paths map columns identically.
        /// </summary>
        private DataRow CreateTableQueueTypeRow(JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("selrofen_bt_queuetype", _trans);
            SetTableQueueTypeRow(row, _obj);
            return row;
        }

        /// <summary>
        /// JSON names differ from column names: typeno goes to ch_typeno, typename to vch_name and
        /// waitmin to int_waitmin, while int_person1 and int_person2 keep their names. The counts
        /// are passed as strings, and every key except the tenant and branch fields must be
        /// present.
        /// </summary>
        private void SetTableQueueTypeRow(DataRow _row, JObject _obj)
        {
            _row.SetValue("Id", _obj["Id"].ToString());
            _row.SetValue("tenantid", SysEnvironment.LoginData.OperatorData.TenantId);
            _row.SetValue("branchid", SysEnvironment.LoginData.OperatorData.BranchId);
            _row.SetValue("ch_typeno", _obj["typeno"].ToString());
            _row.SetValue("vch_name", _obj["typename"].ToString());
            _row.SetValue("int_person1", _obj["int_person1"].ToString());
            _row.SetValue("int_person2", _obj["int_person2"].ToString());
            _row.SetValue("int_waitmin", _obj["waitmin"].ToString());
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion 桌子类型

        #region 优惠项目表

        /// <summary>
        /// Saves premium items in bulk. Only a non-empty table is saved and committed. When the
        /// array is empty, SaveTable is not called, Data stays unset and no commit is made before
        /// disposal.
        /// </summary>
        SQLResult<DataTable> SavePremiumitems(JArray jarr)
        {
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (NpgsqlConnection conn = Evmetor.Client.WinApps.POS.Common.SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DataTable table = CreatePremiumitemsTable(jarr, trans);
                    // An exception in SaveTable skips the commit and goes to the rollback branch.
                    if (table.Rows.Count > 0)
                    {
                        ComEntityBase.SaveTable(table, trans, "");
                        result.Data = table;
                        trans.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (trans != null) trans.Rollback();
                    result.ErrMessage = "error from DownDataDao.SavePremiumitems()" + ex.Message;
                }
                finally
                {
                    if (trans != null) { trans.Dispose(); conn.Dispose(); }
                }
            }
            return result;
        }

        private DataTable CreatePremiumitemsTable(JArray jarr, NpgsqlTransaction trans)
        {
            // Same pattern as the other table builders: the structure is read first, so an empty
            // array yields a table with columns and no rows.
            DataTable table = ComEntityBase.GetTableStruct("Premiumitems", trans);

            //没有服务器数据直接返回表结构
            if (jarr.Count() <= 0) { return table; }

            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject obj = (JObject)jarr[i];
                DataRow row = table.NewRow();
                SetPremiumItemRow(row, obj);
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Upserts premium items keyed by the pair PremiumId and TableOrAreaId, not by a single Id.
        /// The same premium applied to two different tables or areas is therefore kept as two rows.
        /// </summary>
        private SQLResult<bool> UpdatePremiumitems(JArray jarr)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection conn = Evmetor.Client.WinApps.POS.Common.SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    for (int i = 0; i < jarr.Count(); i++)
                    {
                        //jarr转Json对象
                        JObject obj = (JObject)jarr[i];
                        //创建dataRow
                        DataRow row = CreatePremiumItemRow(obj, trans);
                        // Both parts of the key have their quotes doubled: PremiumId P1 with
                        // TableOrAreaId A3 gives premiumid= 'P1' and tableorareaid= 'A3'.
                        string wherestr = string.Format("premiumid= '{0}' and tableorareaid= '{1}'", obj["PremiumId"].ToString().Replace("'", "''"),obj["TableOrAreaId"].ToString().Replace("'", "''"));
                        //存在则更新
                        if (IsExist("Premiumitems", wherestr, conn))
                        {
                            ComEntityBase.Update(row, wherestr, trans);
                        }
                        else
                        {
                            //不存在则插入
                            ComEntityNpgsql.Insert(row, trans);
                        }
                    }
                    result.Data = true;
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans != null) trans.Rollback();
                    result.ErrMessage = "error from DownDataDao.UpdatePremiumitems()" + ex.Message;
                }
                finally
                {
                    if (trans != null) { trans.Dispose(); conn.Dispose(); }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets an empty Premiumitems row through the transaction and fills it for the update or
        /// the insert in UpdatePremiumitems.
        /// </summary>
        private DataRow CreatePremiumItemRow(JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("Premiumitems", _trans);
            SetPremiumItemRow(row, _obj);
            return row;
        }

        /// <summary>
        /// No Id column is set here, unlike the other setters. The server Id goes to RealId, and
        /// rows are located by the premium and table-or-area pair. Revision and SpecId go through
        /// the long conversion, and the other values are copied as strings, so each of those keys
        /// must be present.
        /// </summary>
        private void SetPremiumItemRow(DataRow _row, JObject _obj)
        {
            _row.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            _row.SetValue("BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            _row.SetValue("PremiumId", _obj["PremiumId"].ToString());
            _row.SetValue("TableOrAreaId", _obj["TableOrAreaId"].ToString());
            _row.SetValue("RangeType", _obj["RangeType"].ToString());
            _row.SetValue("PremiumType", _obj["PremiumType"].ToString());
            _row.SetValue("PremiumValue", _obj["PremiumValue"].ToString());
            _row.SetValue("PremiumName", _obj["PremiumName"].ToString());
            _row.SetValue("ItemId", _obj["ItemId"].ToString());
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));
            // RealId holds the server-side Id of the premium item.
            _row.SetValue("RealId", _obj["Id"].ToString());          
            _row.SetValue("BusinessModel", _obj["BusinessModel"].ToString());
            _row.SetValue("SpecId", ConvertJTokenToLong(_obj["SpecId"]));
            _row.SetValue("IsFullAuto", _obj["IsFullAuto"].ToString());
            _row.SetValue("IsChronographyOne", _obj["IsChronographyOne"].ToString());
        }
        #endregion

        #region 菜品类型表

        /// <summary>
        /// Saves ingredient categories in one SaveTable call. An empty array still saves and
        /// commits a table with no rows, and Data then holds that empty table.
        /// </summary>
        SQLResult<DataTable> SaveIngredientcategies(JArray jarr)
        {
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (NpgsqlConnection conn = Evmetor.Client.WinApps.POS.Common.SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DataTable table = CreateIngredientTypeTable(jarr, trans);
                    ComEntityBase.SaveTable(table, trans, "");
                    result.Data = table;
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans != null) trans.Rollback();
                    result.ErrMessage = "error from DownDataDao.SaveIngredientcategies()" + ex.Message;
                }
                finally
                {
                    if (trans != null) { trans.Dispose(); conn.Dispose(); }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one ingredientcategories row per element with SetIngredientTypeRow, the same
        /// setter that the upsert path uses.
        /// </summary>
        private DataTable CreateIngredientTypeTable(JArray jarr, NpgsqlTransaction trans)
        {
            DataTable table = ComEntityBase.GetTableStruct("ingredientcategories", trans);

            //没有服务器数据直接返回表结构
            if (jarr.Count() <= 0) { return table; }

            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject obj = (JObject)jarr[i];
                DataRow row = table.NewRow();
                SetIngredientTypeRow(row, obj);
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Upserts ingredient categories keyed by Id inside one transaction. Any failing element
        /// rolls back every category written before it.
        /// </summary>
        private SQLResult<bool> UpdateIngredientcategies(JArray jarr)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection conn = Evmetor.Client.WinApps.POS.Common.SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {

                    for (int i = 0; i < jarr.Count(); i++)
                    {
                        //jarr转Json对象
                        JObject obj = (JObject)jarr[i];
                        //创建dataRow
                        DataRow row = CreateIngredientTypeRow(obj, trans);
                        // The category Id has its quotes doubled before it is placed in the
                        // literal, as in the other where clauses.
                        string wherestr = string.Format("id = '{0}'", obj["Id"].ToString().Replace("'", "''"));
                        //存在则更新
                        if (IsExist("ingredientcategories", wherestr, conn))
                        {
                            ComEntityBase.Update(row, wherestr, trans);
                        }
                        else
                        {
                            //不存在则插入
                            ComEntityNpgsql.Insert(row, trans);
                        }
                    }
                    result.Data = true;
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans != null) trans.Rollback();
                    result.ErrMessage = "error from DownDataDao.UpdateIngredientcategies()" + ex.Message;
                }
                finally
                {
                    if (trans != null) { trans.Dispose(); conn.Dispose(); }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets an empty ingredientcategories row through the transaction and fills it for
        /// UpdateIngredientcategories.
        /// </summary>
        private DataRow CreateIngredientTypeRow(JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("ingredientcategories", _trans);
            SetIngredientTypeRow(row, _obj);
            return row;
        }

        /// <summary>
        /// A category carries only Id, Name and Revision from the JSON. Id and Name must be
        /// present, or ToString on null throws.
        /// </summary>
        private void SetIngredientTypeRow(DataRow _row, JObject _obj)
        {
            _row.SetValue("Id", _obj["Id"].ToString());
            _row.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            _row.SetValue("BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            _row.SetValue("Name", _obj["Name"].ToString());
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion 菜品类型表

        #region 菜品表

        /// <summary>
        /// Saves ingredients in one SaveTable call. As with categories, an empty array commits a
        /// table with no rows.
        /// </summary>
        SQLResult<DataTable> SaveIngredients(JArray jarr)
        {
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DataTable table = CreateIngredientsTable(jarr, trans);
                    ComEntityBase.SaveTable(table, trans, "");
                    result.Data = table;
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans != null) trans.Rollback();
                    result.ErrMessage = "error from DownDataDao.SaveIngredients()" + ex.Message;
                }
                finally
                {
                    if (trans != null) { trans.Dispose(); conn.Dispose(); }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one Ingredients row per element through SetIngredientRow. A non-object element
        /// makes the cast throw.
        /// </summary>
        private DataTable CreateIngredientsTable(JArray jarr, NpgsqlTransaction trans)
        {
            DataTable table = ComEntityBase.GetTableStruct("Ingredients", trans);

            //没有服务器数据直接返回表结构
            if (jarr.Count() <= 0) { return table; }

            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject obj = (JObject)jarr[i];
                DataRow row = table.NewRow();
                SetIngredientRow(row, obj);
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Upserts ingredients keyed by Id. Every element shares the transaction, so the result is
        /// all or nothing.
        /// </summary>
        private SQLResult<bool> UpdateIngredients(JArray jarr)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
             using (NpgsqlTransaction trans = conn.BeginTransaction())
             {
                 try
                 {
                     for (int i = 0; i < jarr.Count(); i++)
                     {
                         //jarr转Json对象
                         JObject obj = (JObject)jarr[i];
                         //创建dataRow
                         DataRow row = CreateIngredientRow(obj, trans);
                         // Quotes in the ingredient Id are doubled, so an Id such as x'y becomes
                         // id = 'x''y'.
                         string wherestr = string.Format("id = '{0}'", obj["Id"].ToString().Replace("'", "''"));
                         //存在则更新
                         if (IsExist("Ingredients", wherestr, conn))
                         {
                             ComEntityBase.Update(row, wherestr, trans);
                         }
                         else
                         {
                             //不存在则插入
                             ComEntityNpgsql.Insert(row, trans);
                         }
                     }
                     result.Data = true;
                     trans.Commit();
                 }
                 catch (Exception ex)
                 {
                     if (trans != null) trans.Rollback();
                     result.ErrMessage = "error from DownDataDao.UpdateIngredients()" + ex.Message;
                 }
                 finally
                 {
                     if (trans != null) { trans.Dispose(); conn.Dispose(); }
                 }
             }
            return result;
        }

        /// <summary>
        /// Gets an empty Ingredients row through the transaction and fills it for
        /// UpdateIngredients.
        /// </summary>
        private DataRow CreateIngredientRow(JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("Ingredients", _trans);
            SetIngredientRow(row, _obj);
            return row;
        }

        /// <summary>
        /// Price, CategoryId and SortNo are passed as strings. IsEditPrice goes through the short
        /// conversion and Revision through the long conversion.
        /// </summary>
        private void SetIngredientRow(DataRow _row, JObject _obj)
        {
            _row.SetValue("Id", _obj["Id"].ToString());
            _row.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            _row.SetValue("BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            _row.SetValue("Name", _obj["Name"].ToString());
            _row.SetValue("Price", _obj["Price"].ToString());
            _row.SetValue("IsEditPrice", ConvertJTokenToShort(_obj["IsEditPrice"]));
            _row.SetValue("CategoryId", _obj["CategoryId"].ToString());
            _row.SetValue("SortNo", _obj["SortNo"].ToString());
            // NotItemNumEqual is the only optional key here. When it is absent, the column is left
            // as the new row supplied it instead of throwing.
            if (_obj["NotItemNumEqual"] != null)
                _row.SetValue("NotItemNumEqual", _obj["NotItemNumEqual"].ToString());
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion 菜品表

        #region 系统参数

        /// <summary>
        /// Saves system parameters by marking each built row Insert or Update against the
        /// parameters already stored locally, then writing all rows with SaveCustomTable, which
        /// works from those marks.
        /// </summary>
        private SQLResult<DataTable> SaveSysParms(JArray jarr)
        {
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            using (NpgsqlTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DataTable table = CreateSysParmsTable(jarr, trans);                  
                    // A query with default settings is passed to the parameter DAO to read the
                    // locally stored keys and values into a dictionary keyed by KeyId.
                    LocalMode.BaseInfo.SystemParme.SystemParmQuery query = new LocalMode.BaseInfo.SystemParme.SystemParmQuery();
                    // This read goes through SystemParmDao on its own, outside trans, and runs
                    // before any row is written.
                    SQLResult<Dictionary<string, string>> localRes = new SystemParm.SystemParmDao().Select(query);
                    // When the local read gives no dictionary, no row gets a custom status, and
                    // the save goes ahead with the rows as built.
                    if (localRes.Data != null)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            if (localRes.Data.ContainsKey(row["KeyId"].ToString()))
                            {
                                // An existing key is flagged Update so the save updates it
                                // instead of inserting a duplicate.
                                Table.SetRowCustomStatus(row, CustomRowStatus.Update);
                            }
                            else
                            {
                                // A key not yet stored locally is flagged Insert.
                                Table.SetRowCustomStatus(row, CustomRowStatus.Insert);
                            }
                        }
                    }

                    // SaveCustomTable runs inside trans, so all inserts and updates commit
                    // together or are all rolled back.
                    ComEntityBase.SaveCustomTable(table, trans, "");
                    result.Data = table;
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans != null) trans.Rollback();
                    result.ErrMessage = "error from DownDataDao.SaveSysParms()" + ex.Message;
                }
                finally
                {
                    if (trans != null) { trans.Dispose(); conn.Dispose(); }
                }
            }
            return result;
        }
        #endregion 系统参数


    }
}
