/*
 * Copies downloaded records, which arrive as JSON arrays, into local PostgreSQL tables:
 * categories, items, item sale times, package groups and item details. There are two write paths.
 * The Save* methods fill an empty DataTable, built from the target table's schema, and pass it to
 * ComEntityBase.SaveTable in one transaction. The Update* methods walk the array and build one row
 * per object; they check whether its id already exists and then update or insert it. Each Save or
 * Update call opens its own connection and transaction and commits only after the whole array is
 * written; on an exception it rolls back and reports the message in ErrMessage. Both paths share
 * the Set*Row methods, so a change to a column mapping affects both.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.Common;
using Newtonsoft.Json;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Newtonsoft.Json.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange
{
    public partial class DownDataDao
    {
        #region SaveCategories
        
        /// <summary>
        /// 保存分类信息
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateCategories(JArray jarr)
        {
            // The result carries success in Data and any failure text in ErrMessage, so callers
            // read the outcome from here instead of catching exceptions.
            SQLResult<bool> result = new SQLResult<bool>();
            // A fresh connection per call keeps this batch's transaction separate from any other
            // category writes.
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                // Every row in the array goes through this one transaction, so the categories are
                // either all applied or none are.
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            // The row is built before the existence check so that the same filled
                            // row serves both the update and the insert branch.
                            DataRow _row = CreateCategoryRow(_obj, _trans);

                            // Id is parsed to a long and formatted into the filter, e.g. Id "1024"
                            // gives "id = 1024". A non-numeric or missing Id throws here, and the
                            // catch rolls back the whole batch.
                            string whereSql = $"id = {long.Parse(_obj["Id"].ToString())}";
                            // The existence check runs against the connection rather than the
                            // transaction; its answer picks between overwriting the existing row
                            // and inserting a new one.
                            bool isExist = IsExist("Categories", whereSql, _conn);
                            if (isExist)
                            {
                                // The whole row, including TenantId and Revision, replaces the
                                // matching row's values.
                                ComEntityBase.Update(_row, whereSql, _trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(_row, _trans);
                            }
                        }

                        // Data becomes true only after every object in the array has been written
                        // without an exception.
                        result.Data = true;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            // Rolling back discards every category already updated or inserted in
                            // this call, so a bad object part way through the array leaves the
                            // table as it was.
                            _trans.Rollback();
                        }
                        // The exception is turned into text on the result rather than rethrown, so
                        // the caller must check ErrMessage.
                        result.ErrMessage = "error from DownDataDao.UpdateCategories()" + ex.Message;
                    }
                    finally
                    {
                        if (_trans != null)
                        {
                            // Both the transaction and the connection are disposed here, and the
                            // enclosing using blocks dispose them again when they exit.
                            _trans.Dispose();
                            _conn.Dispose();
                        }
                    }
                }
            }
            return result;
        }

        #region 分类信息

        /// <summary>
        /// 创建分类DataRow
        /// </summary>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateCategoryRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // CreateRow is given the transaction, so the row's column layout comes from the
            // Categories table as the current transaction sees it.
            DataRow _row = ComEntityBase.CreateRow("Categories", _trans);
            SetCategoryRow(_row, _obj);
            return _row;
        }

        /// <summary>
        /// 设置分类Row值
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_obj"></param>
        private void SetCategoryRow(DataRow _row, JObject _obj)
        {
            // Each direct ToString call requires the key to be present in the JSON. A missing key
            // gives a null token and throws NullReferenceException, which rolls back the caller's
            // batch. A key present with a JSON null value gives an empty string.
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            // TenantId comes from the logged-in operator rather than the downloaded object, so
            // every category is stored under the current tenant.
            Table.SetValue(_row, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            Table.SetValue(_row, "Name", _obj["Name"].ToString());
            Table.SetValue(_row, "SortNo", _obj["SortNo"].ToString());
            Table.SetValue(_row, "Type", _obj["Type"].ToString());
            Table.SetValue(_row, "PrinterNo", _obj["PrinterNo"].ToString());
            Table.SetValue(_row, "IsVisiable", _obj["IsVisiable"].ToString());
            // IsCashCoupon and Revision go through the ConvertJTokenTo helpers instead of a direct
            // ToString call.
            Table.SetValue(_row, "IsCashCoupon", ConvertJTokenToStr(_obj["IsCashCoupon"]));
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
        }

        #endregion
        #endregion

        #region SaveItems

        /// <summary>
        /// 保存商品信息
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveItems(JArray jarr)
        {
            // This is the bulk path: the whole array becomes one DataTable, and that table is
            // returned in Data once it has been saved.
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // The table is built inside the transaction, so the schema lookup and the
                        // save share the same transaction.
                        DataTable dt = CreateItemDataTable(jarr, _trans);

                        // SaveTable writes the whole table at once. If it throws, the catch rolls
                        // back and Data is left unset.
                        ComEntityBase.SaveTable(dt, _trans);

                        // The saved table is handed back so the caller can use the rows just
                        // written.
                        result.Data = dt;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            // The rollback undoes the SaveTable call for every row, so a partial
                            // item list is never committed.
                            _trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.SaveItems()" + ex.Message;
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
            return result;
        }

        #region 商品信息

        /// <summary>
        /// 创建商品DataTable
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataTable CreateItemDataTable(JArray jarr, NpgsqlTransaction trans)
        {
            // GetTableStruct returns an empty table with the Items schema. When the array is
            // empty, this schema-only table is returned and SaveTable receives zero rows.
            DataTable dataTable = ComEntityBase.GetTableStruct("Items", trans);
            if (jarr.Count() <= 0)
            {
                return dataTable;
            }

            // Rows keep the array's order; each object in the array becomes one row.
            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                // NewRow only gives a row with the table's columns; the row joins the table only
                // when Rows.Add runs after it is filled.
                DataRow _row = dataTable.NewRow();
                SetItemRow(_row, _obj);

                dataTable.Rows.Add(_row);
            }
            return dataTable;
        }

        /// <summary>
        /// 更新商品信息
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
		private SQLResult<bool> UpdateItems(JArray jarr)
        {
            // This is the per-object path. Unlike SaveItems, it looks up each Id and chooses
            // between update and insert.
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            // CreateItemRow takes its schema from the Items table and fills the
                            // row through SetItemRow, the same mapping the bulk path uses.
                            DataRow _row = CreateItemRow(_obj, _trans);

                            // Id must parse as a long, e.g. "88" gives "id = 88". Otherwise the
                            // batch fails and rolls back.
                            string whereSql = $"id = {long.Parse(_obj["Id"].ToString())}";
                            bool isExist = IsExist("Items", whereSql, _conn);
                            // An existing id is updated in place; a new id is inserted. Either way
                            // the write uses the same transaction.
                            if (isExist)
                            {
                                ComEntityBase.Update(_row, whereSql, _trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(_row, _trans);
                            }
                        }

                        // The flag is set only once all the items in the array have been written.
                        result.Data = true;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            // Any failure in the loop undoes every item written earlier in the
                            // same call.
                            _trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.UpdateItems()" + ex.Message;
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
            return result;
        }
		
        /// <summary>
        /// 创建商品DataRow
        /// </summary>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateItemRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // CreateRow through the transaction gives a row shaped like the Items table, which is
            // then filled from the JSON object.
            DataRow _row = ComEntityBase.CreateRow("Items", _trans);
            SetItemRow(_row, _obj);
            return _row;
        }

        /// <summary>
        /// 设置商品Row值
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_obj"></param>
        private void SetItemRow(DataRow _row, JObject _obj)
        {
            // Like the category mapping, each direct ToString call needs its key to exist in the
            // object; a missing key throws and fails the whole batch.
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            // TenantId and BranchId come from the logged-in operator, not from the object, so
            // items are stored under the current tenant and branch.
            Table.SetValue(_row, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            Table.SetValue(_row, "BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            Table.SetValue(_row, "CategoryId", _obj["CategoryId"].ToString());
            Table.SetValue(_row, "SortNo", _obj["SortNo"].ToString());
            // The JSON names differ from the column names here: ItemCode goes to Code and ItemName
            // goes to Name.
            Table.SetValue(_row, "Code", _obj["ItemCode"].ToString());
            Table.SetValue(_row, "Name", _obj["ItemName"].ToString());
            // UnitName is the only key before the nullable block that may be absent; when it is
            // missing, the column keeps whatever the new row already holds.
            if (_obj["UnitName"] != null)
            {
                Table.SetValue(_row, "UnitName", _obj["UnitName"].ToString());
            }
            Table.SetValue(_row, "Mnemonic", _obj["Mnemonic"].ToString());
            Table.SetValue(_row, "SalePrice", _obj["SalePrice"].ToString());
            Table.SetValue(_row, "ImagePath", _obj["ImagePath"].ToString());
            Table.SetValue(_row, "Description", _obj["Description"].ToString());
            // ExceptSaleQty and ExceptSaleEndDate are stored as LimitQty and LimitEndDate.
            Table.SetValue(_row, "LimitQty", _obj["ExceptSaleQty"].ToString());
            Table.SetValue(_row, "LimitEndDate", _obj["ExceptSaleEndDate"].ToString());

            decimal dStockQty = 0;//库存数量
            // TryParse leaves 0 when the text does not parse, e.g. "12.5" gives 12.5 but "" or
            // "abc" gives 0. Parsing uses the current culture.
            decimal.TryParse(_obj["StockQty"].ToString(), out dStockQty);
            Table.SetValue(_row, "StockQty", dStockQty);

            // A blank ManageMode gives N. Otherwise Convert.ToInt32 runs, and non-numeric text
            // throws and fails the batch.
            Table.SetValue(_row, "DefaultOption_IsLimitQuantity", (String.IsNullOrWhiteSpace(_obj["ManageMode"].ToString()) ? "N" : (Convert.ToInt32(_obj["ManageMode"]) == 2 ? "Y" : "N")));
            // Discounted defaults to Y when it is blank or whitespace; otherwise its text is
            // copied unchanged.
            string sDiscounted = "Y";
            if (!string.IsNullOrWhiteSpace(_obj["Discounted"].ToString()))
            {
                sDiscounted = _obj["Discounted"].ToString();
            }
            Table.SetValue(_row, "DefaultOption_IsAllowDiscount", sDiscounted);
            // The raw token for Weighted is passed here, not its string form.
            Table.SetValue(_row, "DefaultOption_IsWeight", _obj["Weighted"]);
            // This second write to DefaultOption_IsLimitQuantity replaces the one above, so the
            // stored flag is Y only when ManageMode is 1. For example, ManageMode 2 ends as N.
            Table.SetValue(_row, "DefaultOption_IsLimitQuantity", (String.IsNullOrWhiteSpace(_obj["ManageMode"].ToString()) ? "N" : (Convert.ToInt32(_obj["ManageMode"]) == 1 ? "Y" : "N")));
            // A blank PrinterNo becomes "1"; otherwise the token itself is passed on.
            Table.SetValue(_row, "PrintOption_PrinterNo", (String.IsNullOrWhiteSpace(_obj["PrinterNo"].ToString()) ? "1" : _obj["PrinterNo"]));
            Table.SetValue(_row, "PrintOption_LabelPrintOpened", _obj["LabelPrintOpened"]);
            Table.SetValue(_row, "IsCurrentPrice", _obj["IsCurrentPrice"].ToString());
            // Status maps in reverse: "0" gives IsDisabled "1", and any other value, including an
            // empty string, gives "0".
            Table.SetValue(_row, "IsDisabled", _obj["Status"].ToString() == "0" ? "1" : "0");
            Table.SetValue(_row, "VipPrice", ConvertJTokenToDecimal(_obj["VipPrice"]));
            Table.SetValue(_row, "AssistUnit", ConvertJTokenToStr(_obj["AssistUnit"]));
            Table.SetValue(_row, "UnitConversion", ConvertJTokenToDecimal(_obj["UnitConversion"]));
            Table.SetValue(_row, "AuxiliaryCode", ConvertJTokenToStr(_obj["AuxiliaryCode"]));
            Table.SetValue(_row, "DefaultOption_IsLimitSaleTime", ConvertJTokenToStr(_obj["IsLimitSaleTime"]));
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
            Table.SetValue(_row, "DefaultSpecName", ConvertJTokenToStr(_obj["DefaultSpecName"]));
            Table.SetValue(_row, "IsPresented", _obj["IsPresented"]);

            double dWarn1 = 0;
            double dWarn2 = 0;
            // Both warning values fall back to 0 when parsing fails. WarnOne and WarnTwo must
            // still be present, because ToString runs on them before TryParse.
            double.TryParse(_obj["WarnOne"].ToString(), out dWarn1);
            double.TryParse(_obj["WarnTwo"].ToString(), out dWarn2);

            Table.SetValue(_row, "WarnOne", dWarn1);
            Table.SetValue(_row, "WarnTwo", dWarn2);
            Table.SetValue(_row, "WeightConfrim", ConvertJTokenToStr(_obj["WeightConfrim"]));
            // SubdId and Spelling use direct ToString calls, so these keys are required, unlike
            // the deduct and amount fields around them.
            Table.SetValue(_row, "SubdId", _obj["SubdId"].ToString());
            Table.SetValue(_row, "dishDeduct", ConvertJTokenToStr(_obj["dishDeduct"]));
            Table.SetValue(_row, "dishAmt", ConvertJTokenToDecimal(_obj["dishAmt"]));
            Table.SetValue(_row, "ServiceDeduct", ConvertJTokenToStr(_obj["ServiceDeduct"]));
            Table.SetValue(_row, "ServiceAmt", ConvertJTokenToDecimal(_obj["ServiceAmt"]));
            Table.SetValue(_row, "SaleDeduct", ConvertJTokenToStr(_obj["SaleDeduct"]));
            Table.SetValue(_row, "SaleAmt", ConvertJTokenToDecimal(_obj["SaleAmt"]));
            Table.SetValue(_row, "MinNum", ConvertJTokenToDecimal(_obj["MinNum"]));
            Table.SetValue(_row, "Spelling", _obj["Spelling"].ToString());

            // From here on, a missing key gives the default shown, e.g. no IsPadDishes gives Y and
            // no PackNum gives "0". A key present with a JSON null value gives an empty string,
            // not the default.
            Table.SetValue(_row, "IsPadDishes", _obj["IsPadDishes"]?.ToString() ?? "Y");
            Table.SetValue(_row, "IsTemporaryDishes", _obj["IsTemporaryDishes"]?.ToString() ?? "N");
            Table.SetValue(_row, "InCludePremium", _obj["InCludePremium"]?.ToString() ?? "N");
            Table.SetValue(_row, "IsWeightCountUnit", _obj["IsWeightCountUnit"]?.ToString() ?? "N");
            Table.SetValue(_row, "WeightCountUnit", _obj["WeightCountUnit"]?.ToString() ?? "");
            Table.SetValue(_row, "PackNum", _obj["PackNum"]?.ToString() ?? "0");
            Table.SetValue(_row, "PackPrice", _obj["PackPrice"]?.ToString() ?? "0");
            Table.SetValue(_row, "ShelfLife", _obj["ShelfLife"]?.ToString() ?? "0");
        }

        #endregion
        #endregion

        #region Save Item Sale Times
        /// <summary>
        /// 保存商品时段
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveItemSaleTimes(JArray jarr)
        {
            // Builds the sale-time table from the array and writes it in one transaction; the
            // saved table is returned in Data.
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // The schema lookup, the row building and SaveTable all share this
                        // transaction.
                        DataTable dt = CreateItemSaleTimes(jarr, _trans);

                        ComEntityBase.SaveTable(dt, _trans);

                        result.Data = dt;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            // A failed save leaves none of the sale-time rows in place.
                            _trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.SaveItemSaleTimes()" + ex.Message;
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
            return result;
        }

        #region 商品时段信息

        /// <summary>
        /// 创建商品时段DataTable
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataTable CreateItemSaleTimes(JArray jarr, NpgsqlTransaction trans)
        {
            // Returns an empty table with the ItemSaleTimes schema, which is also the result for
            // an empty array.
            DataTable dataTable = ComEntityBase.GetTableStruct("ItemSaleTimes", trans);
            if (jarr.Count() <= 0)
            {
                return dataTable;
            }

            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                // Each row is filled before it is added, so the table only ever holds finished
                // rows.
                DataRow _row = dataTable.NewRow();
                SetItemSaleTimeRow(_row, _obj);

                dataTable.Rows.Add(_row);
            }
            return dataTable;
        }

        /// <summary>
        /// 更新商品时段信息
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateItemSaleTimes(JArray jarr)
        {
            // Upserts sale times one at a time, with the existence check keyed on each object's
            // Id.
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            DataRow _row = CreateItemSaleTimeRow(_obj, _trans);

                            // A missing or non-numeric Id throws here and rolls back every sale
                            // time written earlier in this call.
                            string whereSql = $"id = {long.Parse(_obj["Id"].ToString())}";
                            bool isExist = IsExist("ItemSaleTimes", whereSql, _conn);
                            if (isExist)
                            {
                                // An existing row is overwritten with all the columns from
                                // SetItemSaleTimeRow.
                                ComEntityBase.Update(_row, whereSql, _trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(_row, _trans);
                            }
                        }

                        result.Data = true;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            // The rollback restores the sale-time table to its state before this
                            // call.
                            _trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.UpdateItemSaleTimes()" + ex.Message;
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
            return result;
        }

        /// <summary>
        /// 创建商品时段DataRow
        /// </summary>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateItemSaleTimeRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // The row takes its columns from the ItemSaleTimes table as the given transaction sees
            // it.
            DataRow _row = ComEntityBase.CreateRow("ItemSaleTimes", _trans);
            SetItemSaleTimeRow(_row, _obj);
            return _row;
        }

        /// <summary>
        /// 设置商品时段Row值
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_obj"></param>
        private void SetItemSaleTimeRow(DataRow _row, JObject _obj)
        {
            // Unlike categories and items, TenantId and BranchId here come from the downloaded
            // object and are converted to long.
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            Table.SetValue(_row, "TenantId", ConvertJTokenToLong(_obj["TenantId"]));
            Table.SetValue(_row, "BranchId", ConvertJTokenToLong(_obj["BranchId"]));
            Table.SetValue(_row, "ItemId", ConvertJTokenToLong(_obj["ItemId"]));
            // The dates go through the DateTime conversion, while BeginTime and EndTime are kept
            // as strings.
            Table.SetValue(_row, "BeginDate", ConvertJTokenToDateTime(_obj["BeginDate"]));
            Table.SetValue(_row, "EndDate", ConvertJTokenToDateTime(_obj["EndDate"]));
            Table.SetValue(_row, "BeginTime", ConvertJTokenToStr(_obj["BeginTime"]));
            Table.SetValue(_row, "EndTime", ConvertJTokenToStr(_obj["EndTime"]));
            // -1 is passed to ConvertJTokenToInt together with the Week token.
            Table.SetValue(_row, "Week", ConvertJTokenToInt(_obj["Week"], -1));
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion
        #endregion

        #region Save Item Package Groups

        /// <summary>
        /// 保存商品组合套餐
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveItemPackageGroups(JArray jarr)
        {
            // Builds the package-group table and saves it in one transaction, returning the saved
            // table in Data.
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // The table is built and saved inside the same transaction, so a failure
                        // in either step is rolled back.
                        DataTable dt = CreateItemPackageGroups(jarr, _trans);

                        ComEntityBase.SaveTable(dt, _trans);

                        result.Data = dt;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            // No package group from this array stays in the table after a failure.
                            _trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.SaveItemPackageGroups()" + ex.Message;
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
            return result;
        }

        #region 商品套餐信息

        /// <summary>
        /// 创建套餐DataTable
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataTable CreateItemPackageGroups(JArray jarr, NpgsqlTransaction trans)
        {
            // Returns the ItemPackageGroups schema with no rows, which is what an empty array
            // produces.
            DataTable dataTable = ComEntityBase.GetTableStruct("ItemPackageGroups", trans);
            if (jarr.Count() <= 0)
            {
                return dataTable;
            }

            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                // A new row from the table gets the schema columns and is attached only by
                // Rows.Add below.
                DataRow _row = dataTable.NewRow();
                SetItemPackageGroupRow(_row, _obj);

                dataTable.Rows.Add(_row);
            }
            return dataTable;
        }

        /// <summary>
        /// 更新商品套餐信息
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateItemPackageGroups(JArray jarr)
        {
            // Upserts package groups one by one inside a single transaction, keyed on each
            // object's Id.
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            DataRow _row = CreateItemPackageGroupRow(_obj, _trans);

                            // Id is parsed to a long for the filter, e.g. "7" gives "id = 7"; a
                            // bad Id fails the whole batch.
                            string whereSql = $"id = {long.Parse(_obj["Id"].ToString())}";
                            bool isExist = IsExist("ItemPackageGroups", whereSql, _conn);
                            if (isExist)
                            {
                                // The existing group is overwritten with the freshly mapped
                                // values, Revision included.
                                ComEntityBase.Update(_row, whereSql, _trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(_row, _trans);
                            }
                        }

                        result.Data = true;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            // Undoes every group written earlier in this call.
                            _trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.UpdateItemPackageGroups()" + ex.Message;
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
            return result;
        }

        /// <summary>
        /// 创建商品套餐DataRow
        /// </summary>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateItemPackageGroupRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // The row's column layout comes from the ItemPackageGroups table through the
            // transaction.
            DataRow _row = ComEntityBase.CreateRow("ItemPackageGroups", _trans);
            SetItemPackageGroupRow(_row, _obj);
            return _row;
        }

        /// <summary>
        /// 设置商品套餐Row值
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_obj"></param>
        private void SetItemPackageGroupRow(DataRow _row, JObject _obj)
        {
            // Only Id uses a direct ToString call, so it is the one key that must be present;
            // every other column goes through a ConvertJTokenTo helper.
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            Table.SetValue(_row, "TenantId", ConvertJTokenToLong(_obj["TenantId"]));
            Table.SetValue(_row, "BranchId", ConvertJTokenToLong(_obj["BranchId"]));
            Table.SetValue(_row, "ItemId", ConvertJTokenToLong(_obj["ItemId"]));
            Table.SetValue(_row, "Name", ConvertJTokenToStr(_obj["Name"]));
            Table.SetValue(_row, "IsMustSelect", ConvertJTokenToStr(_obj["IsMustSelect"]));
            Table.SetValue(_row, "IsMultiSelect", ConvertJTokenToStr(_obj["IsMultiSelect"]));
            // SelectQty is converted to decimal, while the select flags are kept as strings.
            Table.SetValue(_row, "SelectQty", ConvertJTokenToDecimal(_obj["SelectQty"]));
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion
        #endregion

        #region Save Item details

        /// <summary>
        /// 保存商品明细
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveItemdetails(JArray jarr)
        {
            // Builds the item-detail table from the array and saves it in one transaction.
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // Note the table name used for the schema: ItemDetail, not ItemDetails.
                        DataTable dt = CreateItemDetailTable(jarr, _trans);

                        ComEntityBase.SaveTable(dt, _trans);

                        result.Data = dt;
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            // A failed save leaves no item-detail rows from this array.
                            _trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.SaveItemdetails()" + ex.Message;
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
            return result;
        }

        #region 商品属性信息

        /// <summary>
        /// 创建商品属性DataTable
        /// </summary>
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataTable CreateItemDetailTable(JArray jarr, NpgsqlTransaction trans)
        {
            // Returns the ItemDetail schema with no rows when the array is empty.
            DataTable dataTable = ComEntityBase.GetTableStruct("ItemDetail", trans);
            if (jarr.Count() <= 0)
            {
                return dataTable;
            }

            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                // Each detail row is filled by SetItemDetailRow before being attached to the
                // table.
                DataRow _row = dataTable.NewRow();
                SetItemDetailRow(_row, _obj);

                dataTable.Rows.Add(_row);
            }
            return dataTable;
        }
        #endregion
        #endregion

    }
}
