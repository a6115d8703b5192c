/*
 * Downloaded JSON arrays are written into local PostgreSQL tables for item combination details,
 * operators (store clerks), member categories, flavors, flavor groups and promotion items. The
 * Save methods turn a whole array into a DataTable shaped like the target table and hand it to
 * ComEntityBase.SaveTable in one call. The Update methods instead walk the array element by
 * element, check by Id whether the record exists, and then update or insert it. Each of these
 * methods opens its own connection and transaction, commits only after the whole batch succeeds,
 * and rolls back on the first exception, reporting failure through SQLResult.ErrMessage rather
 * than throwing. The Set*Row methods are the single place where JSON fields map to columns; both
 * paths share them, and they stamp tenant and branch values from the current login rather than
 * from the JSON.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Data.OleDb;
using Npgsql;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange
{
    public partial class DownDataDao
    {
        #region 门店商品组合表

        /// <summary>
        /// 修改门店商品组合表
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateItemdetails(Newtonsoft.Json.Linq.JArray jarr)
        {
            // Data is set to true only right before the commit, so a caller that sees true knows
            // every element of the array was written.
            SQLResult<bool> result = new SQLResult<bool>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                // One transaction spans the whole array, so the batch is all-or-nothing: if the
                // fifth of ten elements fails, the four already written are rolled back as well.
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The loop bound is the LINQ Count() over the JArray, re-evaluated on each
                        // pass; the array is not changed inside the loop, so the bound stays
                        // fixed. An empty array skips the loop and still commits with Data set to
                        // true.
                        for (var i = 0; i < jarr.Count(); i++)
                        {
                            // The cast throws InvalidCastException if an element is not a JSON
                            // object (for example a bare number), which aborts the loop and rolls
                            // back the batch.
                            var o = (Newtonsoft.Json.Linq.JObject)jarr[i];
                            // The row is fully built before the existence check, so the same
                            // populated row serves both the update and the insert branch.
                            DataRow row = CreateItemDetailRow(o, trans);
                            // Id is parsed to long before being formatted into the filter: an Id
                            // of "1024" gives the filter "id = 1024", while a value like "abc"
                            // throws FormatException and rolls back the batch.
                            string whereSql = string.Format("id = {0}", long.Parse(o["Id"].ToString()));
                            // The existence check runs per element, so one array can mix new and
                            // changed records; existing ids are updated with the filter above and
                            // unknown ids are inserted.
                            if (IsExist("ItemDetail", whereSql, conn))
                            {
                                ComEntityBase.Update(row, whereSql, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(row, trans);
                            }
                        }
                        result.Data = true;
                        // Commit comes after Data is set, so if Commit itself throws, the catch
                        // still records ErrMessage even though Data already reads true.
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                            trans.Rollback();

                        // The prefix names the method, so a logged message shows which table's
                        // download failed; the exception text is appended directly with no
                        // separator.
                        result.ErrMessage = "error from DownDataDao.UpdateItemdetails()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null) trans.Dispose();
                        if (conn != null) conn.Dispose();
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// Builds one ItemDetail row through ComEntityBase.CreateRow, which is given the
        /// transaction, then fills it with SetItemDetailRow; the per-element update path uses it.
        /// </summary>
        private DataRow CreateItemDetailRow(Newtonsoft.Json.Linq.JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("ItemDetail", _trans);
            this.SetItemDetailRow(row, _obj);
            return row;
        }

        /// <summary>
        /// Maps one JSON object onto an ItemDetail row. Id, ItemId, DetailItemId and Qty are read
        /// with ToString, and the JObject indexer returns null for a missing key, so an absent key
        /// throws NullReferenceException; the calling method catches it and rolls back. The
        /// remaining numeric fields go through the ConvertJTokenTo* helpers. TenantId comes from
        /// the logged-in operator, not from the JSON, so every row is stamped with the current
        /// tenant.
        /// </summary>
        private void SetItemDetailRow(System.Data.DataRow _row, Newtonsoft.Json.Linq.JObject _obj)
        {
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            Table.SetValue(_row, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);          
            Table.SetValue(_row, "ItemId", _obj["ItemId"].ToString());
            Table.SetValue(_row, "DetailItemId", _obj["DetailItemId"].ToString());
            Table.SetValue(_row, "Qty", _obj["Qty"].ToString());
            Table.SetValue(_row, "DetailItemSpecId", ConvertJTokenToLong(_obj["DetailItemSpecId"]));
            Table.SetValue(_row, "DetailSpecId", ConvertJTokenToLong(_obj["DetailSpecId"]));
            Table.SetValue(_row, "ItemPackageGroupId", ConvertJTokenToLong(_obj["ItemPackageGroupId"]));
            Table.SetValue(_row, "AddPrice", ConvertJTokenToDecimal(_obj["AddPrice"]));
            Table.SetValue(_row, "IsDefault", ConvertJTokenToShort(_obj["IsDefault"]));
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));

        }

        #endregion

        #region 店员方法

        /// <summary>
        /// 保存表数据                
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveOperators(Newtonsoft.Json.Linq.JArray jarr)
        {
            // Unlike the Update methods, there is no per-row existence check: the whole table
            // built from the array goes to ComEntityBase.SaveTable in one call, and on success
            // that same DataTable is returned in Data.
            SQLResult<DataTable> result = new SQLResult<DataTable>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The table is built inside the try, so a malformed element aborts the
                        // method before SaveTable is reached, and the failure is reported through
                        // ErrMessage.
                        DataTable dt = CreateOperatorsTable(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans);
                        result.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                            trans.Rollback();

                        result.ErrMessage = "error from DownDataDao.SaveOperators()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null) trans.Dispose();
                        if (conn != null) conn.Dispose();
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// Starts from the column structure of Operators, read through the transaction, and appends
        /// one new row per element. For an empty array the empty structured table is returned, and
        /// the caller still calls SaveTable and commits.
        /// </summary>
        private DataTable CreateOperatorsTable(Newtonsoft.Json.Linq.JArray jarr, NpgsqlTransaction trans)
        {
            DataTable t1 = ComEntityBase.GetTableStruct("Operators", trans);

            // Count() is never negative, so this returns early only for an empty array; the loop
            // below would produce the same empty table anyway.
            if (jarr.Count() <= 0)
            {
                return t1;
            }

            for (var i = 0; i < jarr.Count(); i++)
            {
                var o = (Newtonsoft.Json.Linq.JObject)jarr[i];
                // NewRow gives a row that has the table's schema but is detached; it joins the
                // table only after being filled, so a throw inside SetOperatorRow leaves no
                // half-filled row in the table.
                DataRow row = t1.NewRow();
                this.SetOperatorRow(row, o);
                t1.Rows.Add(row);
            }

            return t1;

        }

        /// <summary>
        /// 修改店员
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateOperators(Newtonsoft.Json.Linq.JArray jarr)
        {
            // Follows the same per-element upsert as UpdateItemdetails, but against Operators;
            // every element shares one transaction, and the first failure undoes them all.
            SQLResult<bool> result = new SQLResult<bool>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (var i = 0; i < jarr.Count(); i++)
                        {
                            var o = (Newtonsoft.Json.Linq.JObject)jarr[i];
                            DataRow row = CreateOperatorRow(o, trans);
                            string whereSql = string.Format("id = {0}", long.Parse(o["Id"].ToString()));
                            if (IsExist("Operators", whereSql, conn))
                            {
                                ComEntityBase.Update(row, whereSql, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(row, trans);
                            }
                        }
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                            trans.Rollback();

                        result.ErrMessage = "error from DownDataDao.UpdateOperators()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null) trans.Dispose();
                        if (conn != null) conn.Dispose();
                    }
                }
            }

            return result;

        }

        private DataRow CreateOperatorRow(Newtonsoft.Json.Linq.JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("Operators", _trans);
            this.SetOperatorRow(row, _obj);
            return row;
        }

        /// <summary>
        /// Fills an Operators row. Tenant and branch id and code come from the logged-in operator,
        /// so downloaded clerks are bound to the current branch whatever the JSON holds. Code,
        /// Name, Password, Status, IsCashier, PosGrant, DiscountLimit and IsUseDiscountScheme are
        /// required: a missing key throws, and the batch rolls back. Optional keys fall back to
        /// defaults.
        /// </summary>
        private void SetOperatorRow(System.Data.DataRow _row, Newtonsoft.Json.Linq.JObject _obj)
        {
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            Table.SetValue(_row, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            Table.SetValue(_row, "TenantCode", SysEnvironment.LoginData.OperatorData.TenantCode);
            Table.SetValue(_row, "BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
            Table.SetValue(_row, "BranchCode", SysEnvironment.LoginData.OperatorData.BranchCode);
            Table.SetValue(_row, "Code", _obj["Code"].ToString());
            Table.SetValue(_row, "Name", _obj["Name"].ToString());
            Table.SetValue(_row, "Password", _obj["Password"].ToString());
            Table.SetValue(_row, "WinPcPassword", _obj["WinPcPassword"] == null ? "" : _obj["WinPcPassword"].ToString());
            // A missing WinPcPassword becomes an empty string and a missing EmployeeId becomes the
            // string "0", so these columns always receive a value instead of being left unset.
            Table.SetValue(_row, "EmployeeId", _obj["EmployeeId"] == null ? "0" : _obj["EmployeeId"].ToString());
            Table.SetValue(_row, "Status", _obj["Status"].ToString());
            Table.SetValue(_row, "IsCashier", _obj["IsCashier"].ToString());
            Table.SetValue(_row, "PosGrant", _obj["PosGrant"].ToString());
            Table.SetValue(_row, "DiscountLimit", _obj["DiscountLimit"].ToString());
            //数量存在接口返回为null的情况，目前无限数量用9999表示
            Table.SetValue(_row, "ExemptLimit", _obj["ExemptLimit"] == null ? "9999" : _obj["ExemptLimit"].ToString());
            // When OddLimit is absent the row gets "10"; a present value is copied as its string
            // form, so 5 becomes "5".
            Table.SetValue(_row, "OddLimit", _obj["OddLimit"] == null ? "10" : _obj["OddLimit"].ToString());
            // DiscountAmount is not read from the JSON; every downloaded operator row gets 0 here.
            Table.SetValue(_row, "DiscountAmount", 0);
            // These fields use ConvertJTokenToStr rather than a direct ToString, so what happens
            // for a missing key is left to that helper instead of throwing at this line.
            Table.SetValue(_row, "BindAccount", ConvertJTokenToStr(_obj["BindAccount"]));
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
            Table.SetValue(_row, "IsWaiter", ConvertJTokenToStr(_obj["IsWaiter"]));
            Table.SetValue(_row, "IsMarketer", ConvertJTokenToStr(_obj["IsMarketer"]));
            Table.SetValue(_row, "IsSaleter", ConvertJTokenToStr(_obj["IsSaleter"]));
            // IsUseDiscountScheme is read with ToString directly, so, unlike the Is* flags just
            // above it, a missing key throws here.
            Table.SetValue(_row, "IsUseDiscountScheme", _obj["IsUseDiscountScheme"].ToString());
        }

        #endregion

        #region 会员类型

        /// <summary>
        /// 保存表数据                
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveMembercategories(Newtonsoft.Json.Linq.JArray jarr)
        {
            // Saves member categories as one table through SaveTable, following the same flow as
            // SaveOperators, and returns the saved table in Data.
            SQLResult<DataTable> result = new SQLResult<DataTable>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        DataTable dt = CreateMemberTypeTable(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans);
                        result.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                            trans.Rollback();

                        result.ErrMessage = "error from DownDataDao.SaveMembercategories()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null) trans.Dispose();
                        if (conn != null) conn.Dispose();
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// Has the same shape as CreateOperatorsTable: it reads the Membercategories structure and
        /// fills one row per element with SetMemberTypeRow.
        /// </summary>
        private DataTable CreateMemberTypeTable(Newtonsoft.Json.Linq.JArray jarr, NpgsqlTransaction trans)
        {
            DataTable t1 = ComEntityBase.GetTableStruct("Membercategories", trans);

            if (jarr.Count() <= 0)
            {
                return t1;
            }

            for (var i = 0; i < jarr.Count(); i++)
            {
                // A non-object element fails this cast, which stops the table build before
                // anything is saved.
                var o = (Newtonsoft.Json.Linq.JObject)jarr[i];
                DataRow row = t1.NewRow();
                this.SetMemberTypeRow(row, o);
                t1.Rows.Add(row);
            }

            return t1;

        }

        /// <summary>
        /// 修改会员类型
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateMembercategories(Newtonsoft.Json.Linq.JArray jarr)
        {
            // Runs a per-element upsert into Membercategories, keyed by id, inside one
            // transaction.
            SQLResult<bool> result = new SQLResult<bool>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (var i = 0; i < jarr.Count(); i++)
                        {
                            var o = (Newtonsoft.Json.Linq.JObject)jarr[i];
                            DataRow row = CreateMemberTypeRow(o, trans);
                            string whereSql = string.Format("id = {0}", long.Parse(o["Id"].ToString()));
                            if (IsExist("Membercategories", whereSql, conn))
                            {
                                ComEntityBase.Update(row, whereSql, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(row, trans);
                            }
                        }
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                            trans.Rollback();

                        result.ErrMessage = "error from DownDataDao.UpdateMembercategories()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null) trans.Dispose();
                        if (conn != null) conn.Dispose();
                    }
                }
            }

            return result;

        }

        private DataRow CreateMemberTypeRow(Newtonsoft.Json.Linq.JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("Membercategories", _trans);
            this.SetMemberTypeRow(row, _obj);
            return row;
        }

        /// <summary>
        /// Fills a Membercategories row: Id, Name and DiscountRate are copied as strings, and
        /// TenantId comes from the login.
        /// </summary>
        private void SetMemberTypeRow(System.Data.DataRow _row, Newtonsoft.Json.Linq.JObject _obj)
        {
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            Table.SetValue(_row, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            Table.SetValue(_row, "Name", _obj["Name"].ToString());
            Table.SetValue(_row, "DiscountRate", _obj["DiscountRate"].ToString());
            // The three Y/N flags are stored as "0" or "1". Only the exact string "N" gives "0",
            // so "Y", "n", an empty string or any other value gives "1"; a missing key throws on
            // ToString.
            Table.SetValue(_row, "IsCountScore", (_obj["IsCountScore"].ToString() == "N" ? "0" : "1"));
            Table.SetValue(_row, "IsSaving", (_obj["IsSaving"].ToString() == "N" ? "0" : "1"));
            Table.SetValue(_row, "IsBookOpen", (_obj["IsBookOpen"].ToString() == "N" ? "0" : "1"));
            // DiscountWay goes through ConvertJTokenToShort, unlike the string-copied fields
            // above.
            Table.SetValue(_row, "DiscountWay", ConvertJTokenToShort(_obj["DiscountWay"]));
        }

        #endregion

        #region 口味

        /// <summary>
        /// 保存表数据                
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveFlavors(Newtonsoft.Json.Linq.JArray jarr)
        {
            // Saves flavors as a whole table through SaveTable; on success Data carries the saved
            // table back.
            SQLResult<DataTable> result = new SQLResult<DataTable>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        DataTable dt = CreateFlavorsTable(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans);
                        result.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                            trans.Rollback();

                        result.ErrMessage = "error from DownDataDao.SaveFlavors()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null) trans.Dispose();
                        if (conn != null) conn.Dispose();
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// Builds a table with the Flavors structure and one row per element; empty input yields
        /// the empty structure.
        /// </summary>
        private DataTable CreateFlavorsTable(Newtonsoft.Json.Linq.JArray jarr, NpgsqlTransaction trans)
        {
            DataTable t1 = ComEntityBase.GetTableStruct("Flavors", trans);

            if (jarr.Count() <= 0)
            {
                return t1;
            }

            for (var i = 0; i < jarr.Count(); i++)
            {
                var o = (Newtonsoft.Json.Linq.JObject)jarr[i];
                DataRow row = t1.NewRow();
                this.SetFlavorRow(row, o);
                t1.Rows.Add(row);
            }

            return t1;

        }

        /// <summary>
        /// 修改口味
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateFlavors(Newtonsoft.Json.Linq.JArray jarr)
        {
            // Runs a per-element upsert into Flavors, keyed by id, all in one transaction.
            SQLResult<bool> result = new SQLResult<bool>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (var i = 0; i < jarr.Count(); i++)
                        {
                            var o = (Newtonsoft.Json.Linq.JObject)jarr[i];
                            DataRow row = CreateFlavorRow(o, trans);
                            string whereSql = string.Format("id = {0}", long.Parse(o["Id"].ToString()));
                            // The element is updated if a Flavors row with this id exists and
                            // inserted otherwise.
                            if (IsExist("Flavors", whereSql, conn))
                            {
                                ComEntityBase.Update(row, whereSql, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(row, trans);
                            }
                        }
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                            trans.Rollback();

                        result.ErrMessage = "error from DownDataDao.UpdateFlavors()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null) trans.Dispose();
                        if (conn != null) conn.Dispose();
                    }
                }
            }

            return result;

        }

        private DataRow CreateFlavorRow(Newtonsoft.Json.Linq.JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("Flavors", _trans);
            this.SetFlavorRow(row, _obj);
            return row;
        }

        /// <summary>
        /// Fills a Flavors row. Name, Price, CategoryId and SortNo are copied as strings and must
        /// be present, while IsEditPrice and Revision go through the conversion helpers.
        /// </summary>
        private void SetFlavorRow(System.Data.DataRow _row, Newtonsoft.Json.Linq.JObject _obj)
        {
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            Table.SetValue(_row, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            Table.SetValue(_row, "Name", _obj["Name"].ToString());
            Table.SetValue(_row, "Price", _obj["Price"].ToString());
            Table.SetValue(_row, "IsEditPrice", ConvertJTokenToShort(_obj["IsEditPrice"]));
            Table.SetValue(_row, "CategoryId", _obj["CategoryId"].ToString());    
            Table.SetValue(_row, "SortNo", _obj["SortNo"].ToString());
            // NotItemNumEqual is written only when the key exists; otherwise this method leaves
            // that column as the row already had it.
            if(_obj["NotItemNumEqual"] != null)
                Table.SetValue(_row, "NotItemNumEqual", _obj["NotItemNumEqual"].ToString());
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
        }

        #endregion

        #region 口味组

        /// <summary>
        /// 保存表数据                
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveFlavorType(Newtonsoft.Json.Linq.JArray jarr)
        {
            // Saves flavor groups; the method name is singular, but the rows go into the
            // FlavorTypes table.
            SQLResult<DataTable> result = new SQLResult<DataTable>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        DataTable dt = CreateFlavorTypeTable(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans);
                        result.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                            trans.Rollback();

                        result.ErrMessage = "error from DownDataDao.SaveFlavorType()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null) trans.Dispose();
                        if (conn != null) conn.Dispose();
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// The structure is read from FlavorTypes, the same table that UpdateFlavorType and
        /// CreateFlavorTypeRow use.
        /// </summary>
        private DataTable CreateFlavorTypeTable(Newtonsoft.Json.Linq.JArray jarr, NpgsqlTransaction trans)
        {
            DataTable t1 = ComEntityBase.GetTableStruct("FlavorTypes", trans);

            if (jarr.Count() <= 0)
            {
                return t1;
            }

            for (var i = 0; i < jarr.Count(); i++)
            {
                var o = (Newtonsoft.Json.Linq.JObject)jarr[i];
                DataRow row = t1.NewRow();
                this.SetFlavorTypeRow(row, o);
                t1.Rows.Add(row);
            }

            return t1;

        }

        /// <summary>
        /// 修改口味组
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateFlavorType(Newtonsoft.Json.Linq.JArray jarr)
        {
            // Runs a per-element upsert into FlavorTypes, keyed by id, inside one transaction.
            SQLResult<bool> result = new SQLResult<bool>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (var i = 0; i < jarr.Count(); i++)
                        {
                            var o = (Newtonsoft.Json.Linq.JObject)jarr[i];
                            DataRow row = CreateFlavorTypeRow(o, trans);
                            // As in the other Update methods, a non-numeric Id throws here and
                            // rolls back every flavor group already written in this batch.
                            string whereSql = string.Format("id = {0}", long.Parse(o["Id"].ToString()));
                            if (IsExist("FlavorTypes", whereSql, conn))
                            {
                                ComEntityBase.Update(row, whereSql, trans);
                            }
                            else
                            {
                                ComEntityNpgsql.Insert(row, trans);
                            }
                        }
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                            trans.Rollback();

                        result.ErrMessage = "error from DownDataDao.UpdateFlavorType()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null) trans.Dispose();
                        if (conn != null) conn.Dispose();
                    }
                }
            }

            return result;

        }

        private DataRow CreateFlavorTypeRow(Newtonsoft.Json.Linq.JObject _obj, NpgsqlTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("FlavorTypes", _trans);
            this.SetFlavorTypeRow(row, _obj);
            return row;
        }

        /// <summary>
        /// Fills a FlavorTypes row; a missing Id, Name, SortNo or ItemId key throws, and the
        /// calling method rolls back the batch.
        /// </summary>
        private void SetFlavorTypeRow(System.Data.DataRow _row, Newtonsoft.Json.Linq.JObject _obj)
        {
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            Table.SetValue(_row, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
            Table.SetValue(_row, "Name", _obj["Name"].ToString());
            Table.SetValue(_row, "SortNo", _obj["SortNo"].ToString());
            Table.SetValue(_row, "ItemId", _obj["ItemId"].ToString());
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
        }

        #endregion

        #region 促销商品

        /// <summary>
        /// 保存表数据                
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SavePromotionitems(Newtonsoft.Json.Linq.JArray jarr)
        {
            // Unlike the other Save methods, this one writes and commits only when the built table
            // has rows.
            SQLResult<DataTable> result = new SQLResult<DataTable>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        DataTable dt = CreatePromotionitemsTable(jarr, trans);
                        // With zero rows nothing is written, the transaction is disposed without
                        // Commit, and both Data and ErrMessage stay unset; that is how a caller
                        // sees that nothing was saved.
                        if (dt.Rows.Count > 0)
                        {
                            ComEntityBase.SaveTable(dt, trans);
                            result.Data = dt;
                            trans.Commit();
                        }
                    }
                    catch (Exception e)
                    {
                        if (trans != null)
                            trans.Rollback();

                        result.ErrMessage = "error from DownDataDao.SavePromotionitems()" + e.Message;
                    }
                    finally
                    {
                        if (trans != null) trans.Dispose();
                        if (conn != null) conn.Dispose();
                    }
                }
            }

            // Data holds the saved table after a commit; ErrMessage is set when an exception
            // caused a rollback.
            return result;

        }

        #endregion
    }
}
