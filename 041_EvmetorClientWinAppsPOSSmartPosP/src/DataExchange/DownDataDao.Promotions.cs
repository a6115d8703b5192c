/*
 * Turns downloaded JSON arrays of promotion items, member discount scheme details, item specs,
 * dining tables and table areas into rows of local PostgreSQL tables of the same names, stamping
 * every row with the logged-in operator's tenant and branch. There are two write paths. The Save
 * methods build one DataTable from the whole array through a Create…Table helper and pass it to
 * ComEntityBase.SaveTable. The Update methods walk the array and, for each item, check whether a
 * matching row exists, then update or insert it. Each of these methods opens its own connection
 * and transaction and commits only after its writes succeed; on an exception it rolls back and
 * reports the message in the returned SQLResult instead of throwing. One Set…Row method per table
 * holds the field mapping and is shared by both paths, so changing a mapping changes both.
 */
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;
using System.Data;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange
{
    public partial class DownDataDao
    {
        /// <summary>
        /// 下载的json数据转换成表
        /// </summary>
        private DataTable CreatePromotionitemsTable(JArray jarr, NpgsqlTransaction trans)
        {

            //新建表
            DataTable dataTable = ComEntityBase.GetTableStruct("Promotionitems", trans);

            //没有数据
            if (jarr.Count() <= 0)
                return dataTable;

            DataTable tb = new DataTable();
            // Walks the array in order, so rows end up in the same order as the download.
            for (int i = 0; i < jarr.Count(); i++)
            {
                // Every element must be a JSON object; any other token makes this cast throw
                // InvalidCastException, which is not caught here and reaches the caller's try
                // block.
                JObject jobj = (JObject)jarr[i];
                // NewRow gives a detached row with this table's columns and defaults; it joins the
                // table only after the Add below, so a mapping that throws midway never leaves a
                // half-filled row in the table.
                DataRow dr = dataTable.NewRow();
                SetPromotionitemRow(dr, jobj);
                //加入表
                dataTable.Rows.Add(dr);
            }
            // All rows are in the Added state; writing them to the database is left to the caller.
            return dataTable;
        }

        /// <summary>
        /// 下载更新
        /// </summary>
        private SQLResult<bool> UpdatePromotionitems(JArray jarr)
        {
            // Data stays at its default unless the loop finishes, so callers detect failure
            // through ErrMessage and a Data that is not true.
            SQLResult<bool> sqlResult = new SQLResult<bool>();

            // The connection serves both to begin the transaction and for every IsExist lookup in
            // the loop.
            using (NpgsqlConnection npgsqlConnector = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction npgsqlTransaction = npgsqlConnector.BeginTransaction())
                {
                    try
                    {
                        // All items share one transaction, so the batch is all-or-nothing. An
                        // exception on any item rolls back every write made before it, for example
                        // a missing "Id" key, where the JObject indexer returns null and ToString
                        // throws.
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject jobj = (JObject)jarr[i];

                            // Each item gets a standalone row shaped like "Promotionitems" rather
                            // than a row in a shared table, because rows here are written one at a
                            // time.
                            DataRow dr = CreatePromotionitemRow(jobj, npgsqlTransaction);

                            //判断添加和更新
                            string filterExpr = string.Format("id = '{0}'", jobj["Id"].ToString().Replace("'", "''"));

                            // The filter matches on id, with single quotes doubled so the value
                            // stays one SQL string literal; an id of a'b becomes id = 'a''b'. A
                            // match is updated in place with the same filter, and an unknown id is
                            // inserted.
                            if (IsExist("Promotionitems", filterExpr, npgsqlConnector))
                            {
                                //更新
                                ComEntityBase.Update(dr, filterExpr, npgsqlTransaction);
                            }
                            else
                            {
                                //添加
                                ComEntityNpgsql.Insert(dr, npgsqlTransaction);
                            }
                        }
                        // Reached only when every item was written without an exception.
                        sqlResult.Data = true;
                        npgsqlTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Undoes every update and insert this batch has made so far.
                        if (npgsqlTransaction != null)
                            npgsqlTransaction.Rollback();

                        // The exception is swallowed; its message is appended straight after the
                        // method tag, and that text is the only sign of failure the caller gets.
                        sqlResult.ErrMessage = "error from DownDataDao.UpdatePromotionitems()" + ex.Message;
                    }
                    finally
                    {
                        // Disposes the transaction and the connection before the method returns,
                        // while still inside the using blocks.
                        if (npgsqlTransaction != null)
                        {
                            npgsqlTransaction.Dispose();
                            npgsqlConnector.Dispose();
                        }
                    }
                }
            }


            return sqlResult;
        }

        /// <summary>
        /// Builds one row with the local "Promotionitems" columns and fills it through the same
        /// mapping the table-building path uses, so both write paths store identical values.
        /// </summary>
        private DataRow CreatePromotionitemRow(JObject _obj, NpgsqlTransaction _trans)
        {
            //新建行
            DataRow dr = ComEntityBase.CreateRow("Promotionitems", _trans);
            SetPromotionitemRow(dr, _obj);
            return dr;
        }
        /// <summary>
        /// Maps one downloaded promotion item onto the row. Fields read with a direct ToString (Id,
        /// SheetNo, ModeType, Week, ItemId, MemberCategoryId, CategoryId, ScopeType, SpecId) throw
        /// NullReferenceException when their key is absent. Fields passed to the ConvertJTokenTo
        /// helpers handle missing keys as those helpers do.
        /// </summary>
        private void SetPromotionitemRow(DataRow _row, JObject _obj)
        {

            //obj(JObject)转换成的row与数据库的表字段类型不同的情况
            //根据实际情况处理各种特殊情况
            _row.SetValue("Id", _obj["Id"].ToString());
            // TenantId and BranchId come from the logged-in operator, not from the JSON, so
            // SysEnvironment.LoginData must be filled before a download runs, and every row is
            // stamped with the current session's tenant and branch.
            _row.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            _row.SetValue("BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            //ProId 
            _row.SetValue("ProId", this.ConvertJTokenToLong(_obj["ProId"]));
            //Name
            _row.SetValue("Name", _obj["Name"]);

            // Name above is passed as the raw JToken rather than a string, so how it is stored
            // depends on SetValue; SheetNo and ModeType are stored as their JSON text.
            _row.SetValue("SheetNo", _obj["SheetNo"].ToString());
            _row.SetValue("ModeType", _obj["ModeType"].ToString());

            // A missing or empty BeginDate is stored as an empty string. Otherwise the token is
            // read as a DateTime and rewritten as 24-hour "yyyy-MM-dd HH:mm:ss" text, which drops
            // any fractional seconds.
            string BeginDate = "";
            if (_obj["BeginDate"] != null && !string.IsNullOrEmpty(_obj["BeginDate"].ToString()))
            {
                // ToObject throws when the text cannot be read as a date; in the Update path that
                // rolls back the whole batch.
                DateTime dt = _obj["BeginDate"].ToObject<DateTime>();
                BeginDate = dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
            _row.SetValue("BeginDate", BeginDate);


           // EndDate follows the same rule as BeginDate: empty string when missing or empty,
           // otherwise reformatted to "yyyy-MM-dd HH:mm:ss".
           string EndDate = "";
            if (_obj["EndDate"] != null && !string.IsNullOrEmpty(_obj["EndDate"].ToString()))
            {
                DateTime dt = _obj["EndDate"].ToObject<DateTime>();
                EndDate = dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
            _row.SetValue("EndDate", EndDate);
            

            // BeginTime counts only when present, non-empty and not the text "0", so "0" is read
            // as having no start time.
            string BeginTime = "";
            if (_obj["BeginTime"] != null && !string.IsNullOrEmpty(_obj["BeginTime"].ToString()) && _obj["BeginTime"].ToString() != "0")
            {
                BeginTime = _obj["BeginTime"].ToString();
            }
            // When BeginTime does not count, the column is not touched and keeps the default the
            // new row was created with, instead of receiving an empty string as the date columns
            // do.
            if (!string.IsNullOrEmpty(BeginTime))
            {
                _row.SetValue("BeginTime", BeginTime);
            }


             // EndTime follows the same rule as BeginTime: "0", empty or missing leaves the column
             // at its default.
             string EndTime = "";
            if (_obj["EndTime"] != null && !string.IsNullOrEmpty(_obj["EndTime"].ToString()) && _obj["EndTime"].ToString() != "0")
            {
                EndTime = _obj["EndTime"].ToString();
            }
            if (!string.IsNullOrEmpty(EndTime))
            {
                _row.SetValue("EndTime", EndTime);
            }


            // Week, ItemId and MemberCategoryId are stored as their JSON text and must be present
            // in the object.
            _row.SetValue("Week", _obj["Week"].ToString());
            _row.SetValue("ItemId", _obj["ItemId"].ToString());
            _row.SetValue("MemberCategoryId", _obj["MemberCategoryId"].ToString());

            // Prices default to 0 when the key is missing or empty. decimal.TryParse also sets the
            // value to 0 when the text does not parse, and it uses the current culture. On a
            // culture with a dot separator, "12.5" gives 12.5 and "abc" gives 0.
            decimal OrignalPrice = 0;
            if (_obj["OrignalPrice"] != null && !string.IsNullOrEmpty(_obj["OrignalPrice"].ToString()))
            {
                decimal.TryParse(_obj["OrignalPrice"].ToString(), out OrignalPrice);
            }
            _row.SetValue("OrignalPrice", OrignalPrice);

            // SpecialPrice follows the same default-to-0 rule as OrignalPrice.
            decimal SpecialPrice = 0;
            if (_obj["SpecialPrice"] != null && !string.IsNullOrEmpty(_obj["SpecialPrice"].ToString()))
            {
                decimal.TryParse(_obj["SpecialPrice"].ToString(), out SpecialPrice);
            }
            _row.SetValue("SpecialPrice", SpecialPrice);


            // In promotion items a missing Discount becomes 0, unlike the member discount mapping
            // further down, where it becomes 100.
            decimal Discount = 0;
            if (_obj["Discount"] != null && !string.IsNullOrEmpty(_obj["Discount"].ToString()))
            {
                decimal.TryParse(_obj["Discount"].ToString(), out Discount);
            }
            _row.SetValue("Discount", Discount);

            _row.SetValue("CategoryId", _obj["CategoryId"].ToString());
            _row.SetValue("ScopeType", _obj["ScopeType"].ToString());
            // The remaining numeric fields go through the ConvertJTokenTo helpers, which pick the
            // stored type: short for the type and flag fields, decimal for the amounts, long for
            // Revision.
            _row.SetValue("FullReductionType", this.ConvertJTokenToShort(_obj["FullReductionType"]));
            _row.SetValue("FullAmount", this.ConvertJTokenToDecimal(_obj["FullAmount"]));
            _row.SetValue("ReduceAmount", this.ConvertJTokenToDecimal(_obj["ReduceAmount"]));
            _row.SetValue("IsMultiple", this.ConvertJTokenToShort(_obj["IsMultiple"]));
            _row.SetValue("ApplyType", this.ConvertJTokenToShort(_obj["ApplyType"]));
            // SpecId is stored as text and must be present.
            _row.SetValue("SpecId", _obj["SpecId"].ToString());
            _row.SetValue("Revision", this.ConvertJTokenToLong(_obj["Revision"]));
            _row.SetValue("AddPrice", this.ConvertJTokenToDecimal(_obj["AddPrice"]));
            _row.SetValue("ItemApplyMode", this.ConvertJTokenToShort(_obj["ItemApplyMode"]));
        }


        #region 会员折扣下载详情

        /// <summary>
        /// Saves all downloaded member discount details with one SaveTable call in one transaction
        /// and returns the saved table in Data.
        /// </summary>
        private SQLResult<DataTable> SaveDiscountSchemeDetails(JArray jarr)
        {
            SQLResult<DataTable> sqlResult = new SQLResult<DataTable>();

            using (NpgsqlConnection npgsqlConnector = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction npgsqlTransaction = npgsqlConnector.BeginTransaction())
                {
                    try
                    {
                        // Any exception while building rows, such as a non-object element or a
                        // missing key, lands in the catch below.
                        DataTable dataTable = this.CreateDiscountSchemeDetailsTable(jarr, npgsqlTransaction);
                        // With an empty array nothing is saved or committed, and the method
                        // returns with neither Data nor ErrMessage set.
                        if (dataTable.Rows.Count > 0)
                        {
                            ComEntityBase.SaveTable(dataTable, npgsqlTransaction);
                            sqlResult.Data = dataTable;
                            // Commit happens only after SaveTable has written every row built from
                            // the array.
                            npgsqlTransaction.Commit();
                        }


                    }
                    catch (Exception ex)
                    {
                        if (npgsqlTransaction != null)
                            npgsqlTransaction.Rollback();

                        // Failures are reported only through ErrMessage; Data stays unset.
                        sqlResult.ErrMessage = "error from DownDataDao.SaveDiscountSchemeDetails()" + ex.Message;
                    }
                    finally
                    {
                        // Disposes the transaction and the connection before returning.
                        if (npgsqlTransaction != null)
                        {
                            npgsqlTransaction.Dispose();
                            npgsqlConnector.Dispose();
                        }
                    }
                }
            }


            return sqlResult;
        }
        /// <summary>
        /// 下载的json数据转换成表
        /// </summary>
        private DataTable CreateDiscountSchemeDetailsTable(JArray jarr, NpgsqlTransaction trans)
        {

            //新建表
            DataTable dataTable = ComEntityBase.GetTableStruct("DiscountSchemeDetails", trans);
            //没有数据
            if (jarr.Count() <= 0)
                return dataTable;

            // Rows are built from "DiscountSchemeDetails" columns, one per array element, in array
            // order.
            DataTable tb = new DataTable();
            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject jobj = (JObject)jarr[i];
                DataRow dr = dataTable.NewRow();
                // SetDiscountSchemeDetailsRow fills the row before it is added, so a mapping
                // exception leaves the table without that row.
                SetDiscountSchemeDetailsRow(dr, jobj);
                //加入表
                dataTable.Rows.Add(dr);
            }

            return dataTable;
        }


        /// <summary>
        /// 下载更新
        /// </summary>
        private SQLResult<bool> UpdateDiscountSchemeDetails(JArray jarr)
        {
            // Data becomes true only after every item has been upserted and the transaction
            // committed.
            SQLResult<bool> sqlResult = new SQLResult<bool>();

            using (NpgsqlConnection npgsqlConnector = SysConnection.GetNpgsqlConnectionSql())
            {

                using (NpgsqlTransaction npgsqlTransaction = npgsqlConnector.BeginTransaction())
                {
                    try
                    {
                        // Same per-item insert-or-update flow as UpdatePromotionitems, against
                        // "DiscountSchemeDetails" matched by id; one failing item rolls back the
                        // whole batch.
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject jobj = (JObject)jarr[i];

                            DataRow dr = CreateDiscountSchemeDetailsRow(jobj, npgsqlTransaction);

                            //判断添加和更新
                            string filterExpr = string.Format("id = '{0}'", jobj["Id"].ToString().Replace("'", "''"));

                            // The id is quote-escaped in the filter above; existing rows are
                            // updated with that filter, and new ids are inserted.
                            if (IsExist("DiscountSchemeDetails", filterExpr, npgsqlConnector))
                            {
                                //更新
                                ComEntityBase.Update(dr, filterExpr, npgsqlTransaction);
                            }
                            else
                            {
                                //添加
                                ComEntityNpgsql.Insert(dr, npgsqlTransaction);
                            }
                        }
                        sqlResult.Data = true;
                        npgsqlTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (npgsqlTransaction != null)
                            npgsqlTransaction.Rollback();

                        // The exception is not rethrown; the caller sees the failure only through
                        // this message.
                        sqlResult.ErrMessage = "error from DownDataDao.UpdateDiscountSchemeDetails()" + ex.Message;
                    }
                    finally
                    {
                        if (npgsqlTransaction != null)
                        {
                            npgsqlTransaction.Dispose();
                            npgsqlConnector.Dispose();
                        }
                    }
                }
            }


            return sqlResult;
        }

        /// <summary>
        /// Builds a standalone "DiscountSchemeDetails" row for the per-item update path.
        /// </summary>
        private DataRow CreateDiscountSchemeDetailsRow(JObject _obj, NpgsqlTransaction _trans)
        {
            //新建行
            DataRow dr = ComEntityBase.CreateRow("DiscountSchemeDetails", _trans);
            SetDiscountSchemeDetailsRow(dr, _obj);
            return dr;
        }
        /// <summary>
        /// Maps one member discount detail. Tenant and branch come from the current operator, Name
        /// is passed as the raw token, and CategoryId must be present because it is read with
        /// ToString.
        /// </summary>
        private void SetDiscountSchemeDetailsRow(DataRow _row, JObject _obj)
        {
            _row.SetValue("Id", _obj["Id"].ToString());
            _row.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            _row.SetValue("BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            //ProId 
            _row.SetValue("ProId", this.ConvertJTokenToLong(_obj["ProId"]));
            //Name
            _row.SetValue("Name", _obj["Name"]);
            //类目折扣，防止有为null或者为空值的情况
            decimal Discount = 100;
            // Discount starts at 100 and keeps that value only when the key is missing or empty.
            // When the key is present but unparseable, TryParse overwrites it with 0: missing
            // gives 100, "85" gives 85, "n/a" gives 0.
            if (_obj["Discount"] != null && !string.IsNullOrEmpty(_obj["Discount"].ToString()))
            {
                decimal.TryParse(_obj["Discount"].ToString(), out Discount);
            }
            _row.SetValue("Discount", Discount);


            _row.SetValue("CategoryId", _obj["CategoryId"].ToString());
            // ApplyType is stored as short and Revision as long through the conversion helpers.
            _row.SetValue("ApplyType", this.ConvertJTokenToShort(_obj["ApplyType"]));
            _row.SetValue("Revision", this.ConvertJTokenToLong(_obj["Revision"]));
        }

        #endregion




        #region 产品规格

        /// <summary>
        /// Saves the downloaded item specs in one SaveTable call. Unlike SaveDiscountSchemeDetails,
        /// there is no empty check, so an empty array still calls SaveTable with an empty table and
        /// commits.
        /// </summary>
        private SQLResult<DataTable> SaveItemspecs(JArray jarr)
        {
            SQLResult<DataTable> sqlResult = new SQLResult<DataTable>();

            using (NpgsqlConnection npgsqlConnector = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction npgsqlTransaction = npgsqlConnector.BeginTransaction())
                {
                    try
                    {
                        DataTable dataTable = this.CreateItemspecsTable(jarr, npgsqlTransaction);

                        // SaveTable gets every row in the Added state, as built by
                        // CreateItemspecsTable.
                        ComEntityBase.SaveTable(dataTable, npgsqlTransaction);

                        sqlResult.Data = dataTable;
                        npgsqlTransaction.Commit();

                    }
                    catch (Exception ex)
                    {
                        if (npgsqlTransaction != null)
                            npgsqlTransaction.Rollback();

                        // The exception is swallowed and reported only in ErrMessage after the
                        // rollback.
                        sqlResult.ErrMessage = "error from DownDataDao.SaveItemspecs()" + ex.Message;
                    }
                    finally
                    {
                        if (npgsqlTransaction != null)
                        {
                            npgsqlTransaction.Dispose();
                            npgsqlConnector.Dispose();
                        }
                    }
                }
            }


            return sqlResult;
        }
        /// <summary>
        /// 下载的json数据转换成表
        /// </summary>
        private DataTable CreateItemspecsTable(JArray jarr, NpgsqlTransaction trans)
        {

            //新建表
            DataTable dataTable = ComEntityBase.GetTableStruct("Itemspecs", trans);

            //没有数据
            if (jarr.Count() <= 0)
                return dataTable;

            DataTable tb = new DataTable();
            // One row per element, in order; every element must be a JSON object.
            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject jobj = (JObject)jarr[i];
                DataRow dr = dataTable.NewRow();
                SetItemspecRow(dr, jobj);
                //加入表
                dataTable.Rows.Add(dr);
            }

            return dataTable;
        }
        /// <summary>
        /// 保存
        /// </summary>
        private SQLResult<bool> UpdateItemspecs(JArray jarr)
        {
            // Upserts item specs one at a time inside a single transaction; Data becomes true only
            // when all succeed.
            SQLResult<bool> sqlResult = new SQLResult<bool>();

            using (NpgsqlConnection npgsqlConnector = SysConnection.GetNpgsqlConnectionSql())
            {

                using (NpgsqlTransaction npgsqlTransaction = npgsqlConnector.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject jobj = (JObject)jarr[i];


                            // Each item gets its own standalone "Itemspecs" row, filled by
                            // SetItemspecRow.
                            DataRow dr = CreateItemspecRow(jobj, npgsqlTransaction);

                            //判断添加和更新
                            string filterExpr = string.Format("itemid" + "= '{0}' and specid" + "= '{1}'", jobj["ItemId"].ToString().Replace("'", "''"), jobj["SpecId"].ToString().Replace("'", "''"));

                            // Spec rows are matched on the ItemId and SpecId pair, each
                            // quote-escaped, not on Id. A downloaded spec whose pair already
                            // exists therefore updates that row even when its Id differs, and a
                            // missing ItemId or SpecId key throws and rolls back the batch.
                            if (IsExist("Itemspecs", filterExpr, npgsqlConnector))
                            {
                                //更新
                                ComEntityBase.Update(dr, filterExpr, npgsqlTransaction);
                            }
                            else
                            {
                                //添加
                                ComEntityNpgsql.Insert(dr, npgsqlTransaction);
                            }
                        }
                        sqlResult.Data = true;
                        npgsqlTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (npgsqlTransaction != null)
                            npgsqlTransaction.Rollback();

                        // Failure is reported only through this message; nothing is rethrown.
                        sqlResult.ErrMessage = "error from DownDataDao.UpdateItemspecs()" + ex.Message;
                    }
                    finally
                    {
                        if (npgsqlTransaction != null)
                        {
                            npgsqlTransaction.Dispose();
                            npgsqlConnector.Dispose();
                        }
                    }
                }
            }


            return sqlResult;
        }
        /// <summary>
        /// Builds a standalone "Itemspecs" row for the per-item path from the shared mapping.
        /// </summary>
        private DataRow CreateItemspecRow(JObject _obj, NpgsqlTransaction _trans)
        {
            //新建行
            DataRow dr = ComEntityBase.CreateRow("Itemspecs", _trans);
            SetItemspecRow(dr, _obj);
            return dr;
        }
        /// <summary>
        /// Maps one item spec. Every field read with ToString must be present in the object, or
        /// NullReferenceException is thrown.
        /// </summary>
        private void SetItemspecRow(DataRow _row, JObject _obj)
        {


            _row.SetValue("Id", _obj["Id"].ToString());
            _row.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            _row.SetValue("BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            _row.SetValue("ItemId", (_obj["ItemId"]).ToString());
            _row.SetValue("SpecId", (_obj["SpecId"]).ToString());
            _row.SetValue("SpecName", (_obj["SpecName"]).ToString());
            // Price is stored as its JSON text, while VipPrice goes through the decimal helper.
            _row.SetValue("Price", (_obj["Price"]).ToString());
            _row.SetValue("VipPrice", this.ConvertJTokenToDecimal(_obj["VipPrice"]));
            _row.SetValue("Revision", this.ConvertJTokenToLong(_obj["Revision"]));
            // RealId receives the same downloaded Id as the Id column.
            _row.SetValue("RealId", _obj["Id"].ToString());
        }

        #endregion


        #region 桌台/区域

        /// <summary>
        /// 桌台保存
        /// </summary>
        private SQLResult<DataTable> SaveTables(JArray jarr)
        {
            // Saves all downloaded dining tables into "Tables" with one SaveTable call. An empty
            // array still saves an empty table and commits.
            SQLResult<DataTable> sqlResult = new SQLResult<DataTable>();

            using (NpgsqlConnection npgsqlConnector = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction npgsqlTransaction = npgsqlConnector.BeginTransaction())
                {
                    try
                    {
                        // CreateDesksTable builds the rows from the "Tables" column layout.
                        DataTable dataTable = this.CreateDesksTable(jarr, npgsqlTransaction);

                        ComEntityBase.SaveTable(dataTable, npgsqlTransaction);
                        sqlResult.Data = dataTable;
                        npgsqlTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (npgsqlTransaction != null)
                            npgsqlTransaction.Rollback();

                        // The exception is reported only through ErrMessage after the rollback.
                        sqlResult.ErrMessage = "error from DownDataDao.SaveTables()" + ex.Message;
                    }
                    finally
                    {
                        if (npgsqlTransaction != null)
                        {
                            npgsqlTransaction.Dispose();
                            npgsqlConnector.Dispose();
                        }
                    }
                }
            }


            return sqlResult;
        }
        /// <summary>
        /// 下载的json数据转换成表
        /// </summary>
        private DataTable CreateDesksTable(JArray jarr, NpgsqlTransaction trans)
        {

            //新建表
            DataTable dataTable = ComEntityBase.GetTableStruct("Tables", trans);

            //没有数据
            if (jarr.Count() <= 0)
                return dataTable;

            DataTable tb = new DataTable();
            // One row per element, in array order, mapped by SetTableRow.
            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject jobj = (JObject)jarr[i];
                DataRow dr = dataTable.NewRow();
                SetTableRow(dr, jobj);
                //加入表
                dataTable.Rows.Add(dr);
            }

            return dataTable;
        }

        private SQLResult<bool> UpdateTables(JArray jarr)
        {
            // Data becomes true only when every dining table has been upserted and committed.
            SQLResult<bool> sqlResult = new SQLResult<bool>();

            using (NpgsqlConnection npgsqlConnector = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction npgsqlTransaction = npgsqlConnector.BeginTransaction())
                {
                    try
                    {
                        // Same insert-or-update flow as the other Update methods, against "Tables"
                        // matched by the quote-escaped id; any failing item rolls back the batch.
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject jobj = (JObject)jarr[i];

                            DataRow dr = CreateTableRow(jobj, npgsqlTransaction);

                            //判断添加和更新
                            string filterExpr = string.Format("id = '{0}'", jobj["Id"].ToString().Replace("'", "''"));

                            if (IsExist("Tables", filterExpr, npgsqlConnector))
                            {
                                //更新
                                ComEntityBase.Update(dr, filterExpr, npgsqlTransaction);
                            }
                            else
                            {
                                //添加
                                ComEntityNpgsql.Insert(dr, npgsqlTransaction);
                            }
                        }
                        sqlResult.Data = true;
                        npgsqlTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (npgsqlTransaction != null)
                            npgsqlTransaction.Rollback();

                        // The exception is swallowed; only this message reaches the caller.
                        sqlResult.ErrMessage = "error from DownDataDao.UpdateTables()" + ex.Message;
                    }
                    finally
                    {
                        if (npgsqlTransaction != null)
                        {
                            npgsqlTransaction.Dispose();
                            npgsqlConnector.Dispose();
                        }
                    }
                }

            }

            return sqlResult;
        }
        /// <summary>
        /// Builds a standalone "Tables" row for the per-item update path.
        /// </summary>
        private DataRow CreateTableRow(JObject _obj, NpgsqlTransaction _trans)
        {
            //新建行
            DataRow dr = ComEntityBase.CreateRow("Tables", _trans);
            SetTableRow(dr, _obj);
            return dr;
        }
        /// <summary>
        /// Maps one dining table. Tenant and branch come from the current operator, and Name,
        /// AreaId and Seats must be present because they are read with ToString.
        /// </summary>
        private void SetTableRow(DataRow _row, JObject _obj)
        {

            _row.SetValue("Id", _obj["Id"].ToString());
            _row.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            _row.SetValue("BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            _row.SetValue("Name", _obj["Name"].ToString());
            _row.SetValue("AreaId", _obj["AreaId"].ToString());
            // Seats is stored as its JSON text, not converted to a number here.
            _row.SetValue("Seats", _obj["Seats"].ToString());
            _row.SetValue("Revision", this.ConvertJTokenToLong(_obj["Revision"]));
            // Code, unlike Name, AreaId and Seats, allows a missing key and then becomes an empty
            // string.
            _row.SetValue("Code", _obj["Code"] == null ? "" : _obj["Code"].ToString());
            // SortNo is converted with ConvertJTokenToInt, with 0 passed as its second argument.
            _row.SetValue("SortNo", this.ConvertJTokenToInt(_obj["SortNo"], 0));

        }

        /// <summary>
        /// 桌台区域保存
        /// </summary>
        private SQLResult<DataTable> SaveTableareas(JArray jarr)
        {
            // Saves all downloaded table areas into "Tableareas" in one SaveTable call and one
            // transaction. An empty array still commits an empty save.
            SQLResult<DataTable> sqlResult = new SQLResult<DataTable>();

            using (NpgsqlConnection npgsqlConnector = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction npgsqlTransaction = npgsqlConnector.BeginTransaction())
                {
                    try
                    {
                        // Rows are built by CreateTableareasTable; any exception during building
                        // or saving rolls back and is reported in ErrMessage.
                        DataTable dataTable = this.CreateTableareasTable(jarr, npgsqlTransaction);

                        ComEntityBase.SaveTable(dataTable, npgsqlTransaction);
                        sqlResult.Data = dataTable;
                        npgsqlTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (npgsqlTransaction != null)
                            npgsqlTransaction.Rollback();

                        // The exception is not rethrown; the caller sees the failure only through
                        // this message.
                        sqlResult.ErrMessage = "error from DownDataDao.SaveTableareas()" + ex.Message;
                    }
                    finally
                    {
                        if (npgsqlTransaction != null)
                        {
                            npgsqlTransaction.Dispose();
                            npgsqlConnector.Dispose();
                        }
                    }
                }

            }


            return sqlResult;
        }
        /// <summary>
        /// 下载的json数据转换成表
        /// </summary>
        private DataTable CreateTableareasTable(JArray jarr, NpgsqlTransaction trans)
        {

            //新建表
            DataTable dataTable = ComEntityBase.GetTableStruct("Tableareas", trans);

            //没有数据
            if (jarr.Count() <= 0)
                return dataTable;

            DataTable tb = new DataTable();
            // One row per element, in array order, with the "Tableareas" column layout.
            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject jobj = (JObject)jarr[i];
                DataRow dr = dataTable.NewRow();
                // SetTableAreaRow fills the row before it is added, so a row that fails mapping
                // never joins the table.
                SetTableAreaRow(dr, jobj);
                //加入表
                dataTable.Rows.Add(dr);
            }

            return dataTable;
        }

        #endregion

    }
}
