/*
 * Takes store data downloaded as JSON arrays and writes it into the local PostgreSQL tables over
 * Npgsql. SaveData routes a full download by table name to a Save method, which builds a DataTable
 * from the local table's structure and saves it in one transaction. SaveIncrementalData routes to
 * Update methods, which update or insert row by row by Id. The delete methods remove rows either
 * outside or inside a list of server ids. Each write opens its own connection and transaction,
 * commits on success, and on an exception rolls back and reports the text in ErrMessage instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System.Data.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using System.Linq;
using System.Data;
using Npgsql;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange {
    /// <summary>
    /// 从各种来源接收门店数据的数据访问
    /// </summary>
    public partial class DownDataDao {
        /// <summary>
        /// Entry point for a full download: picks the Save method for the given table name and
        /// returns its result, whose Data is the DataTable that was written.
        /// </summary>
        public SQLResult<System.Data.DataTable> SaveData(JArray jarr, string tablename)
        {
            var result = new SQLResult<DataTable>();
            // The string switch is exact and case-sensitive, so "Items" would not match "items"
            // and would fall to the default branch.
            switch (tablename)
            {
                case "payments":
                    result = SavePayments(jarr);
                    break;
                case "categories":
                    result = SaveCategories(jarr);
                    break;
                case "items":
                    result = SaveItems(jarr);
                    break;
                case "ItemDetail":
                    result = SaveItemdetails(jarr);
                    break;
                case "operators":
                    result = SaveOperators(jarr);
                    // The saved operator rows are scanned only when the save produced a table, so
                    // a failed save leaves the login data unchanged.
                    if (result != null && result.Data != null)
                    {
                        // 保存下载的绑定适用方案
                        for (int i = 0; i < result.Data.Rows.Count; i++)
                        {
                            // The row id and the logged-in UserId are compared by their string
                            // forms. For example, id 1024 matches UserId 1024, and that operator's
                            // IsUseDiscountScheme value is copied into the in-memory login data.
                            if (result.Data.Rows[i]["id"].ToString() == SysEnvironment.LoginData.OperatorData.UserId.ToString())
                            {
                                SysEnvironment.LoginData.OperatorData.IsUseDiscountScheme = result.Data.Rows[i]["IsUseDiscountScheme"].ToString();
                                // Only the first matching row is used; the scan stops there.
                                break;
                            }
                        }
                    }
                    break;
                case "membercategories":
                    result = SaveMembercategories(jarr);
                    break;
                case "flavors":
                    result = SaveFlavors(jarr);
                    break;
                case "flavorTypes":
                    result = SaveFlavorType(jarr);
                    break;
                case "promotionitems":
                    result = SavePromotionitems(jarr);
                    break;
                case "discountschemedetails":
                    result = SaveDiscountSchemeDetails(jarr);
                    break;
                case "itemspecs":
                    result = SaveItemspecs(jarr);
                    break;
                case "tables":
                    result = SaveTables(jarr);
                    break;
                case "tableareas":
                    result = SaveTableareas(jarr);
                    break;
                case "selrofen_bt_queuetype":
                    result = SaveTableQueueType(jarr);
                    break;
                case "premiumitems":
                    result = SavePremiumitems(jarr);
                    break;
                case "ingredientcategories":
                    result = SaveIngredientcategies(jarr);
                    break;
                case "Ingredients":
                    result = SaveIngredients(jarr);
                    break;
                case "SysParms":
                    result = SaveSysParms(jarr);
                    break;
                case "PosDisplaies":
                    result = SavePosDisplaies(jarr);
                    break;
                case "BackupSysParms":
                    result = SaveBackupSysParms(jarr);
                    break;
                case "TakeawayItems":
                    result = SaveTakeawayItems(jarr);
                    break;
                case "SavingGiftSheets":
                    result = SaveSavingGiftSheets(jarr);
                    break;
                // The key here is the literal table name "SaveSavingGiftDetails", and callers must
                // pass exactly that string.
                case "SaveSavingGiftDetails":
                    result = SaveSavingGiftDetails(jarr);
                    break;
                case "SmallSavingSheets":
                    result = SaveSmallSavingSheets(jarr);
                    break;
                case "SellOff":
                    result = SaveSellOff(jarr);
                    break;
                case "ItemSaleTimes":
                    result = SaveItemSaleTimes(jarr);
                    break;
                case "ItemPackageGroups":
                    result = SaveItemPackageGroups(jarr);
                    break;
                case "KitchenPrintSchemes":
                    result = SaveKitPrintSchemes(jarr);
                    break;
                case "ItemIngredients":
                    result = SaveItemIngredients(jarr);
                    break;
                case "ItemFlavors":
                    result = SaveItemFlavors(jarr);
                    break;
                case "Subds":
                    result = SaveSubds(jarr);
                    break;
                case "RegionalDetails":
                    result = SaveRegionalDetails(jarr);
                    break;
                case "ItemRegionals":
                    result = SaveItemRegionals(jarr);
                    break;
                case "ItemRecommends":
                    result = SaveItemRecommends(jarr);
                    break;
                case "chronographyconfigs":
                    result = SaveChronography(jarr);
                    break;
                case "TablePrintSchemes":
                    result = SaveTablePrintSchemes(jarr);
                    break;
                case "MarketSettings":
                    result = SaveMarketSettings(jarr);
                    break;
                case "ItemPositions":
                    result = SaveItemPositions(jarr);
                    break;
                case "FlavorRegionals":
                    result = SaveFlavorRegionals(jarr);
                    break;
                case "InvoiceSets":
                    result = SaveInvoiceSets(jarr);
                    break;
                case "AllowanceSheets":
                    result = SaveAllowanceSheets(jarr);
                    break;
                case "MemberStoredTicketSheets":
                    result = SaveMemberStoredTicketSheets(jarr);
                    break;

                case "branchs":
                    result = SaveBranchs(jarr);
                    break;

                case "CustomPrintParams":
                    result = SaveCustomPrintParams(jarr);
                    break;
                case "OrderChannels":
                    result = SaveOrderChannels(jarr);
                    break;

                // An unknown table name writes nothing and returns the freshly created result,
                // with neither Data nor ErrMessage set by this method.
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Entry point for an incremental download: routes the table name to an Update method that
        /// applies each element as an update or an insert. It returns a bool result instead of the
        /// saved table.
        /// </summary>
        public SQLResult<bool> SaveIncrementalData(JArray jarr, string tablename)
        {
            var result = new SQLResult<bool>();
            // The keys are matched exactly as in SaveData, with a few differences.
            // "discountschemedetails" and "CustomPrintParams" have no case here, and chronography
            // data is matched under "Chronographys".
            switch (tablename)
            {
                case "payments":
                    result = UpdatePayments(jarr);
                    break;
                case "categories":
                    result = UpdateCategories(jarr);
                    break;
                case "items":
                    result = UpdateItems(jarr);
                    break;
                case "ItemDetail":
                    result = UpdateItemdetails(jarr);
                    break;
                case "operators":
                    result = UpdateOperators(jarr);
                    break;
                case "membercategories":
                    result = UpdateMembercategories(jarr);
                    break;
                case "flavors":
                    result = UpdateFlavors(jarr);
                    break;
                case "flavorTypes":
                    result = UpdateFlavorType(jarr);
                    break;
                case "promotionitems":
                    result = UpdatePromotionitems(jarr);
                    break;
                case "itemspecs":
                    result = UpdateItemspecs(jarr);
                    break;
                case "tables":
                    result = UpdateTables(jarr);
                    break;
                case "tableareas":
                    result = UpdateTableareas(jarr);
                    break;
                case "selrofen_bt_queuetype":
                    result = UpdateQueueType(jarr);
                    break;
                case "premiumitems":
                    result = UpdatePremiumitems(jarr);
                    break;
                case "ingredientcategories":
                    result = UpdateIngredientcategies(jarr);
                    break;
                case "Ingredients":
                    result = UpdateIngredients(jarr);
                    break;
                case "SysParms":
                    // These tables have no incremental path and are saved in full through their
                    // Save method. Only the error text is carried over, so Data keeps its default
                    // value on success.
                    result.ErrMessage = SaveSysParms(jarr).ErrMessage;
                    break;
                case "PosDisplaies":
                    result.ErrMessage = SavePosDisplaies(jarr).ErrMessage;
                    break;
                case "BackupSysParms":
                    result.ErrMessage = SaveBackupSysParms(jarr).ErrMessage;
                    break;
                case "TakeawayItems":
                    result = UpdateTakeawayItems(jarr);
                    break;
                case "SavingGiftSheets":
                    result = UpdateSavingGiftSheets(jarr);
                    break;
                case "SaveSavingGiftDetails":
                    // The savings-gift details are also saved in full here, and only ErrMessage is
                    // taken from that result.
                    result.ErrMessage = SaveSavingGiftDetails(jarr).ErrMessage;
                    break;
                case "SmallSavingSheets":
                    result = UpdateSmallSavingSheets(jarr);
                    break;

                case "SellOff":
                    result = UpdateSellOff(jarr);
                    break;
                case "ItemSaleTimes":
                    result = UpdateItemSaleTimes(jarr);
                    break;
                case "ItemPackageGroups":
                    result = UpdateItemPackageGroups(jarr);
                    break;
                case "KitchenPrintSchemes":
                    result = UpdateKitPrintSchemes(jarr);
                    break;
                case "ItemIngredients":
                    result = UpdateItemIngredients(jarr);
                    break;
                case "ItemFlavors":
                    result = UpdateItemFlavors(jarr);
                    break;
                case "Subds":
                    result = UpdateSubds(jarr);
                    break;

                case "RegionalDetails":
                    result = UpdateRegionalDetails(jarr);
                    break;

                case "ItemRegionals":
                    result = UpdateItemRegionals(jarr);
                    break;
                case "ItemRecommends":
                    result = UpdateItemRecommends(jarr);
                    break;
                // Callers must pass "Chronographys" here; "chronographyconfigs" from SaveData
                // would fall to the default branch and do nothing.
                case "Chronographys":
                    result = UpdateChronography(jarr);
                    break;
                case "TablePrintSchemes":
                    result = UpdateTablePrintSchemes(jarr);
                    break;

                case "MarketSettings":
                    result = UpdateMarketSettings(jarr);
                    break;

                case "ItemPositions":
                    result = UpdateItemPositions(jarr);
                    break;

                case "FlavorRegionals":
                    result = UpdateFlavorRegionals(jarr);
                    break;
                case "InvoiceSets":
                    result = UpdateInvoiceSets(jarr);
                    break;
                case "AllowanceSheets":
                    result = UpdateAllowanceSheets(jarr);
                    break;

                case "MemberStoredTicketSheets":
                    result = UpdateMemberStoredTicketSheets(jarr);
                    break;

                case "branchs":
                    result = UpdateBranchs(jarr);
                    break;

                case "OrderChannels":
                    result = UpdateOrderChannels(jarr);
                    break;

                // An unmatched name returns the new result untouched, with no write and no error
                // message.
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Deletes the contents of the named table through ComEntityBase.Delete inside one
        /// transaction. Any exception rolls the transaction back and is reported in ErrMessage.
        /// </summary>
        public SQLResult<bool> DeleteData(string _tablename)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection mysqlConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = mysqlConn.BeginTransaction())
                {
                    try
                    {
                        string where = string.Format("tenantId={0} or tenantId=0", ((BaseData)SysEnvironment.LoginData.OperatorData).TenantId);
                        // This overload receives only the table name and the transaction, with no
                        // filter.
                        ComEntityBase.Delete(_tablename, trans);
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        // The rollback undoes the delete when Delete or Commit throws, so the
                        // table is either cleared or left as it was.
                        trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.DeleteData()" + e.Message;
                    }
                    finally
                    {
                        // The transaction and the connection are disposed here as well as by the
                        // enclosing using blocks.
                        if (trans != null)
                        {
                            trans.Dispose();
                            mysqlConn.Dispose();
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 删除已删除的数据，根据ID判断
        /// </summary>
        /// <param name="_tablename"></param>
        /// <param name="Ids"></param>
        /// <returns></returns>
        public SQLResult<bool> DeleteDataById(string _tablename, long[] Ids)
        {
            // Keeps only the rows whose ids appear in Ids and deletes the rest, so the local table
            // ends up matching the server's list of live ids.
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection mysqlConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = mysqlConn.BeginTransaction())
                {
                    try
                    {
                        string where = string.Empty;
                        // With an empty Ids array the filter stays empty and is passed to Delete
                        // as it is. A null Ids throws inside the try, so it is rolled back and
                        // reported in ErrMessage.
                        if (Ids.Length > 0)
                        {
                            // These five tables are keyed by the realid column instead of id, so
                            // their filter tests realid.
                            if (new string[] { "itemspecs", "premiumitems", "SellOff", "KitchenPrintSchemes", "ItemIngredients" }.Contains(_tablename))
                            {
                                where = string.Format("realid not in({0})", string.Join(",", Ids));
                            }
                            else
                            {
                                where = string.Format("id not in({0})", string.Join(",", Ids));
                            }
                        }
                        // For example, Ids {3, 7} on "items" produce the filter "id not in(3,7)",
                        // so every other row is removed.
                        ComEntityBase.Delete(_tablename, where, trans);
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.DeleteDataById()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            mysqlConn.Dispose();
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the rows whose ids are listed in the JSON array, the reverse of DeleteDataById,
        /// which keeps the listed ids.
        /// </summary>
        public SQLResult<bool> DeleteDataByArray(string _tablename, JArray jarr)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            // A null or empty array returns at once, without opening a connection and with no
            // error.
            if (jarr == null || jarr.Count == 0)
            {
                return result;
            }

            using (NpgsqlConnection mysqlConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = mysqlConn.BeginTransaction())
                {
                    try
                    {
                        List<long> lstIds = new List<long>();
                        // Each element must be a JSON object with an Id. A non-object element
                        // gives a null obj, and indexing it throws, which rolls the transaction
                        // back.
                        foreach (var item in jarr)
                        {
                            JObject obj = item as JObject;
                            lstIds.Add(ConvertJTokenToLong(obj["Id"]));
                        }

                        if (lstIds.Count > 0)
                        {
                            string where = string.Empty;
                            // For the realid tables, rows whose realid is null are also deleted
                            // along with the listed ones.
                            if (new string[] { "itemspecs", "premiumitems", "SellOff", "KitchenPrintSchemes", "ItemIngredients" }.Contains(_tablename))
                            {
                                where = string.Format("realid in({0}) or realid is null", string.Join(",", lstIds));
                            }
                            else
                            {
                                where = string.Format("id in({0})", string.Join(",", lstIds));
                            }
                            // For example, elements with Id 5 and 9 on "tables" produce "id
                            // in(5,9)". For "SellOff" they produce "realid in(5,9) or realid is
                            // null".
                            ComEntityBase.Delete(_tablename, where, trans);
                            // The commit sits inside the count check, but each array element adds
                            // one id, so it runs whenever the array is non-empty and no exception
                            // occurs.
                            trans.Commit();
                        }

                    }
                    catch (Exception e)
                    {
                        trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.DeleteDataByArray()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            mysqlConn.Dispose();
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        ///  批量约束创建Table
        /// </summary>
        /// <param name="items"></param>
        /// <returns>DataTable</returns>
        public DataTable CreateItemDataTable(List<JObject> items, NpgsqlTransaction trans)
        {
            // Wraps the list in a JArray and hands it to the JArray overload of the same name,
            // inside the caller's transaction.
            JArray jarr = JArray.FromObject(items);
            return CreateItemDataTable(jarr, trans);
        }

        /// <summary>
        /// List-to-JArray adapter for the package-group table builder, using the caller's
        /// transaction.
        /// </summary>
        public DataTable CreateItemPackageGroups(List<JToken> items, NpgsqlTransaction trans)
        {
            JArray jarr = JArray.FromObject(items);
            return CreateItemPackageGroups(jarr, trans);
        }

        /// <summary>
        /// List-to-JArray adapter for the item-detail table builder, using the caller's
        /// transaction.
        /// </summary>
        public DataTable CreateItemDetailTable(List<JToken> items, NpgsqlTransaction trans)
        {
            JArray jarr = JArray.FromObject(items);
            return CreateItemDetailTable(jarr, trans);
        }

        /// <summary>
        /// List-to-JArray adapter for the sale-times table builder, using the caller's transaction.
        /// </summary>
        public DataTable CreateItemSaleTimes(List<JToken> items, NpgsqlTransaction trans)
        {
            JArray jarr = JArray.FromObject(items);
            return CreateItemSaleTimes(jarr, trans);
        }

        /// <summary>
        /// Returns the stored timestamp for table names that support it, and 0 for every other
        /// name.
        /// </summary>
        public long GetMaxTimestamp(string tablename)
        {
            long result = 0;
            // Names without a case here, such as "membercategories", "SysParms" or
            // "MarketSettings", always get 0 from the default branch.
            switch (tablename)
            {
                case "payments":
                case "categories":
                case "items":
                case "ItemDetail":
                case "operators":
                case "flavors":
                case "flavorTypes":
                case "promotionitems":
                case "itemspecs":
                case "tables":
                case "tableareas":
                case "selrofen_bt_queuetype":
                case "premiumitems":
                case "ingredientcategories":
                case "Ingredients":
                case "TakeawayItems":
                case "SavingGiftSheets":
                case "SmallSavingSheets":
                case "SellOff":
                case "ItemSaleTimes":
                case "ItemPackageGroups":
                case "KitchenPrintSchemes":
                case "ItemIngredients":
                case "ItemFlavors":
                case "Subds":
                case "RegionalDetails":
                case "ItemRegionals":
                case "ItemRecommends":
                // This key is spelled "ChronographyConfigs", which differs from the chronography
                // keys in SaveData and SaveIncrementalData.
                case "ChronographyConfigs":
                case "TablePrintSchemes":
                case "AllowanceSheets":
                case "OrderChannels":
                    result = GetTableTimestamp(tablename);
                    break;
                // A result of 0 is also what a caller sees for a name that is not listed.
                default:
                    result = 0;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Full save of payment modes: builds the whole table from the array and writes it in one
        /// transaction, so either all rows are saved or none.
        /// </summary>
        private SQLResult<DataTable> SavePayments(JArray jarr)
        {
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (NpgsqlConnection mysqlConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = mysqlConn.BeginTransaction())
                {
                    try
                    {
                        // The table is built inside the transaction because its structure is read
                        // from the database through it.
                        DataTable table = CreatePayModeTable(jarr, trans);
                        // The table goes to ComEntityBase.SaveTable, whose last argument is passed
                        // as an empty string.
                        ComEntityBase.SaveTable(table, trans, "");
                        result.Data = table;
                        // Data is set before the commit, so a commit that throws still leaves Data
                        // holding the built table while ErrMessage is also set.
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        // On failure the partial save is rolled back, and the exception text is
                        // appended to a fixed prefix naming this method.
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.SavePayments()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            mysqlConn.Dispose();
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Creates an empty DataTable with the local Payments structure and adds one row per array
        /// element.
        /// </summary>
        private DataTable CreatePayModeTable(JArray jarr, DbTransaction trans)
        {
            DataTable table = ComEntityBase.GetTableStruct("Payments", trans);
            // An empty array returns the bare structure with no rows, which SaveTable then
            // receives as it is.
            if (jarr.Count() <= 0)
            {
                return table;
            }
            for (int i = 0; i < jarr.Count(); i++)
            {
                // Each element is cast to JObject, so a non-object element throws
                // InvalidCastException and the caller rolls back.
                JObject obj = (JObject)jarr[i];
                DataRow row = table.NewRow();
                SetPayModeRow(row, obj);
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Incremental save of payment modes: for each element, updates the row with the same id if
        /// it exists and inserts it otherwise, all in one transaction.
        /// </summary>
        private SQLResult<bool> UpdatePayments(JArray jarr)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (NpgsqlConnection mysqlConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = mysqlConn.BeginTransaction())
                {
                    try
                    {
                        // Elements are applied one at a time, so an exception on any element also
                        // rolls back the elements that were already written.
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject obj = (JObject)jarr[i];
                            DataRow row = CreatePayModeRow(obj, trans);
                            // The row is matched by its numeric Id. For example, Id 12 gives the
                            // filter "id = 12".
                            string where = string.Format("id = {0}", ConvertJTokenToLong(obj["Id"]));
                            // The existence check is run against the open connection, passing the
                            // table name and the same filter as the update.
                            if (IsExist("Payments", where, mysqlConn))
                            {
                                ComEntityBase.Update(row, where, trans);
                            }
                            else
                            {
                                // The insert goes through ComEntityNpgsql, while the update goes
                                // through ComEntityBase.
                                ComEntityNpgsql.Insert(row, trans);
                            }
                        }
                        // Data becomes true only after every element has been applied, and it is
                        // set before the commit.
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.UpdatePayments()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            mysqlConn.Dispose();
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a single Payments row for the update path by creating a row from the table
        /// structure and filling it with SetPayModeRow.
        /// </summary>
        private DataRow CreatePayModeRow(JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("Payments", _trans);
            SetPayModeRow(row, _obj);
            return row;
        }

        /// <summary>
        /// Copies one payment-mode JSON object into a row. The Save and Update paths both use it,
        /// so they store the same columns.
        /// </summary>
        private void SetPayModeRow(DataRow _row, JObject _obj)
        {
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            // TenantId is always written as "0", whatever the JSON holds.
            Table.SetValue(_row, "TenantId", "0");
            // These fields are required. A missing one yields a null token, and calling ToString
            // on it throws, which rolls back the whole batch.
            foreach (string field in new string[] { "Code", "Name", "CurrencyId", "CurrencyCode", "CurrencyName", "CurrencyRate", "PaymentType", "IsEnable", "SortNo", "IsRechargeUsed" })
            {
                Table.SetValue(_row, field, _obj[field].ToString());
            }
            // These fields are optional, and a missing one is stored as an empty string.
            foreach (string field in new string[] { "IsDepositUsed", "IsJoinInvoiceValue", "IsCalculateIncome" })
            {
                JToken token = _obj[field];
                Table.SetValue(_row, field, token == null ? "" : token.ToString());
            }
            // Revision and the two coupon amounts are converted to long and decimal by the
            // ConvertJTokenTo helpers instead of being stored as raw text.
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
            Table.SetValue(_row, "CouponDenomination", ConvertJTokenToDecimal(_obj["CouponDenomination"]));
            Table.SetValue(_row, "CouponIncome", ConvertJTokenToDecimal(_obj["CouponIncome"]));
        }

        /// <summary>
        /// Full save of categories, following the same transaction, commit and rollback pattern as
        /// SavePayments.
        /// </summary>
        private SQLResult<DataTable> SaveCategories(JArray jarr)
        {
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (NpgsqlConnection mysqlConn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = mysqlConn.BeginTransaction())
                {
                    try
                    {
                        // The category table is built from the local Categories structure inside
                        // the same transaction that saves it.
                        DataTable table = CreateCategoryDataTable(jarr, trans);
                        ComEntityBase.SaveTable(table, trans, "");
                        result.Data = table;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        result.ErrMessage = "error from DownDataDao.SaveCategories()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            mysqlConn.Dispose();
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Creates an empty DataTable with the local Categories structure and adds one row per
        /// array element, filled by SetCategoryRow.
        /// </summary>
        private DataTable CreateCategoryDataTable(JArray jarr, NpgsqlTransaction trans)
        {
            // The structure is read through the transaction, so the empty table carries the local
            // column layout.
            DataTable table = ComEntityBase.GetTableStruct("Categories", trans);
            if (jarr.Count() <= 0)
            {
                return table;
            }
            for (int i = 0; i < jarr.Count(); i++)
            {
                // As with payments, each element must be a JSON object, or the cast throws and the
                // caller's transaction rolls back.
                JObject obj = (JObject)jarr[i];
                DataRow row = table.NewRow();
                SetCategoryRow(row, obj);
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
