/*
 * Maps JSON arrays of downloaded records onto rows of local PostgreSQL tables for small saving
 * sheets, SellOff stock limits, kitchen print schemes, item ingredients and item flavors. Each
 * record kind has a Set...Row method that copies JSON properties into DataRow columns. Two write
 * paths use it: Save... builds a whole DataTable through a Create... builder and passes it to
 * ComEntityBase.SaveTable, while Update... builds one row per element, asks IsExist about a
 * kind-specific where clause, and then updates or inserts that row. Every Save and Update method
 * gets its own connection from SysConnection and runs one transaction. It commits only after all
 * elements succeed; on any exception it rolls back and reports the message in ErrMessage instead
 * of throwing.
 */
using System;
using System.Data;
using System.Data.Common;
using Npgsql;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.Common;
using Newtonsoft.Json.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange
{
    /// <summary> Description :POSPro↓ </summary>
    public partial class DownDataDao
    {
           #region 节省清单SmallSavingSheets
        /// <summary> 创建节省清单表 </summary>
        /// <param name="jarr">The jarr.</param>
        /// <param name="trans">The trans.</param>
        /// <returns>System.Data.DataTable.</returns>
        private DataTable CreateSmallSavingSheets(JArray jarr, NpgsqlTransaction trans)
        {
            // Rows are created with _table.NewRow, so each row takes the columns of the table
            // GetTableStruct returns for SmallSavingSheets, and every row is added to that same
            // table.
            DataTable _table = ComEntityBase.GetTableStruct("SmallSavingSheets", trans);
            // An empty array skips the loop and returns the table with no rows; a null array
            // throws from Count().
            if (jarr.Count() > 0)
            {
                DataTable _newtable = new DataTable();
                for (int i = 0; i < jarr.Count(); i++)
                {
                    // The cast throws InvalidCastException when an element is not a JSON object,
                    // so every element must be an object.
                    JObject _obj = (JObject)jarr[i];
                    DataRow _row = _table.NewRow();
                    SetSmallSavingSheetRow(_row, _obj);
                    _table.Rows.Add(_row);
                }
            }
            return _table;
        }
        /// <summary> 修改 </summary>
        /// <param name="jarr"></param>
        private SQLResult<bool> UpdateSmallSavingSheets(JArray jarr)
        {
            // Upserts the elements one by one inside a single transaction: each row is built, its
            // Id gives the where clause, and IsExist picks between Update and Insert. Either every
            // element is written and committed, or the first failure rolls back all of them.
            SQLResult<bool> _result = new SQLResult<bool>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            // The row is fully mapped before the existence check, so a payload
                            // that fails to map aborts the batch before anything for that element
                            // is written.
                            DataRow _row = CreateSmallSavingSheetRow(_obj, trans);
                            // The explicit long conversion throws if Id is missing or not numeric,
                            // which lands in the catch; for Id 42 the clause is "id = 42", and the
                            // same text serves both the lookup and the Update.
                            string where = String.Format("id = {0}", (long)_obj["Id"]);
                            // The result of this check alone decides whether the row goes to
                            // Update with the same where clause or to Insert as a new row.
                            bool blIsExist = IsExist("SmallSavingSheets", where, conn);
                            if (blIsExist)
                            {
                                ComEntityBase.Update(_row, where, trans);
                            }

                            else
                            {
                                ComEntityNpgsql.Insert(_row, trans);
                            }
                        }

                        // Data becomes true only after the loop finishes without an exception,
                        // just before the commit.
                        _result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Any exception from mapping, lookup, update or insert ends here: the
                        // transaction is rolled back and the error goes into ErrMessage instead of
                        // being rethrown, so callers must check ErrMessage. The exception text
                        // follows the method tag directly, with no separator.
                        if (trans != null)
                            trans.Rollback();
                        _result.ErrMessage = "error from DownDataDao.UpdateSmallSavingSheets()" + ex.Message;
                    }
                    finally
                    {
                        // Disposal here depends on the transaction reference; the surrounding
                        // using blocks also dispose both objects when they exit.
                        if (trans != null)
                        {
                            trans.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return _result;
        }
        private DataRow CreateSmallSavingSheetRow(JObject _obj,  NpgsqlTransaction _trans)
        {
            // The row comes from ComEntityBase.CreateRow for the table name and transaction, then
            // gets the same field mapping as rows built in CreateSmallSavingSheets.
            DataRow _row = ComEntityBase.CreateRow("SmallSavingSheets", _trans);
            SetSmallSavingSheetRow(_row, _obj);
            return _row;
        }
        /// <summary>
        /// Copies one JSON record into the row column by column. Fields read with ToString are
        /// required: for a missing key the JObject indexer returns null and the call throws
        /// NullReferenceException. Dates, Memo, flags, rates, MinimumAmount and Revision go through
        /// the ConvertJTokenTo helpers instead.
        /// </summary>
        private void SetSmallSavingSheetRow(DataRow _row, JObject _obj)
        {
            _row.SetValue("Id", _obj["Id"].ToString());
            _row.SetValue("TenantId", _obj["TenantId"].ToString());
            _row.SetValue("Name", _obj["Name"].ToString());
            _row.SetValue("MemberCategoryId", _obj["MemberCategoryId"].ToString());
            _row.SetValue("BeginDate", ConvertJTokenToDateTime(_obj["BeginDate"]));
            _row.SetValue("EndDate", ConvertJTokenToDateTime(_obj["EndDate"]));
            _row.SetValue("Status", _obj["Status"].ToString());
            _row.SetValue("OperId", _obj["OperId"].ToString());
            _row.SetValue("OperDate", ConvertJTokenToDateTime(_obj["OperDate"]));
            _row.SetValue("Memo", ConvertJTokenToStr(_obj["Memo"]));
             // IsOnline, FloatRate and GiftRate all use the same short conversion.
             _row.SetValue("IsOnline", ConvertJTokenToShort(_obj["IsOnline"]));
              _row.SetValue("FloatRate", ConvertJTokenToShort(_obj["FloatRate"]));
            _row.SetValue("GiftRate", ConvertJTokenToShort(_obj["GiftRate"]));
            _row.SetValue("MinimumAmount", ConvertJTokenToDecimal(_obj["MinimumAmount"]));
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion
  #region 库存上下限值
        private SQLResult<DataTable> SaveSellOff(JArray jarr)
        {
            // Builds the whole SellOff table from the array and hands it to
            // ComEntityBase.SaveTable in one transaction. On success Data holds that table; on
            // failure the transaction is rolled back, Data is not assigned and ErrMessage carries
            // the exception text.
            SQLResult<DataTable> _result = new SQLResult<DataTable>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Building the table runs inside the try, so a bad element is caught and
                        // rolled back like a failed save. A bad element is one that is not an
                        // object or lacks a required key.
                        DataTable _table = CreateSellOff(jarr, trans);
                        ComEntityBase.SaveTable(_table, trans);
                        _result.Data = _table;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        _result.ErrMessage = "error from DownDataDao.SaveSellOff()" + ex.Message;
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
            return _result;
        }

        /// <summary> 创建SellOff </summary>
        /// <param name="jarr">The jarr.</param>
        /// <param name="trans">The trans.</param>
        /// <returns>System.Data.DataTable.</returns>
        private DataTable CreateSellOff(JArray jarr, NpgsqlTransaction trans)
        {
            // Same shape as CreateSmallSavingSheets: one row per element, all added to the table
            // returned for SellOff, with an empty array giving an empty table.
            DataTable _table = ComEntityBase.GetTableStruct("SellOff", trans);
            if (jarr.Count() > 0)
            {
                DataTable _newtable = new DataTable();
                for (int i = 0; i < jarr.Count(); i++)
                {
                    JObject _obj = (JObject)jarr[i];
                    DataRow _row = _table.NewRow();
                    SetSellOffRow(_row, _obj);
                    _table.Rows.Add(_row);
                }
            }
            return _table;
        }
        /// <summary> 修改上下限信息 </summary>
        /// <param name="jarr"></param>
        private SQLResult<bool> UpdateSellOff(JArray jarr)
        {
            // Upserts SellOff rows matched by ItemId rather than by Id, so a record is found by
            // the item it belongs to; all elements share one transaction.
            SQLResult<bool> _result = new SQLResult<bool>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            DataRow _row = CreateSellOffRow(_obj, trans);
                            // For ItemId 1001 the clause is "itemid= 1001"; a missing or
                            // non-numeric ItemId throws and rolls back the whole batch.
                            string where = String.Format("itemid= {0}", (long)_obj["ItemId"]);
                            bool blIsExist = IsExist("SellOff", where, conn);
                            if (blIsExist)
                            {
                                ComEntityBase.Update(_row, where, trans);
                            }

                            else
                            {
                                ComEntityNpgsql.Insert(_row, trans);
                            }
                        }

                        _result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        _result.ErrMessage = "error from DownDataDao.UpdateSellOff()" + ex.Message;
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
            return _result;
        }
        private DataRow CreateSellOffRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // Same row construction as CreateSmallSavingSheetRow, for the SellOff table.
            DataRow _row = ComEntityBase.CreateRow("SellOff", _trans);
            SetSellOffRow(_row, _obj);
            return _row;
        }
        private void SetSellOffRow(DataRow _row, JObject _obj)
        {
            // The payload's CurrentQty is stored as RemainingQty and its Id goes into RealId; no
            // Id column is set by this mapping.
            _row.SetValue("TenantId", _obj["TenantId"].ToString());
            _row.SetValue("ItemId", _obj["ItemId"].ToString());
            _row.SetValue("RemainingQty", _obj["CurrentQty"].ToString());
            // CreateTime and UpdateTime come from the local clock at mapping time, formatted as
            // yyyy-MM-dd HH:mm:ss, not from the payload. The two DateTime.Now calls are separate,
            // so the values match only when both fall in the same second.
            _row.SetValue("CreateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            _row.SetValue("UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));
            _row.SetValue("RealId", _obj["Id"].ToString());
        }
        #endregion
   


  #region 厨打方案
        /// <summary> 保存厨打 </summary>
        /// <param name="jarr"></param>
        private SQLResult<DataTable> SaveKitPrintSchemes(JArray jarr)
        {
            // Same transactional save as SaveSellOff, for KitchenPrintSchemes. The
            // NpgsqlTransaction is passed to CreateKitPrintSchemesModeTable as a DbTransaction,
            // which it derives from.
            SQLResult<DataTable> _result = new SQLResult<DataTable>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        DataTable _table = CreateKitPrintSchemesModeTable(jarr, trans);
                        ComEntityBase.SaveTable(_table, trans);
                        _result.Data = _table;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        _result.ErrMessage = "error from DownDataDao.SaveKitPrintSchemes()" + ex.Message;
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

            return _result;
        }

        /// <summary> 创建厨打方案 </summary>
        /// <param name="jarr">The jarr.</param>
        /// <param name="trans">The trans.</param>
        /// <returns>System.Data.DataTable.</returns>
        private DataTable CreateKitPrintSchemesModeTable(JArray jarr, DbTransaction trans)
        {
            // Takes the wider DbTransaction type, unlike the other table builders, but uses it
            // only to obtain the table.
            DataTable _table = ComEntityBase.GetTableStruct("KitchenPrintSchemes", trans);
            if (jarr.Count() > 0)
            {
                DataTable _newtable = new DataTable();
                for (int i = 0; i < jarr.Count(); i++)
                {
                    JObject _obj = (JObject)jarr[i];
                    DataRow _row = _table.NewRow();
                    SetKitPrintSchemeRow(_row, _obj);
                    _table.Rows.Add(_row);
                }
            }
            return _table;
        }
        /// <summary> 修改厨打方案 </summary>
        /// <param name="jarr"></param>
        private SQLResult<bool> UpdateKitPrintSchemes(JArray jarr)
        {
            // Upserts print schemes matched by tenant and scheme number rather than by Id. A
            // scheme with the same number under the same tenant counts as existing and goes to
            // Update even if its Id differs.
            SQLResult<bool> _result = new SQLResult<bool>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var transaction = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            DataRow _row = CreateKitPrintSchemeRow(_obj, transaction);
                            // Single quotes in the scheme number are doubled for the SQL literal;
                            // for TenantId 7 and number A'1 the clause is "tenantid=7 and
                            // kitprintschemeno='A''1'". TenantId must convert to long, or the
                            // batch rolls back.
                            string where = String.Format("tenantid={0} and kitprintschemeno='{1}'", (long)_obj["TenantId"], _obj["KitPrintSchemeNo"].ToString().Replace("'", "''"));
                            bool blIsExist = IsExist("KitchenPrintSchemes", where, conn);
                            if (blIsExist)
                            {
                                ComEntityBase.Update(_row, where, transaction);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(_row, transaction);
                            }
                        }
                        _result.Data = true;
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (transaction != null)
                            transaction.Rollback();
                        _result.ErrMessage = "error from DownDataDao.UpdateKitPrintSchemes()" + ex.Message;
                    }
                    finally
                    {
                        if (transaction != null)
                        {
                            transaction.Dispose();
                            conn.Dispose();
                        }
                    }
                }
            }
            return _result;
        }
        private DataRow CreateKitPrintSchemeRow(JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow _row = ComEntityBase.CreateRow("KitchenPrintSchemes", _trans);
            SetKitPrintSchemeRow(_row, _obj);
            return _row;
        }

        /// <summary>
        /// Fields up to Revision are read with plain ToString, so they are required in the payload.
        /// Most later fields tolerate a missing key, either through ?. with an empty-string
        /// fallback or through ConvertJTokenToInt with an explicit second argument.
        /// </summary>
        private void SetKitPrintSchemeRow(DataRow _row, JObject _obj)
        {
            _row.SetValue("Id", _obj["Id"].ToString());
            _row.SetValue("TenantId", _obj["TenantId"].ToString());
            _row.SetValue("BranchId", _obj["BranchId"].ToString());
            _row.SetValue("KitPrintSchemeNo", _obj["KitPrintSchemeNo"].ToString());
            _row.SetValue("KitPrintSchemeName", _obj["KitPrintSchemeName"].ToString());
            _row.SetValue("KitPrintTemplate", _obj["KitPrintTemplate"].ToString());
            _row.SetValue("ManufPrintTemplate", _obj["ManufPrintTemplate"].ToString());
            _row.SetValue("IsPrintManufactureCode", _obj["IsPrintManufactureCode"].ToString());
            _row.SetValue("IsEnableKitPrint", _obj["IsEnableKitPrint"].ToString());
            _row.SetValue("IsKitPrintItemUnit", _obj["IsKitPrintItemUnit"].ToString());
            _row.SetValue("KitPrinterType", _obj["KitPrinterType"].ToString());
            _row.SetValue("KitPrinter", _obj["KitPrinter"].ToString());
            _row.SetValue("KitPrintWinPrintModel", _obj["KitPrintWinPrintModel"].ToString());
            _row.SetValue("KitPrinterIP", _obj["KitPrinterIP"].ToString());
            _row.SetValue("KitPrinterPort", _obj["KitPrinterPort"].ToString());
            _row.SetValue("KitPrintPaperWidth", _obj["KitPrintPaperWidth"].ToString());
            _row.SetValue("KitPrintCopies", _obj["KitPrintCopies"].ToString());
            _row.SetValue("KitPrintBillType", _obj["KitPrintBillType"].ToString());
            _row.SetValue("IsEnableManuf", _obj["IsEnableManuf"].ToString());
            _row.SetValue("IsManufPrintItemUnit", _obj["IsManufPrintItemUnit"].ToString());
            _row.SetValue("ManufPrinterType", _obj["ManufPrinterType"].ToString());
            _row.SetValue("ManufPrinter", _obj["ManufPrinter"].ToString());
            _row.SetValue("ManufWinPrintModel", _obj["ManufWinPrintModel"].ToString());
            _row.SetValue("ManufPrinterIP", _obj["ManufPrinterIP"].ToString());
            _row.SetValue("ManufPrinterPort", _obj["ManufPrinterPort"].ToString());
            _row.SetValue("ManufPaperWidth", _obj["ManufPaperWidth"].ToString());
            _row.SetValue("ManufCopies", _obj["ManufCopies"].ToString());
            _row.SetValue("ManufBillType", _obj["ManufBillType"].ToString());
            _row.SetValue("OperId", _obj["OperId"].ToString());
            // OperDate and LastOperDate are stored as their JSON text, unlike the DateTime
            // conversion used for SmallSavingSheets.
            _row.SetValue("OperDate", _obj["OperDate"].ToString());
            _row.SetValue("LastOperId", _obj["LastOperId"].ToString());
            _row.SetValue("LastOperDate", _obj["LastOperDate"].ToString());
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));

            // RealId repeats the payload Id that is also written to the Id column.
            _row.SetValue("RealId", _obj["Id"].ToString());
            // KitDataJson1 is still read with plain ToString, so it is required even though it
            // sits among the later fields.
            _row.SetValue("KitDataJson1", _obj["KitDataJson1"].ToString());
            _row.SetValue("KitWakeUpPrintBillType", ConvertJTokenToInt(_obj["KitWakeUpPrintBillType"], 0));
            _row.SetValue("ManufWakeUpBillType", ConvertJTokenToInt(_obj["ManufWakeUpBillType"], 0));
            _row.SetValue("OpenNoWeighPrintType", ConvertJTokenToInt(_obj["OpenNoWeighPrintType"], 0));
            // The two beep counts pass 1 as the second argument, where the other integer fields
            // here pass 0.
            _row.SetValue("KitPrintBeepNum", ConvertJTokenToInt(_obj["KitPrintBeepNum"], 1));
            _row.SetValue("ManufBeepNum", ConvertJTokenToInt(_obj["ManufBeepNum"], 1));

            // For a missing font key the indexer returns null, ?. keeps it null and ?? turns it
            // into an empty string, so payloads without these keys still map.
            _row.SetValue("KitPrintFont", _obj["KitPrintFont"]?.ToString() ?? "");
            _row.SetValue("KitPrintWidth", ConvertJTokenToInt(_obj["KitPrintWidth"], 0));

            _row.SetValue("ManufPrintFont", _obj["ManufPrintFont"]?.ToString() ?? "");
            _row.SetValue("ManufPrintWidth", ConvertJTokenToInt(_obj["ManufPrintWidth"], 0));

            // Both backup scheme numbers use the same empty-string fallback as the font names.
            _row.SetValue("KitPrintBackupSchemeNo", _obj["KitPrintBackupSchemeNo"]?.ToString() ?? "");
            _row.SetValue("ManufPrintBackupSchemeNo", _obj["ManufPrintBackupSchemeNo"]?.ToString() ?? "");
        }
        #endregion

         #region 店内标签原料和价格关联数据
        /// <summary> 保存 店内标签原料和价格关联数据</summary>
        /// <param name="jarr"></param>
        private SQLResult<DataTable> SaveItemIngredients(JArray jarr)
        {
            // Same transactional save as SaveSellOff, for ItemIngredients: build the table,
            // SaveTable, commit, or roll back and report.
            SQLResult<DataTable> _result = new SQLResult<DataTable>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        DataTable _table = CreateItemIngredientsTable(jarr, trans);
                        ComEntityBase.SaveTable(_table, trans);
                        _result.Data = _table;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        _result.ErrMessage = "error from DownDataDao.SaveItemIngredients()" + ex.Message;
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
            return _result;
        }

        /// <summary> 创建店内标签表 </summary>
        /// <param name="jarr">The jarr.</param>
        /// <param name="trans">The trans.</param>
        /// <returns>System.Data.DataTable.</returns>
        private DataTable CreateItemIngredientsTable(JArray jarr, NpgsqlTransaction trans)
        {
            // One row per element through SetItemIngredientRow; an empty array gives an empty
            // table.
            DataTable _table = ComEntityBase.GetTableStruct("ItemIngredients", trans);
            if (jarr.Count() > 0)
            {
                DataTable _newtable = new DataTable();
                for (int i = 0; i < jarr.Count(); i++)
                {
                    JObject _obj = (JObject)jarr[i];
                    DataRow _row = _table.NewRow();
                    SetItemIngredientRow(_row, _obj);
                    _table.Rows.Add(_row);
                }
            }
            return _table;
        }

        /// <summary> 修改店内标签原料和价格关联数据 </summary>
        /// <param name="jarr"></param>
        private SQLResult<bool> UpdateItemIngredients(JArray jarr)
        {
            // Upserts ingredient links matched by the pair of ItemId and IngredientId rather than
            // by Id, all within one transaction.
            SQLResult<bool> _result = new SQLResult<bool>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            DataRow _row = CreateItemIngredientRow(_obj, trans);
                            // For ItemId 10 and IngredientId 3 the clause is "itemid= 10 and
                            // ingredientid= 3"; both keys must convert to long.
                            string where = String.Format("itemid= {0} and ingredientid= {1}", (long)_obj["ItemId"], (long)_obj["IngredientId"]);
                            bool blIsExist = IsExist("ItemIngredients", where, conn);
                            if (blIsExist)
                            {
                                ComEntityBase.Update(_row, where, trans);
                            }

                            else
                            {
                                ComEntityNpgsql.Insert(_row, trans);
                            }
                        }

                        _result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        _result.ErrMessage = "error from DownDataDao.UpdateItemIngredients()" + ex.Message;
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
            return _result;
        }

        private DataRow CreateItemIngredientRow(JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow _row = ComEntityBase.CreateRow("ItemIngredients", _trans);
            SetItemIngredientRow(_row, _obj);
            return _row;
        }

        /// <summary>
        /// TenantId and BranchId come from the logged-in operator in SysEnvironment rather than
        /// from the payload, so each row is stamped with the current session's tenant and branch.
        /// Mapping therefore needs LoginData and OperatorData to be set.
        /// </summary>
        private void SetItemIngredientRow(DataRow _row, JObject _obj)
        {
            _row.SetValue("Id", _obj["Id"].ToString());
            _row.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            _row.SetValue("BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            _row.SetValue("ItemId", _obj["ItemId"].ToString());
            _row.SetValue("IngredientCategoryId", _obj["IngredientCategoryId"].ToString());
            _row.SetValue("IngredientId", _obj["IngredientId"].ToString());
            _row.SetValue("IngredientCategoryName", _obj["IngredientCategoryName"].ToString());
            _row.SetValue("IngredientName", _obj["IngredientName"].ToString());
            _row.SetValue("Price", _obj["Price"].ToString());
            // Price is stored as the JSON text, while IsEditPrice goes through the short
            // conversion.
            _row.SetValue("IsEditPrice", ConvertJTokenToShort(_obj["IsEditPrice"]));
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));

            // When the payload has no NotItemNumEqual key, the column is not touched and keeps
            // whatever value the new row starts with.
            if (_obj["NotItemNumEqual"] != null) // 添加产品数量是否受原料数量影响
            {
                _row.SetValue("NotItemNumEqual", _obj["NotItemNumEqual"].ToString());
            }
            _row.SetValue("RealId", _obj["Id"].ToString());
        }
        #endregion
        
         #region 店内标签加料备注
        /// <summary> 保存 店内标签加料备注 </summary>
        /// <param name="jarr"></param>
        private SQLResult<DataTable> SaveItemFlavors(JArray jarr)
        {
            // Same transactional save as SaveSellOff, for ItemFlavors: CreateItemFlavorsTable
            // builds the table and SaveTable writes it.
            SQLResult<DataTable> _result = new SQLResult<DataTable>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        DataTable _table = CreateItemFlavorsTable(jarr, trans);
                        ComEntityBase.SaveTable(_table, trans);
                        _result.Data = _table;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        _result.ErrMessage = "error from DownDataDao.SaveItemFlavors()" + ex.Message;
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
            return _result;
        }

        /// <summary> 创建 店内标签加料备注 </summary>
        /// <param name="jarr">The jarr.</param>
        /// <param name="trans">The trans.</param>
        /// <returns>System.Data.DataTable.</returns>
        private DataTable CreateItemFlavorsTable(JArray jarr, NpgsqlTransaction trans)
        {
            // Rows are filled by SetItemFlavorRow. As with the other builders, an empty array
            // gives an empty table and an element that is not an object throws.
            DataTable _table = ComEntityBase.GetTableStruct("ItemFlavors", trans);
            if (jarr.Count() > 0)
            {
                DataTable _newtable = new DataTable();
                for (int i = 0; i < jarr.Count(); i++)
                {
                    JObject _obj = (JObject)jarr[i];
                    DataRow _row = _table.NewRow();
                    SetItemFlavorRow(_row, _obj);
                    _table.Rows.Add(_row);
                }
            }
            return _table;
        }
        #endregion
    }
}
