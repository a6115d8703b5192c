/*
 * Writes JSON arrays received from a server into local PostgreSQL tables for invoice sets,
 * allowance sheets, member stored-ticket sheets, branches and custom print templates. Two patterns
 * recur: the Save methods build one DataTable holding every array item and save it with SaveTable,
 * while the Update methods handle items one by one, checking whether a row with the item's integer
 * id exists and then updating or inserting it. Each public-facing step opens its own connection
 * and transaction and commits only after every item succeeds; any exception rolls back the whole
 * batch and puts the message in the SQLResult's ErrMessage. The Set…Row methods map JSON keys onto
 * column names, and the Create…Row and Create… helpers wrap them for single rows or whole tables.
 */
using System;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Npgsql;
using System.Data;
using System.Globalization;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Invoice;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange
{
    /// <summary>
    /// 下发数据
    /// </summary>
    public partial class DownDataDao
    {
        /// <summary>
        /// Upserts invoice sets item by item inside one transaction. Result.Data becomes true only
        /// when the loop finishes; a failure on any item undoes the items written before it.
        /// </summary>
        private SQLResult<bool> UpdateInvoiceSets(JArray jarr)
        {
            var result = new SQLResult<bool>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Count() is re-evaluated on each pass. An empty array skips the loop and
                        // still commits, returning Data = true.
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            var obj = (JObject)jarr[i];
                            // The row is built before the existence check so that the same
                            // populated row serves both the update path and the insert path.
                            DataRow row = CreateInvoiceSetRow(obj, trans);
                            // The id is re-rendered through ToIntegerLiteral so that only a plain
                            // integer reaches the condition text. For example, an Id of " 42 "
                            // gives "id = 42". An Id of "4.5" or "abc" throws, which rolls back
                            // the batch.
                            var tjstr = $"id = {ToIntegerLiteral((JToken)obj["Id"])}";
                            // IsExist is given the connection, not the transaction, while the
                            // write that follows runs on the transaction.
                            if (IsExist("InvoiceSets", tjstr, conn))
                            {
                                ComEntityBase.Update(row, tjstr, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(row, trans);
                            }

                        }
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The transaction comes from a using statement and is never reassigned, so
                        // this check is always true here. Rollback runs before the message is
                        // built.
                        if (trans != null)
                            trans.Rollback();
                        // On failure Data keeps its default of false, so a caller can tell success
                        // apart by Data or by a non-empty ErrMessage.
                        result.ErrMessage = "error from DownDataDao.InvoiceSets()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                        conn.Dispose();
                    }
                }
            }
            // The result is returned outside the using blocks, after the transaction and
            // connection are disposed.
            return result;
        }

        /// <summary>
        /// Parses the token's text as a 64-bit integer using the invariant culture and returns it
        /// in canonical form. Only surrounding whitespace and a leading sign are accepted, so " -7
        /// " becomes "-7". Decimal points, thousands separators and exponents raise
        /// FormatException, and values beyond the long range raise OverflowException. A missing
        /// token makes token.ToString() throw NullReferenceException. In each of these cases the
        /// calling method's catch block rolls the batch back.
        /// </summary>
        private static string ToIntegerLiteral(JToken token)
        {
            return long.Parse(token.ToString(), NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Asks ComEntityBase for a row shaped like the InvoiceSets table under the current
        /// transaction, then fills it from the JSON object.
        /// </summary>
        private System.Data.DataRow CreateInvoiceSetRow(JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("InvoiceSets", _trans);
            SetInvoiceSetRow(row, _obj);
            return row;
        }

        /// <summary>
        /// Copies values by reflection. Each public property of InvoiceSetData names a JSON key and
        /// a column, so adding a property to that class adds a column mapping here without other
        /// changes.
        /// </summary>
        private void SetInvoiceSetRow(System.Data.DataRow _row, JObject _obj)
        {
            var pros = typeof(InvoiceSetData).GetProperties();
            foreach (var p in pros)
            {
                // A key absent from the JSON yields null. That property is then left untouched on
                // the row.
                var val = _obj[p.Name];
                if (p.Name == "Revision")
                {
                    // Revision is the one property not copied as its raw token. It is replaced by
                    // the result of ConvertJTokenToLong before being written.
                    val = ConvertJTokenToLong(_obj["Revision"]);
                }
                if (val != null)
                {
                    // An empty value is skipped for non-string properties; a string property
                    // takes the empty text.
                    if (!string.IsNullOrEmpty(val.ToString()) || p.PropertyType == typeof(string))
                    {
                        // The value is always written as its string form, whatever the property's
                        // type.
                        _row.SetValue(p.Name, val.ToString());
                    }
                }
            }
        }

        #region 同步下发优惠券单据
        /// <summary>
        ///     保存全部优惠券单据信息
        /// </summary>
        private SQLResult<System.Data.DataTable> SaveAllowanceSheets(JArray jarr)
        {
            // Inserts the whole array as one DataTable in a single transaction. Either every
            // allowance sheet is saved or none is.
            var result = new SQLResult<System.Data.DataTable>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The table is built under the same transaction that will save it. A bad
                        // item therefore throws here, before anything is written.
                        var dt = CreateAllowanceSheets(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans);
                        // Data is assigned before Commit. If Commit itself throws, the result
                        // carries both the table and an ErrMessage.
                        result.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        // On failure Data stays null, and the message prefix names the method that
                        // failed.
                        result.ErrMessage = "error from DownDataDao.SaveAllowanceSheets()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                        conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///     创建优惠券单据Row
        /// </summary>
        private DataTable CreateAllowanceSheets(JArray jarr, NpgsqlTransaction trans)
        {
            // GetTableStruct supplies an empty table with the AllowanceSheets columns. An empty
            // array returns it with no rows, and the caller still passes it to SaveTable.
            var dt = ComEntityBase.GetTableStruct("AllowanceSheets", trans);
            if (jarr.Count() <= 0)
                return dt;
            for (var i = 0; i < jarr.Count(); i++)
            {
                var obj = (JObject)jarr[i];
                // NewRow gives a row with the table's schema. It is only added to the table after
                // SetAllowanceSheetRow has filled it.
                System.Data.DataRow row = dt.NewRow();
                SetAllowanceSheetRow(row, obj);
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        ///     更新全部优惠券单据 
        /// </summary>
        private SQLResult<bool> UpdateAllowanceSheets(JArray jarr)
        {
            // Same item-by-item upsert as UpdateInvoiceSets, applied to the AllowanceSheets table.
            var result = new SQLResult<bool>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            var obj = (JObject)jarr[i];
                            DataRow row = CreateAllowanceSheetRow(obj, trans);
                            // The existence condition uses only the item's Id. Two items with the
                            // same Id both go through the existence check on their own.
                            var tjstr = $"id = {ToIntegerLiteral((JToken)obj["Id"])}";
                            if (IsExist("AllowanceSheets", tjstr, conn))
                            {
                                ComEntityBase.Update(row, tjstr, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(row, trans);
                            }

                        }
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.UpdateAllowanceSheets()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                        conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///     创建优惠券单据Row
        /// </summary>
        private System.Data.DataRow CreateAllowanceSheetRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // Builds a standalone row for the update path. The Save path fills rows from dt.NewRow
            // instead, and both call the same setter.
            DataRow row = ComEntityBase.CreateRow("AllowanceSheets", _trans);
            SetAllowanceSheetRow(row, _obj);
            return row;
        }

        /// <summary>
        ///     设置优惠券单据Row
        /// </summary>
        private void SetAllowanceSheetRow(System.Data.DataRow _row, JObject _obj)
        {
            // Id and TenantId are read with a direct cast and ToString, so both keys must be
            // present or a NullReferenceException aborts the batch. The remaining fields go
            // through the ConvertJTokenTo… helpers.
            _row.SetValue("Id", ((JToken)_obj["Id"]).ToString());
            _row.SetValue("TenantId", ((JToken)_obj["TenantId"]).ToString());
            _row.SetValue("SheetId", ConvertJTokenToLong(_obj["SheetId"]));
            _row.SetValue("Code", ConvertJTokenToStr(_obj["Code"]));
            _row.SetValue("Name", ConvertJTokenToStr(_obj["Name"]));
            _row.SetValue("AgreementUnitId", ConvertJTokenToLong(_obj["AgreementUnitId"]));
            _row.SetValue("MemberCategoryId", ConvertJTokenToLong(_obj["MemberCategoryId"]));
            _row.SetValue("UseType", ConvertJTokenToShort(_obj["UseType"]));
            _row.SetValue("UseValue", ConvertJTokenToDecimal(_obj["UseValue"]));
            _row.SetValue("IsSavingLimit", ConvertJTokenToShort(_obj["IsSavingLimit"]));
            _row.SetValue("IsMarketLimit", ConvertJTokenToShort(_obj["IsMarketLimit"]));
            // MarketLimitCount is the only field in this setter whose helper call passes an
            // explicit second argument, 0.
            _row.SetValue("MarketLimitCount", ConvertJTokenToInt(_obj["MarketLimitCount"], 0));
            _row.SetValue("IsOverdraw", ConvertJTokenToShort(_obj["IsOverdraw"]));
            _row.SetValue("CreditLine", ConvertJTokenToDecimal(_obj["CreditLine"]));
            // Revision is written last, through the same long conversion used for Revision in
            // SetInvoiceSetRow.
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion

        #region 同步会员储值赠券单据

        /// <summary>
        ///     保存全部储值赠券单据信息
        /// </summary>
        private SQLResult<System.Data.DataTable> SaveMemberStoredTicketSheets(JArray jarr)
        {
            // Saves all stored-ticket sheets as one table in one transaction. The error text uses
            // the prefix "SaveSavingGiftSheets", which differs from this method's name, so a
            // search by method name will not find it.
            var result = new SQLResult<System.Data.DataTable>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Any item that throws during row building aborts before SaveTable runs,
                        // so no partial table is written.
                        var dt = CreateMemberStoredTicketSheets(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans);
                        result.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.SaveSavingGiftSheets()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                        conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///     创建储值赠券单据Row
        /// </summary>
        private DataTable CreateMemberStoredTicketSheets(JArray jarr, NpgsqlTransaction trans)
        {
            // Table structure comes from MemberStoredTicketSheets, and the rows are filled by
            // SetMemberStoredTicketSheetRow.
            var dt = ComEntityBase.GetTableStruct("MemberStoredTicketSheets", trans);
            if (jarr.Count() <= 0)
                return dt;
            for (var i = 0; i < jarr.Count(); i++)
            {
                var obj = (JObject)jarr[i];
                System.Data.DataRow row = dt.NewRow();
                SetMemberStoredTicketSheetRow(row, obj);
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        ///     更新全部储值赠券单据 
        /// </summary>
        private SQLResult<bool> UpdateMemberStoredTicketSheets(JArray jarr)
        {
            // Upserts stored-ticket sheets item by item, keyed by Id. The whole array shares one
            // transaction.
            var result = new SQLResult<bool>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            var obj = (JObject)jarr[i];
                            DataRow row = CreateMemberStoredTicketSheetRow(obj, trans);
                            // Id must be an integer literal. The check and its rollback work the
                            // same way as in the other Update methods.
                            var tjstr = $"id = {ToIntegerLiteral((JToken)obj["Id"])}";
                            if (IsExist("MemberStoredTicketSheets", tjstr, conn))
                            {
                                ComEntityBase.Update(row, tjstr, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(row, trans);
                            }

                        }
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.UpdateMemberStoredTicketSheets()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                        conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///     创建储值赠券单据Row
        /// </summary>
        private System.Data.DataRow CreateMemberStoredTicketSheetRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // Creates a MemberStoredTicketSheets-shaped row under the given transaction and fills
            // it with the shared setter.
            DataRow row = ComEntityBase.CreateRow("MemberStoredTicketSheets", _trans);
            SetMemberStoredTicketSheetRow(row, _obj);
            return row;
        }

        /// <summary>
        ///     设置储值赠券单据Row
        /// </summary>
        private void SetMemberStoredTicketSheetRow(System.Data.DataRow _row, JObject _obj)
        {
            // Fields read with a direct ToString — Id, TenantId, BranchId, Name, MemberCategoryId,
            // Status, OperId, SaleLimit, MemberBuyLimit, QuotaType and QuotaCount — must all be
            // present in the JSON, or the batch fails. Dates, numbers and the optional text fields
            // use the conversion helpers instead.
            _row.SetValue("Id", ((JToken)_obj["Id"]).ToString());
            _row.SetValue("TenantId", ((JToken)_obj["TenantId"]).ToString());
            _row.SetValue("BranchId", ((JToken)_obj["BranchId"]).ToString());
            _row.SetValue("Name", ((JToken)_obj["Name"]).ToString());
            _row.SetValue("MemberCategoryId", ((JToken)_obj["MemberCategoryId"]).ToString());
            // BeginDate, EndDate, OperDate and StopDate all pass through ConvertJTokenToDateTime
            // rather than being copied as text.
            _row.SetValue("BeginDate", ConvertJTokenToDateTime(_obj["BeginDate"]));
            _row.SetValue("EndDate", ConvertJTokenToDateTime(_obj["EndDate"]));
            _row.SetValue("Week", ConvertJTokenToShort(_obj["Week"]));
            _row.SetValue("Status", ((JToken)_obj["Status"]).ToString());
            _row.SetValue("OperId", ((JToken)_obj["OperId"]).ToString());
            _row.SetValue("OperDate", ConvertJTokenToDateTime(_obj["OperDate"]));
            _row.SetValue("SaleLimit", ((JToken)_obj["SaleLimit"]).ToString());
            _row.SetValue("MemberBuyLimit", ((JToken)_obj["MemberBuyLimit"]).ToString());
            _row.SetValue("QuotaType", ((JToken)_obj["QuotaType"]).ToString());
            _row.SetValue("QuotaCount", ((JToken)_obj["QuotaCount"]).ToString());
            _row.SetValue("Memo", ConvertJTokenToStr(_obj["Memo"]));
            _row.SetValue("RowNo", ConvertJTokenToShort(_obj["RowNo"]));
            // Price, GiftMoney and GiftScore are converted to decimal. RowNo and Week are
            // converted to short.
            _row.SetValue("Price", ConvertJTokenToDecimal(_obj["Price"]));
            _row.SetValue("GiftMoney", ConvertJTokenToDecimal(_obj["GiftMoney"]));
            _row.SetValue("GiftScore", ConvertJTokenToDecimal(_obj["GiftScore"]));
            _row.SetValue("StopManId", ConvertJTokenToLong(_obj["StopManId"]));
            _row.SetValue("StopDate", ConvertJTokenToDateTime(_obj["StopDate"]));
            _row.SetValue("Revision", ConvertJTokenToLong(_obj["Revision"]));
            _row.SetValue("GiftCoupon", ConvertJTokenToStr(_obj["GiftCoupon"]));
            _row.SetValue("GiftCouponStr", ConvertJTokenToStr(_obj["GiftCouponStr"]));
            _row.SetValue("GiftCouponStr", ConvertJTokenToStr(_obj["GiftCouponStr"]));
            _row.SetValue("MemberCategoryName", ConvertJTokenToStr(_obj["MemberCategoryName"]));
        }
        #endregion

        #region 同步门店数据
        /// <summary>
        ///     保存门店信息
        /// </summary>
        private SQLResult<System.Data.DataTable> SaveBranchs(JArray jarr)
        {
            // Saves all branches as a single table inside one transaction.
            var result = new SQLResult<System.Data.DataTable>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The rows are built from the array before any write. An item without an
                        // Id throws here and is rolled back.
                        var dt = CreateBranchs(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans);
                        result.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.Branchs()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                        conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///     创建门店Row
        /// </summary>
        private DataTable CreateBranchs(JArray jarr, NpgsqlTransaction trans)
        {
            // The table structure is loaded from Branchs under the same transaction that SaveTable
            // will use.
            var dt = ComEntityBase.GetTableStruct("Branchs", trans);
            if (jarr.Count() <= 0)
                return dt;
            for (var i = 0; i < jarr.Count(); i++)
            {
                var obj = (JObject)jarr[i];
                System.Data.DataRow row = dt.NewRow();
                SetBranchRow(row, obj);
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        ///     更新全部门店 
        /// </summary>
        private SQLResult<bool> UpdateBranchs(JArray jarr)
        {
            // Upserts branches by integer Id, one item at a time, inside a single transaction.
            var result = new SQLResult<bool>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            var obj = (JObject)jarr[i];
                            DataRow row = CreateBranchRow(obj, trans);
                            // For example, an Id of 12 gives the condition "id = 12", which the
                            // existence check and the update both reuse.
                            var tjstr = $"id = {ToIntegerLiteral((JToken)obj["Id"])}";
                            if (IsExist("Branchs", tjstr, conn))
                            {
                                ComEntityBase.Update(row, tjstr, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(row, trans);
                            }

                        }
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.UpdateBranchs()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                        conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///     创建门店Row
        /// </summary>
        private System.Data.DataRow CreateBranchRow(JObject _obj, NpgsqlTransaction _trans)
        {
            // Creates a Branchs-shaped row and fills it with SetBranchRow.
            DataRow row = ComEntityBase.CreateRow("Branchs", _trans);
            SetBranchRow(row, _obj);
            return row;
        }

        /// <summary>
        ///     设置门店Row
        /// </summary>
        private void SetBranchRow(System.Data.DataRow _row, JObject _obj)
        {
            // Only Id is required. The string fields use ?. and ?? "", so a missing key becomes
            // empty text instead of throwing.
            _row.SetValue("Id", ((JToken)_obj["Id"]).ToString());
            // TenantId is passed as the JToken itself, not as its text, so any conversion is left
            // to SetValue.
            _row.SetValue("TenantId", _obj["TenantId"]);
            _row.SetValue("Address", _obj["Address"]?.ToString() ?? "");
            _row.SetValue("Name", _obj["Name"]?.ToString() ?? "");
            _row.SetValue("Code", _obj["Code"]?.ToString() ?? "");
            _row.SetValue("Contacts", _obj["Contacts"]?.ToString() ?? "");
            _row.SetValue("Name", _obj["Name"]?.ToString() ?? "");
            _row.SetValue("Phone", _obj["Phone"]?.ToString() ?? "");
            _row.SetValue("Type", _obj["Type"]?.ToString() ?? "");
        }
        #endregion

        /// <summary>
        ///     保存小票参数信息
        /// </summary>
        private SQLResult<DataTable> SaveCustomPrintParams(JArray jarr)
        {
            // Writes print templates and their parameter rows. For each item it finds or creates
            // the CustomPrints row, then replaces that template's CustomPrintParams rows, all
            // inside one transaction.
            var result = new SQLResult<DataTable>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            var obj = (JObject)jarr[i];
                            // This row is only used when no matching template exists and the
                            // insert branch runs.
                            var row = CreateCustomPrintRow(obj, trans);
                            // A template is matched on tenant, branch and ticket type. For
                            // example, TenantId 5, BranchId 12 and TicketSetType 2 give "TenantId
                            // = 5 AND BranchId = 12 AND Type = 2".
                            var tjstr = $"TenantId = {ToIntegerLiteral((JToken)obj["TenantId"])} AND BranchId = {ToIntegerLiteral((JToken)obj["BranchId"])} AND Type = {ToIntegerLiteral((JToken)obj["TicketSetType"])}";
                            // The text is compared exactly, so the check matches only a TenantId
                            // written as "0". Such an item only clears the parameter rows for that
                            // tenant and branch: no template is written and Data is not set for
                            // it.
                            if (((JToken)obj["TenantId"]).ToString() == "0")
                            {
                                var str = $"TenantId = {ToIntegerLiteral((JToken)obj["TenantId"])} AND BranchId = {ToIntegerLiteral((JToken)obj["BranchId"])}";
                                ComEntityBase.Delete("CustomPrintParams", str, trans);
                            }
                            else
                            {
                                // Reads the id of at most one matching template through the
                                // connection. A missing row leaves cur.Row null, which selects the
                                // insert path.
                                var cur = Microsoft.Common.ComEntitySQL.Select($@"select id from {"CustomPrints"} where {tjstr} limit 1",conn);
                                DataRow newrow = cur.Row;
                                if (newrow != null)
                                {
                                    // The stored id replaces the item's Id, so the MasterId
                                    // condition and the parameter rows below refer to the local
                                    // template.
                                    var id = newrow[0].ToString();
                                    //更新小票打印默认值
                                    obj["Id"] = id;
                                    // Maps the PaperWidth code to the stored size text. For
                                    // example, "0" gives 58mm, "1" gives 76mm and "3" gives
                                    // 80mm(小). Any other value, such as "2", falls to the default
                                    // of 80mm.
                                    var size = ((JToken)obj["PaperWidth"]).ToString();
                                    var psize = "80mm";
                                    switch (size)
                                    {
                                        case "0":
                                            psize = "58mm";
                                            break;
                                        case "1":
                                            psize = "76mm";
                                            break;
                                        case "3":
                                            psize = "80mm(小)";
                                            break;
                                        default:
                                            psize = "80mm";
                                            break;
                                    }

                                    // The UPDATE is assembled as text. Single quotes inside Name,
                                    // CreateTime and UpdateTime are doubled, so O'Neil becomes
                                    // 'O''Neil'. Type goes through ToIntegerLiteral, and the id is
                                    // the value read from the database above.
                                    ComEntityBase.Execute(
                                        $"UPDATE CustomPrints SET Name=" + "'" + ((JToken)obj["Name"]).ToString().Replace("'", "''") + "'" + "," +
                                        $"PrinterSize=" + "'" + psize + "'" + "," +
                                        $"Type=" + ToIntegerLiteral((JToken)obj["TicketSetType"]) + "," +
                                        $"CreateTime=" + "'" + ((JToken)obj["CreateTime"]).ToString().Replace("'", "''") + "'" + "," +
                                        $"UpdateTime=" + "'" + ((JToken)obj["UpdateTime"]).ToString().Replace("'", "''") + "'" +
                                        $" WHERE Id = {id}", trans);
                                }
                                else
                                {
                                    // Inserts the prepared row and receives the generated identity
                                    // back.
                                    var insertResult = Microsoft.Common.ComEntityNpgsql.InsertWithIdentityForNpgsql(row, conn, trans);
                                    if (insertResult != null && insertResult.Value != null)
                                    {
                                        long tempLong = 0;
                                        // If the returned value does not parse, tempLong stays 0
                                        // and the item's Id becomes 0. If the insert result is
                                        // null, Id keeps its value from the JSON.
                                        long.TryParse(insertResult.Value.ToString(), out tempLong);
                                        obj["Id"] = tempLong;
                                    }
                                }
                                // MasterId is the template id resolved above, whether it was found
                                // or newly inserted.
                                var tjstr2 = $"TenantId = {ToIntegerLiteral((JToken)obj["TenantId"])} AND BranchId = {ToIntegerLiteral((JToken)obj["BranchId"])} AND MasterId = {ToIntegerLiteral((JToken)obj["Id"])}";
                                // Existing parameter rows for the template are deleted first, so
                                // the rows saved next replace them completely instead of being
                                // merged with them.
                                ComEntityBase.Delete("CustomPrintParams", tjstr2, trans);
                                // The parameter list is taken as text and parsed again. This
                                // accepts either a nested array or a string holding a JSON array.
                                var detail = JArray.Parse(((JToken)obj["CustomPrintParamDatas"]).ToString());
                                var dt = CreateCustomPrintParams(detail, trans, obj);
                                ComEntityBase.SaveTable(dt, trans);
                                // Data is overwritten on each pass, so after the loop it holds
                                // only the parameter table of the last template written.
                                result.Data = dt;
                            }
                        }
                        // The commit covers every template, delete and parameter row from all
                        // items together.
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.SaveCustomPrintParams()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                            trans.Dispose();
                        conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each parameter row is filled from the parameter item and from the parent template
        /// object. By this point the parent object's Id holds the local template id.
        /// </summary>
        private System.Data.DataTable CreateCustomPrintParams(JArray jarr, NpgsqlTransaction trans, JObject obj)
        {
            var dt = ComEntityBase.GetTableStruct("CustomPrintParams", trans);
            // A template with an empty parameter list yields an empty table, so after the earlier
            // delete that template has no parameter rows.
            if (jarr.Count() <= 0)
                return dt;
            for (var i = 0; i < jarr.Count(); i++)
            {
                var paramObj = (JObject)jarr[i];
                System.Data.DataRow row = dt.NewRow();
                SetCustomPrintParamRow(row, paramObj, obj);
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// Builds an in-memory CustomPrints table with one row per array item, filled by
        /// SetCustomPrintRow. It writes nothing to the database itself.
        /// </summary>
        private System.Data.DataTable CreateCustomPrints(JArray jarr, NpgsqlTransaction trans)
        {
            var dt = ComEntityBase.GetTableStruct("CustomPrints", trans);
            if (jarr.Count() <= 0)
                return dt;
            for (var i = 0; i < jarr.Count(); i++)
            {
                var obj = (JObject)jarr[i];
                System.Data.DataRow row = dt.NewRow();
                SetCustomPrintRow(row, obj);
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
