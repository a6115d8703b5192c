/*
 * Writes downloaded JSON records into local PostgreSQL tables: item flavors, Subds, regional
 * details, item regionals, recommended items and chronography configs. There are two write
 * patterns. The Save methods build a DataTable from the target table's schema, fill one row per
 * JSON object and pass the whole table to ComEntityBase.SaveTable. The Update methods upsert one
 * row at a time: they check IsExist with a key clause, then call Update or Insert. Each entry
 * method opens its own connection and transaction, commits only after every record is written, and
 * on an exception rolls back and reports the message through SQLResult instead of throwing.
 * TenantId, and BranchId in most setters, come from the logged-in operator in
 * SysEnvironment.LoginData, so a login must exist before these methods run.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;
using System.Data;
using System.Linq;
using static Microsoft.Common.ComEntityBase;
using Microsoft.AjaxJsonEx;
using Newtonsoft.Json.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange
{
    public partial class DownDataDao
    {
        #region SaveItemFlavors 保存菜品口味信息
        #region 保存菜品口味信息
        /// <summary>
        /// 保存菜品口味信息
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateItemFlavors(JArray jarr)
        {
            // The caller tells success from Data being true; on failure Data is never assigned
            // here and ErrMessage carries the cause.
            SQLResult<bool> res = new SQLResult<bool>();
            // Opening the connection and starting the transaction happen outside the try, so
            // failures there propagate to the caller instead of being turned into ErrMessage.
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        #region 保存数据
                        // Records are written in array order inside one transaction, so one bad
                        // element aborts and rolls back the whole batch, including the rows
                        // already written.
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            // The explicit cast throws InvalidCastException for an element that is
                            // not a JSON object, which lands in the catch and rolls back.
                            JObject _obj = (JObject)jarr[i];
                            //合并行
                            DataRow _row = CreateItemFlavorRow(_obj, _trans);
                            // ItemFlavors rows are matched on the pair of item and flavor ids
                            // rather than on Id. Both ids are parsed as long, so non-numeric text
                            // throws FormatException. For example, ItemId "101" and FlavorId "7"
                            // give "itemid= 101 and flavorid= 7".
                            string _where = string.Format("itemid= {0} and flavorid= {1}", long.Parse(_obj["ItemId"].ToString()), long.Parse(_obj["FlavorId"].ToString()));
                            // The existence check decides between update and insert. It is given
                            // the connection, while the write itself runs on the transaction.
                            if (IsExist("ItemFlavors", _where, _conn))
                            {
                                // The existing row matched by the clause is overwritten with every
                                // column set on the freshly built row, including the Id from the
                                // JSON.
                                ComEntityBase.Update(_row, _where, _trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(_row, _trans);
                            }
                        }
                        #endregion

                        // The commit is reached only after every element has been written, so a
                        // batch is never stored partly.
                        res.Data = true;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Undoes every row this call wrote before the failing element.
                        if (_trans != null) _trans.Rollback();
                        // The method label runs straight into the exception text with no separator
                        // between them.
                        res.ErrMessage = "error from DownDataDao.UpdateItemFlavors()" + ex.Message;
                    }
                    finally
                    {
                        // Runs on both the success and the failure path; the enclosing using
                        // statements dispose the same objects again when their blocks end.
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            // Returns one result object for both outcomes; only exceptions raised inside the try
            // are captured.
            return res;
        }
        /// <summary>
        /// 菜品口味记录
        /// </summary>
        /// <param name="_obj"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateItemFlavorRow(JObject _obj, NpgsqlTransaction _trans)

        {
            // The empty row is shaped by the ItemFlavors table definition read through the
            // transaction, so its columns match what Update and Insert expect.
            DataRow _row = ComEntityBase.CreateRow("ItemFlavors", _trans);
            SetItemFlavorRow(_row, _obj);
            return _row;
        }
        /// <summary>
        /// 菜品口味行数据表格
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_obj"></param>
        private void SetItemFlavorRow(DataRow _row, JObject _obj)
        {
            // A required key read through the JObject indexer gives null when it is missing, and
            // calling ToString on it throws NullReferenceException, which aborts the caller's
            // whole batch.
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            // Tenant and branch come from the current session, not from the payload, so the stored
            // rows belong to the operator who is logged in.
            Table.SetValue(_row, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            Table.SetValue(_row, "BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            Table.SetValue(_row, "ItemId", _obj["ItemId"].ToString());
            Table.SetValue(_row, "FlavorCategoryId", _obj["FlavorCategoryId"].ToString());
            Table.SetValue(_row, "FlavorId", _obj["FlavorId"].ToString());
            Table.SetValue(_row, "FlavorCategoryName", _obj["FlavorCategoryName"].ToString());
            Table.SetValue(_row, "FlavorName", _obj["FlavorName"].ToString());
            Table.SetValue(_row, "Price", _obj["Price"].ToString());
            // NotItemNumEqual is optional: when the key is absent the column is not set and keeps
            // whatever default the new row carries.
            if (_obj["NotItemNumEqual"] != null)
            {
                Table.SetValue(_row, "NotItemNumEqual", _obj["NotItemNumEqual"].ToString());
            }
            // Revision goes through ConvertJTokenToLong instead of being passed as text like the
            // other fields.
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion
        #endregion

        #region SaveSubds 保存品项分类
        #region 保存品项分类
        /// <summary>
        /// 保存品项分类
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveSubds(JArray jarr)
        {
            // Unlike the Update variants, this result carries the filled DataTable itself as Data.
            SQLResult<DataTable> res = new SQLResult<DataTable>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // The whole table is built in memory before anything is written, so a bad
                        // element fails before any database write.
                        DataTable _table = CreateSubdsTable(jarr, _trans);
                        // All rows are handed over in one call that runs under the same
                        // transaction.
                        ComEntityBase.SaveTable(_table, _trans);
                        res.Data = _table;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null) _trans.Rollback();
                        res.ErrMessage = "error from DownDataDao.SaveSubds()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// 组装arr对象进行表格行填充
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private DataTable CreateSubdsTable(JArray jarr, NpgsqlTransaction trans)
        {
            // The column layout comes from the database's Subds definition. An empty array returns
            // this empty structure, so SaveTable receives zero rows.
            DataTable _table = ComEntityBase.GetTableStruct("Subds", trans);
            if (jarr.Count() <= 0) { return _table; }

            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                //合并行
                DataRow _row = _table.NewRow();
                // Uses the same setter as the Update path, so both write paths fill identical
                // columns.
                SetSubdRow(_row, _obj);
                // A row made by NewRow is not part of the table until it is added; without this
                // step SaveTable would not see it.
                _table.Rows.Add(_row);
            }
            return _table;
        }
        #endregion

        #region UpdateSubds 更新品项分类
        /// <summary>
        /// 更新品项分类
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateSubds(JArray jarr)
        {
            SQLResult<bool> res = new SQLResult<bool>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        #region 保存数据
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            //合并行
                            DataRow _row = CreateSubdRow(_obj, _trans);
                            // Subds rows are matched on Id alone. For example, Id "25" gives "id =
                            // 25", and a non-numeric Id throws and rolls back the batch.
                            string _where = string.Format("id = {0}", long.Parse(_obj["Id"].ToString()));
                            if (IsExist("Subds", _where, _conn))
                            {
                                ComEntityBase.Update(_row, _where, _trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(_row, _trans);
                            }
                        }
                        #endregion

                        res.Data = true;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null) _trans.Rollback();
                        res.ErrMessage = "error from DownDataDao.UpdateSubds()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// 品项分类记录
        /// </summary>
        /// <param name="_obj"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateSubdRow(JObject _obj, NpgsqlTransaction _trans)

        {
            // Builds a row with the Subds columns for the upsert path; SetSubdRow then fills it.
            DataRow _row = ComEntityBase.CreateRow("Subds", _trans);
            SetSubdRow(_row, _obj);
            return _row;
        }
        /// <summary>
        /// 品项分类行数据表格
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_obj"></param>
        private void SetSubdRow(DataRow _row, JObject _obj)
        {
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            // Tenant and branch are stamped from the session, the same as for the other tables.
            Table.SetValue(_row, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            Table.SetValue(_row, "BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            Table.SetValue(_row, "CategoryId", _obj["CategoryId"].ToString());
            Table.SetValue(_row, "Name", _obj["Name"].ToString());
            Table.SetValue(_row, "IsCoupon", _obj["IsCoupon"].ToString());
            Table.SetValue(_row, "IsMember", _obj["IsMember"].ToString());
            Table.SetValue(_row, "SortNo", _obj["SortNo"].ToString());
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
            Table.SetValue(_row, "IsMember", _obj["IsMember"].ToString());
            // A missing key falls back to "N". A key that is present but holds JSON null is a
            // non-null token whose ToString gives an empty string, so it yields "" rather than
            // "N".
            Table.SetValue(_row, "IsItemPosition", _obj["IsItemPosition"]?.ToString() ?? "N");
            // A missing OpenLowConsumer key is stored as an empty string instead of throwing as
            // the required fields do.
            Table.SetValue(_row, "OpenLowConsumer", _obj["OpenLowConsumer"]?.ToString() ?? "");
        }
        #endregion
        #endregion

        #region SaveRegionalDetails 保存区域打印机
        #region 保存区域打印机
        /// <summary>
        /// 保存区域打印机
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveRegionalDetails(JArray jarr)
        {
            SQLResult<DataTable> res = new SQLResult<DataTable>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        DataTable _table = CreateRegionalDetailsTable(jarr, _trans);
                        ComEntityBase.SaveTable(_table, _trans);
                        res.Data = _table;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null) _trans.Rollback();
                        res.ErrMessage = "error from DownDataDao.SaveRegionalDetails()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// 组装arr对象进行表格行填充
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private DataTable CreateRegionalDetailsTable(JArray jarr, NpgsqlTransaction trans)
        {
            // The layout comes from the RegionalDetails table; an empty array returns no rows.
            DataTable _table = ComEntityBase.GetTableStruct("RegionalDetails", trans);
            if (jarr.Count() <= 0) { return _table; }

            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                //合并行
                DataRow _row = _table.NewRow();
                // Uses the same setter as UpdateRegionalDetails, so both paths fill the same
                // columns.
                SetRegionalDetailRow(_row, _obj);
                _table.Rows.Add(_row);
            }
            return _table;
        }
        #endregion

        #region UpdateRegionalDetails 更新区域打印机
        /// <summary>
        /// 更新区域打印机
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateRegionalDetails(JArray jarr)
        {
            SQLResult<bool> res = new SQLResult<bool>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        #region 保存数据
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            //合并行
                            DataRow _row = CreateRegionalDetailRow(_obj, _trans);
                            // RegionalDetails rows are matched on Id alone, parsed as long before
                            // the clause is built.
                            string _where = string.Format("id = {0}", long.Parse(_obj["Id"].ToString()));
                            // An existing Id is overwritten in place; any other Id is inserted as
                            // a new row.
                            if (IsExist("RegionalDetails", _where, _conn))
                            {
                                ComEntityBase.Update(_row, _where, _trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(_row, _trans);
                            }
                        }
                        #endregion

                        res.Data = true;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null) _trans.Rollback();
                        res.ErrMessage = "error from DownDataDao.UpdateRegionalDetails()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// 区域打印机记录
        /// </summary>
        /// <param name="_obj"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateRegionalDetailRow(JObject _obj, NpgsqlTransaction _trans)

        {
            DataRow _row = ComEntityBase.CreateRow("RegionalDetails", _trans);
            SetRegionalDetailRow(_row, _obj);
            return _row;
        }
        /// <summary>
        /// 区域打印机行数据表格
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_obj"></param>
        private void SetRegionalDetailRow(DataRow _row, JObject _obj)
        {
            // Every key read without a null check must be present in the JSON object, or the batch
            // aborts.
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            // SettingId and the printer fields are copied as text from the payload; only TenantId
            // and BranchId come from the session.
            Table.SetValue(_row, "SettingId", _obj["SettingId"].ToString());
            Table.SetValue(_row, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            Table.SetValue(_row, "BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            Table.SetValue(_row, "Name", _obj["Name"].ToString());
            Table.SetValue(_row, "PrintType", _obj["PrintType"].ToString());
            Table.SetValue(_row, "AreaId", _obj["AreaId"].ToString());
            Table.SetValue(_row, "PrinterId", _obj["PrinterId"].ToString());
            Table.SetValue(_row, "PrinterNo", _obj["PrinterNo"].ToString());
            // Revision is converted to a long through the shared helper.
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion
        #endregion

        #region SaveItemRegionals 保存餐厅打印机
        #region 保存餐厅打印机
        /// <summary>
        /// 保存餐厅打印机
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveItemRegionals(JArray jarr)
        {
            SQLResult<DataTable> res = new SQLResult<DataTable>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // Builds every ItemRegionals row before any write, so a malformed element
                        // fails before the database is touched.
                        DataTable _table = CreateItemRegionalsTable(jarr, _trans);
                        ComEntityBase.SaveTable(_table, _trans);
                        res.Data = _table;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null) _trans.Rollback();
                        res.ErrMessage = "error from DownDataDao.SaveItemRegionals()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// 组装arr对象进行表格行填充
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private DataTable CreateItemRegionalsTable(JArray jarr, NpgsqlTransaction trans)
        {
            // The layout comes from the ItemRegionals table; an empty array gives an empty table.
            DataTable _table = ComEntityBase.GetTableStruct("ItemRegionals", trans);
            if (jarr.Count() <= 0) { return _table; }

            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                //合并行
                DataRow _row = _table.NewRow();
                SetItemRegionalRow(_row, _obj);
                _table.Rows.Add(_row);
            }
            return _table;
        }
        #endregion

        #region UpdateItemRegionals 更新餐厅打印机
        /// <summary>
        /// 更新餐厅打印机
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateItemRegionals(JArray jarr)
        {
            SQLResult<bool> res = new SQLResult<bool>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        #region 保存数据
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            //合并行
                            DataRow _row = CreateItemRegionalRow(_obj, _trans);
                            // ItemRegionals rows are matched on Id, e.g. Id "9" gives "id = 9".
                            string _where = string.Format("id = {0}", long.Parse(_obj["Id"].ToString()));
                            // Picks Update when a row with this Id is found and Insert otherwise.
                            if (IsExist("ItemRegionals", _where, _conn))
                            {
                                ComEntityBase.Update(_row, _where, _trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(_row, _trans);
                            }
                        }
                        #endregion

                        res.Data = true;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null) _trans.Rollback();
                        res.ErrMessage = "error from DownDataDao.UpdateItemRegionals()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// 餐厅打印机记录
        /// </summary>
        /// <param name="_obj"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateItemRegionalRow(JObject _obj, NpgsqlTransaction _trans)

        {
            DataRow _row = ComEntityBase.CreateRow("ItemRegionals", _trans);
            SetItemRegionalRow(_row, _obj);
            return _row;
        }
        /// <summary>
        /// 餐厅打印机行数据表格
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_obj"></param>
        private void SetItemRegionalRow(DataRow _row, JObject _obj)
        {
            // All fields except TenantId and BranchId are read as required keys; a missing one
            // throws NullReferenceException and rolls back the batch.
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            Table.SetValue(_row, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            Table.SetValue(_row, "BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            Table.SetValue(_row, "PrintType", _obj["PrintType"].ToString());
            Table.SetValue(_row, "ItemId", _obj["ItemId"].ToString());
            Table.SetValue(_row, "Number", _obj["Number"].ToString());
            Table.SetValue(_row, "SettingId", _obj["SettingId"].ToString());
            Table.SetValue(_row, "PrinterId", _obj["PrinterId"].ToString());
            Table.SetValue(_row, "PrinterNo", _obj["PrinterNo"].ToString());
            // The two regional type fields and PrintBill are stored as the payload's text.
            Table.SetValue(_row, "KitchenRegionalType", _obj["KitchenRegionalType"].ToString());
            Table.SetValue(_row, "ProductRegionalType", _obj["ProductRegionalType"].ToString());
            Table.SetValue(_row, "PrintBill", _obj["PrintBill"].ToString());
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion
        #endregion

        #region SaveItemRecommends 保存推荐菜品
        #region 保存推荐菜品
        /// <summary>
        /// 保存推荐菜品
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveItemRecommends(JArray jarr)
        {
            SQLResult<DataTable> res = new SQLResult<DataTable>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // Fills the ItemRecommends table in memory, then writes it in one
                        // SaveTable call under the transaction.
                        DataTable _table = CreateItemRecommendsTable(jarr, _trans);
                        ComEntityBase.SaveTable(_table, _trans);
                        res.Data = _table;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null) _trans.Rollback();
                        res.ErrMessage = "error from DownDataDao.SaveItemRecommends()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// 组装arr对象进行表格行填充
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private DataTable CreateItemRecommendsTable(JArray jarr, NpgsqlTransaction trans)
        {
            // The layout comes from the ItemRecommends table; an empty array returns it unfilled.
            DataTable _table = ComEntityBase.GetTableStruct("ItemRecommends", trans);
            if (jarr.Count() <= 0) { return _table; }

            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                //合并行
                DataRow _row = _table.NewRow();
                SetItemRecommendRow(_row, _obj);
                _table.Rows.Add(_row);
            }
            return _table;
        }
        #endregion

        #region UpdateItemRecommends 更新推荐菜品
        /// <summary>
        /// 更新推荐菜品
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateItemRecommends(JArray jarr)
        {
            SQLResult<bool> res = new SQLResult<bool>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        #region 保存数据
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            //合并行
                            DataRow _row = CreateItemRecommendRow(_obj, _trans);
                            // ItemRecommends rows are matched on Id alone, parsed as long.
                            string _where = string.Format("id = {0}", long.Parse(_obj["Id"].ToString()));
                            if (IsExist("ItemRecommends", _where, _conn))
                            {
                                ComEntityBase.Update(_row, _where, _trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(_row, _trans);
                            }
                        }
                        #endregion

                        res.Data = true;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null) _trans.Rollback();
                        // The label in this message differs from the method name.
                        res.ErrMessage = "error from DownDataDao.ItemRecommends()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// 推荐菜品记录
        /// </summary>
        /// <param name="_obj"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateItemRecommendRow(JObject _obj, NpgsqlTransaction _trans)

        {
            DataRow _row = ComEntityBase.CreateRow("ItemRecommends", _trans);
            SetItemRecommendRow(_row, _obj);
            return _row;
        }
        /// <summary>
        /// 推荐菜品行数据表格
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_obj"></param>
        private void SetItemRecommendRow(DataRow _row, JObject _obj)
        {
            // This setter writes TenantId from the session but no BranchId, so that column keeps
            // whatever default the new row carries.
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            Table.SetValue(_row, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            Table.SetValue(_row, "CategoryId", _obj["CategoryId"].ToString());
            Table.SetValue(_row, "SubdId", _obj["SubdId"].ToString());
            Table.SetValue(_row, "ItemId", _obj["ItemId"].ToString());
            // Revision is converted to a long through the shared helper, as in the other setters.
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion
        #endregion

        #region SaveChronography 保存定时时段配置
        #region 保存定时时段配置
        /// <summary>
        /// 保存定时时段配置
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveChronography(JArray jarr)
        {
            SQLResult<DataTable> res = new SQLResult<DataTable>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // Builds the chronography config rows, then saves them in one call inside
                        // the transaction.
                        DataTable _table = CreateChronographyTable(jarr, _trans);
                        ComEntityBase.SaveTable(_table, _trans);
                        res.Data = _table;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null) _trans.Rollback();
                        res.ErrMessage = "error from DownDataDao.SaveChronography()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// 组装arr对象进行表格行填充
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private DataTable CreateChronographyTable(JArray jarr, NpgsqlTransaction trans)
        {
            // The table name is written in lowercase, unlike the other tables, and is passed
            // unchanged to GetTableStruct.
            DataTable _table = ComEntityBase.GetTableStruct("chronographyconfigs", trans);
            if (jarr.Count() <= 0) { return _table; }

            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                //合并行
                DataRow _row = _table.NewRow();
                // The JSON-to-column mapping for these rows is done by SetChronographyRow.
                SetChronographyRow(_row, _obj);
                _table.Rows.Add(_row);
            }
            // Returns the filled table, or the bare structure when the array was empty.
            return _table;
        }
        #endregion
        #endregion
    }
}
