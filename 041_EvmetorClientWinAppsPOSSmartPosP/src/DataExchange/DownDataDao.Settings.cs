/*
 * Turns JSON arrays of downloaded records into rows of local PostgreSQL tables: system parameters,
 * customer displays, backup-machine settings, takeaway items, stored-value gift plans and their
 * details, and small stored-value plans. Each Save method opens a connection and one transaction.
 * It hands the array to a Create builder, which reads the table schema and fills one DataRow per
 * JSON object, then writes the table and commits. Each Update method upserts row by row instead:
 * it checks whether the id is present, then updates or inserts. Any exception rolls back the whole
 * batch and comes back as ErrMessage on the SQLResult.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange
{
    public partial class DownDataDao
    {
        #region SysParms 系统参数
        /// <summary>
        /// CreateSysParmsTable
        /// </summary>
        /// <param name="jarr"></param> 
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataTable CreateSysParmsTable(JArray jarr, Npgsql.NpgsqlTransaction trans)
        {
            // The schema of SysParms is read inside the caller's transaction; every row below
            // comes from dt.NewRow, so it has exactly the columns of that table.
            DataTable dt = ComEntityBase.GetTableStruct("SysParms", trans);
            // An empty array returns the schema-only table, and no Update is issued.
            if (jarr.Count() <= 0)
                return dt;
            for (int i = 0; i < jarr.Count(); i++)
            {
                // Each element must be a JSON object; any other token throws InvalidCastException
                // here. A missing KeyId, KeyValue or Id key makes ToString throw
                // NullReferenceException, because the JObject indexer returns null for an absent
                // property.
                JObject _obj = (JObject)jarr[i];
                DataRow dr = dt.NewRow();

                Table.SetValue(dr, "Id", _obj["Id"].ToString());
                // The tenant comes from the logged-in operator, not from the JSON, so rows are
                // stored under the current login's tenant whatever the server sent.
                Table.SetValue(dr, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
                Table.SetValue(dr, "KeyId", _obj["KeyId"].ToString());
                Table.SetValue(dr, "KeyValue", _obj["KeyValue"].ToString());

                // The match is on tenant plus KeyId, not on Id. Single quotes in KeyId are doubled
                // so the value stays inside its SQL literal: a KeyId of ab'c becomes 'ab''c'.
                string sWhere = string.Format(" TenantId = {0} and KeyId = '{1}' ", SysEnvironment.LoginData.OperatorData.TenantId, _obj["KeyId"].ToString().Replace("'", "''"));
                // Each row is sent to ComEntityBase.Update as soon as it is filled, within the
                // caller's transaction. An exception here therefore propagates to whoever owns
                // trans and its rollback.
                ComEntityBase.Update(dr, sWhere, trans);

                // The row is also kept in dt, so the caller gets back every parameter it
                // processed.
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion

        #region PosDisplaies 客显屏

        /// <summary>
        /// SavePosDisplaies
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SavePosDisplaies(JArray jarr)
        {
            // The result is returned in both outcomes: on success Data holds the saved table, and
            // on failure ErrMessage holds the cause.
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (Npgsql.NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql())
            {
                // All rows go through one transaction, so a single malformed element discards the
                // whole batch, not just that row.
                using (Npgsql.NpgsqlTransaction trans = cn.BeginTransaction())
                {
                    try
                    {
                        // Building the rows can throw: InvalidCastException for a non-object
                        // element, or NullReferenceException for an absent key read with ToString.
                        // The catch below turns either into an ErrMessage.
                        DataTable dt = CreatePosDisplaiesTable(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans, "");
                        // Data is assigned before Commit. If Commit itself throws, the caller sees
                        // both Data and ErrMessage set, so Data alone does not signal success.
                        result.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        // The exception text is appended with no separator. A message "X" yields
                        // "error from DownDataDao.SavePosDisplaies()X".
                        result.ErrMessage = "error from DownDataDao.SavePosDisplaies()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            cn.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// CreatePosDisplaiesTable
        /// </summary>
        /// <param name="jarr"></param> 
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataTable CreatePosDisplaiesTable(JArray jarr, Npgsql.NpgsqlTransaction trans)
        {
            // The schema comes from PosDisplaies. Unlike the SysParms and BackupSysParms builders,
            // no Id or TenantId is set here, so those columns receive whatever Table.SetValue
            // leaves unset.
            DataTable dt = ComEntityBase.GetTableStruct("PosDisplaies", trans);
            if (jarr.Count() <= 0)
                return dt;
            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                DataRow dr = dt.NewRow();

                // Every field from Factory through LightChange is read with ToString. Each of
                // those keys must be present in every object, or the whole save fails.
                Table.SetValue(dr, "Factory", _obj["Factory"].ToString());
                Table.SetValue(dr, "Name", _obj["Name"].ToString());
                Table.SetValue(dr, "Model", _obj["Model"].ToString());
                Table.SetValue(dr, "Language", _obj["Language"].ToString());
                Table.SetValue(dr, "Lines", _obj["Lines"].ToString());
                Table.SetValue(dr, "Length", _obj["Length"].ToString());
                Table.SetValue(dr, "Charset", _obj["Charset"].ToString());
                Table.SetValue(dr, "Baudrate", _obj["Baudrate"].ToString());
                Table.SetValue(dr, "Parity", _obj["Parity"].ToString());
                Table.SetValue(dr, "Databit", _obj["Databit"].ToString());
                Table.SetValue(dr, "Stopbit", _obj["Stopbit"].ToString());
                Table.SetValue(dr, "FlagDTR", _obj["FlagDTR"].ToString());
                Table.SetValue(dr, "FlagRTS", _obj["FlagRTS"].ToString());
                Table.SetValue(dr, "InitCmd", _obj["InitCmd"].ToString());
                Table.SetValue(dr, "Line1Before", _obj["Line1Before"].ToString());
                Table.SetValue(dr, "Line1Display", _obj["Line1Display"].ToString());
                Table.SetValue(dr, "Line1After", _obj["Line1After"].ToString());
                Table.SetValue(dr, "Line2Before", _obj["Line2Before"].ToString());
                Table.SetValue(dr, "Line2Display", _obj["Line2Display"].ToString());
                Table.SetValue(dr, "Line2After", _obj["Line2After"].ToString());
                Table.SetValue(dr, "Line3Before", _obj["Line3Before"].ToString());
                Table.SetValue(dr, "Line3Display", _obj["Line3Display"].ToString());
                Table.SetValue(dr, "Line3After", _obj["Line3After"].ToString());
                Table.SetValue(dr, "LightDisplay", _obj["LightDisplay"].ToString());
                Table.SetValue(dr, "LightBlack", _obj["LightBlack"].ToString());
                Table.SetValue(dr, "LightPrice", _obj["LightPrice"].ToString());
                Table.SetValue(dr, "LightTotal", _obj["LightTotal"].ToString());
                Table.SetValue(dr, "LightPaid", _obj["LightPaid"].ToString());
                Table.SetValue(dr, "LightChange", _obj["LightChange"].ToString());

                // The four sound flags are the only optional fields. When the key is absent the
                // indexer returns null and 0 is stored; otherwise the JToken itself is passed, not
                // its string. An explicit JSON null is a JValue, not C# null, so it does not fall
                // back to 0.
                Table.SetValue(dr, "SoundFunc", _obj["SoundFunc"] == null ? 0 : _obj["SoundFunc"]);
                Table.SetValue(dr, "SoundFunc1", _obj["SoundFunc1"] == null ? 0 : _obj["SoundFunc1"]);
                Table.SetValue(dr, "SoundFunc2", _obj["SoundFunc2"] == null ? 0 : _obj["SoundFunc2"]);
                Table.SetValue(dr, "SoundFunc3", _obj["SoundFunc3"] == null ? 0 : _obj["SoundFunc3"]);

                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion

        #region BackupSysParms 备份机配置

        /// <summary>
        /// SaveBackupSysParms
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveBackupSysParms(JArray jarr)
        {
            // Same connection, transaction and error pattern as SavePosDisplaies; only the table
            // builder and the error prefix differ.
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (Npgsql.NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (Npgsql.NpgsqlTransaction trans = cn.BeginTransaction())
                {
                    try
                    {
                        // An empty array yields an empty table, so the save still runs and commits
                        // with no rows.
                        DataTable dt = CreateBackupSysParmsTable(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans, "");
                        result.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.SaveBackupSysParms()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            cn.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// CreateBackupSysParmsTable
        /// </summary>
        /// <param name="jarr"></param> 
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataTable CreateBackupSysParmsTable(JArray jarr, Npgsql.NpgsqlTransaction trans)
        {
            // The schema comes from BackupSysParms. Each row is added to dt without a per-row
            // Update; writing is left to the caller's SaveTable.
            DataTable dt = ComEntityBase.GetTableStruct("BackupSysParms", trans);
            if (jarr.Count() <= 0)
                return dt;
            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                DataRow dr = dt.NewRow();
                Table.SetValue(dr, "Id", _obj["Id"].ToString());
                // The tenant is taken from the current login rather than the JSON, as in the
                // SysParms builder.
                Table.SetValue(dr, "TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
                Table.SetValue(dr, "Remark", _obj["Remark"].ToString());
                Table.SetValue(dr, "DeviceNo", _obj["DeviceNo"].ToString());
                Table.SetValue(dr, "DataOfSetting", _obj["DataOfSetting"].ToString());
                // OperId is filled from the JSON's CreatedId key, so that key must exist even
                // though no column of that name is set.
                Table.SetValue(dr, "OperId", _obj["CreatedId"].ToString());
                // BackupType is fixed at 0 for every downloaded row; no value from the JSON is
                // used for it.
                Table.SetValue(dr, "BackupType", 0);
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion

        #region TakeawayItems 商品外卖数据表

        /// <summary>
        /// SaveTakeawayItems
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveTakeawayItems(JArray jarr)
        {
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (Npgsql.NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (Npgsql.NpgsqlTransaction trans = cn.BeginTransaction())
                {
                    try
                    {
                        // This path only adds rows through SaveTable. Use UpdateTakeawayItems when
                        // records may already exist locally.
                        DataTable dt = CreateTakeawayItemsTable(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans, "");
                        result.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.SaveTakeawayItems()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            cn.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// CreateTakeawayItemsTable
        /// </summary>
        /// <param name="jarr"></param> 
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataTable CreateTakeawayItemsTable(JArray jarr, Npgsql.NpgsqlTransaction trans)
        {
            // The schema comes from TakeawayItems; rows are filled by the same SetTakeawayItemRow
            // that the update path uses.
            DataTable dt = ComEntityBase.GetTableStruct("TakeawayItems", trans);
            if (jarr.Count() <= 0)
                return dt;
            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                DataRow dr = dt.NewRow();
                // Sharing SetTakeawayItemRow keeps the bulk-save and upsert paths writing
                // identical columns. A field added there reaches both.
                SetTakeawayItemRow(dr, _obj);
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// UpdateTakeawayItems
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateTakeawayItems(JArray jarr)
        {
            // Upserts each takeaway item by id, row by row, inside one transaction. Data becomes
            // true only after every element is written.
            SQLResult<bool> result = new SQLResult<bool>();
            using (Npgsql.NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (Npgsql.NpgsqlTransaction trans = cn.BeginTransaction())
                {
                    try
                    {
                        // An empty array skips the loop, then sets Data to true and commits a
                        // transaction with no writes.
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            // Each row comes from ComEntityBase.CreateRow, not a shared DataTable,
                            // because every record is written on its own.
                            DataRow dr = CreateTakeawayItemRow(_obj, trans);
                            // Id is parsed into a long and formatted back, so the clause holds
                            // only a number: "1024" gives "id = 1024". A non-numeric Id throws
                            // FormatException, and one beyond the long range throws
                            // OverflowException; either rolls back the batch.
                            string sWhere = string.Format("id = {0}", Convert.ToInt64(_obj["Id"].ToString()));
                            // The existence check decides the branch: an existing id gets an
                            // Update with the same clause, and a new id gets an Insert through
                            // ComEntityNpgsql.
                            if (IsExist("TakeawayItems", sWhere, cn))
                            {
                                ComEntityBase.Update(dr, sWhere, trans);
                            }
                            else
                            {
                                Microsoft.Common.ComEntityNpgsql.Insert(dr, trans);
                            }
                        }
                        // This is reached only when no element threw, so a true result means every
                        // element in the array was updated or inserted.
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.UpdateTakeawayItems()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            cn.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// CreateTakeawayItemRow
        /// </summary>
        /// <param name="_obj"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateTakeawayItemRow(JObject _obj, Npgsql.NpgsqlTransaction _trans)
        {
            // CreateRow gives a standalone row shaped like TakeawayItems. It is filled here and
            // returned for a single Update or Insert.
            DataRow _row = ComEntityBase.CreateRow("TakeawayItems", _trans);
            SetTakeawayItemRow(_row, _obj);
            return _row;
        }
        /// <summary>
        /// SetTakeawayItemRow
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_obj"></param>
        private void SetTakeawayItemRow(DataRow _row, JObject _obj)
        {
            // Id, TenantId, BranchId, EItemId, EItemName and Type are read with ToString, so those
            // keys must be present. Unlike the SysParms builder, TenantId comes from the JSON.
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            Table.SetValue(_row, "TenantId", _obj["TenantId"].ToString());
            Table.SetValue(_row, "BranchId", _obj["BranchId"].ToString());
            Table.SetValue(_row, "EItemId", _obj["EItemId"].ToString());
            Table.SetValue(_row, "EItemName", _obj["EItemName"].ToString());
            // ItemId is stringified before conversion, so its key is required as well. The other
            // converter calls below receive the raw token, which is null when the key is absent.
            Table.SetValue(_row, "ItemId", ConvertJTokenToLong(_obj["ItemId"].ToString()));
            Table.SetValue(_row, "Type", _obj["Type"].ToString());
            // The category and spec fields and Revision are passed as tokens to the
            // ConvertJTokenTo helpers; how those treat an absent key is decided there.
            Table.SetValue(_row, "ECategoryName", ConvertJTokenToStr(_obj["ECategoryName"]));
            Table.SetValue(_row, "ESpecId", ConvertJTokenToStr(_obj["ESpecId"]));
            Table.SetValue(_row, "ESpecName", ConvertJTokenToStr(_obj["ESpecName"]));
            Table.SetValue(_row, "ItemSpecId", ConvertJTokenToLong(_obj["ItemSpecId"]));
            Table.SetValue(_row, "ItemSpecName", ConvertJTokenToStr(_obj["ItemSpecName"]));
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
        }
        #endregion

        #region SavingGiftSheets 储值满赠方案主表
        /// <summary>
        /// SaveSavingGiftSheets
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveSavingGiftSheets(JArray jarr)
        {
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (Npgsql.NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (Npgsql.NpgsqlTransaction trans = cn.BeginTransaction())
                {
                    try
                    {
                        // Sheets are only added here. UpdateSavingGiftSheets is the path that can
                        // update an id that is already stored.
                        DataTable dt = CreateSavingGiftSheets(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans, "");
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
                        {
                            trans.Dispose();
                            cn.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// CreateSavingGiftSheets
        /// </summary>
        /// <param name="jarr"></param> 
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataTable CreateSavingGiftSheets(JArray jarr, Npgsql.NpgsqlTransaction trans)
        {
            // The schema comes from SavingGiftSheets, and each row is filled through
            // SetSavingGiftSheetRow, the same filler the upsert uses.
            DataTable dt = ComEntityBase.GetTableStruct("SavingGiftSheets", trans);
            if (jarr.Count() <= 0)
                return dt;
            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];

                DataRow dr = dt.NewRow();
                SetSavingGiftSheetRow(dr, _obj);
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// UpdateSavingGiftSheets
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<bool> UpdateSavingGiftSheets(JArray jarr)
        {
            // Upsert for gift-plan sheets. It follows the same per-row
            // exists-then-update-or-insert flow as UpdateTakeawayItems, against SavingGiftSheets.
            SQLResult<bool> result = new SQLResult<bool>();
            using (Npgsql.NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (Npgsql.NpgsqlTransaction trans = cn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < jarr.Count(); i++)
                        {
                            JObject _obj = (JObject)jarr[i];
                            DataRow dr = CreateSavingGiftSheetRow(_obj, trans);
                            // As with takeaway items, Id must parse as a long. "77" gives "id =
                            // 77", and a non-numeric Id aborts and rolls back the whole batch.
                            string sWhere = string.Format("id = {0}", Convert.ToInt64(_obj["Id"].ToString()));
                            // The existence check runs per element, so ids repeated within one
                            // array are inserted the first time and updated after that.
                            if (IsExist("SavingGiftSheets", sWhere, cn))
                            {
                                ComEntityBase.Update(dr, sWhere, trans);
                            }
                            else
                            {
                                Microsoft.Common.ComEntityNpgsql.Insert(dr, trans);
                            }
                        }
                        result.Data = true;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.UpdateSavingGiftSheets()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            cn.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// CreateSavingGiftSheetRow
        /// </summary>
        /// <param name="_obj"></param>
        /// <param name="_trans"></param>
        /// <returns></returns>
        private DataRow CreateSavingGiftSheetRow(JObject _obj, Npgsql.NpgsqlTransaction _trans)
        {
            DataRow _row = ComEntityBase.CreateRow("SavingGiftSheets", _trans);
            SetSavingGiftSheetRow(_row, _obj);
            return _row;
        }
        /// <summary>
        /// SetSavingGiftSheetRow
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_obj"></param>
        private void SetSavingGiftSheetRow(DataRow _row, JObject _obj)
        {
            // Id, TenantId, Name, MemberCategoryId, Status and OperId use ToString and are
            // required keys. Every other field goes through a ConvertJTokenTo helper.
            Table.SetValue(_row, "Id", _obj["Id"].ToString());
            Table.SetValue(_row, "TenantId", _obj["TenantId"].ToString());
            Table.SetValue(_row, "Name", _obj["Name"].ToString());
            Table.SetValue(_row, "MemberCategoryId", _obj["MemberCategoryId"].ToString());
            // Dates, small integers, amounts and ids are typed by the ConvertJTokenTo helpers, not
            // by ToString. Their columns receive converted values rather than raw JSON text.
            Table.SetValue(_row, "BeginDate", ConvertJTokenToDateTime(_obj["BeginDate"]));
            Table.SetValue(_row, "EndDate", ConvertJTokenToDateTime(_obj["EndDate"]));
            Table.SetValue(_row, "Week", ConvertJTokenToShort(_obj["Week"]));
            Table.SetValue(_row, "Status", _obj["Status"].ToString());
            Table.SetValue(_row, "OperId", _obj["OperId"].ToString());
            Table.SetValue(_row, "OperDate", ConvertJTokenToDateTime(_obj["OperDate"]));
            Table.SetValue(_row, "Memo", ConvertJTokenToStr(_obj["Memo"]));
            Table.SetValue(_row, "GiftType", ConvertJTokenToShort(_obj["GiftType"]));
            Table.SetValue(_row, "IsMultiple", ConvertJTokenToShort(_obj["IsMultiple"]));
            Table.SetValue(_row, "PlanType", ConvertJTokenToShort(_obj["PlanType"]));
            Table.SetValue(_row, "RowNo", ConvertJTokenToShort(_obj["RowNo"]));
            // SavingAmount, GiftMoney and GiftScore go through the decimal converter. Here they
            // are read from the sheet itself, while the details builder copies them as strings.
            Table.SetValue(_row, "SavingAmount", ConvertJTokenToDecimal(_obj["SavingAmount"]));
            Table.SetValue(_row, "GiftMoney", ConvertJTokenToDecimal(_obj["GiftMoney"]));
            Table.SetValue(_row, "GiftScore", ConvertJTokenToDecimal(_obj["GiftScore"]));
            Table.SetValue(_row, "StopManId", ConvertJTokenToLong(_obj["StopManId"]));
            Table.SetValue(_row, "StopDate", ConvertJTokenToDateTime(_obj["StopDate"]));
            Table.SetValue(_row, "Revision", ConvertJTokenToLong(_obj["Revision"]));
            Table.SetValue(_row, "GiftCoupon", ConvertJTokenToStr(_obj["GiftCoupon"]));
            Table.SetValue(_row, "GiftCouponStr", ConvertJTokenToStr(_obj["GiftCouponStr"]));
        }

        #endregion

        #region SavingGiftDetails 储值满赠方案子表
        /// <summary>
        /// SaveSavingGiftDetails
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveSavingGiftDetails(JArray jarr)
        {
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (Npgsql.NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (Npgsql.NpgsqlTransaction trans = cn.BeginTransaction())
                {
                    try
                    {
                        // Details are only added through SaveTable. No per-row upsert is done for
                        // this table in this file.
                        DataTable dt = CreateSavingGiftDetails(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans, "");
                        result.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.SaveSavingGiftDetails()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            cn.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// CreateSavingGiftDetails
        /// </summary>
        /// <param name="jarr"></param> 
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataTable CreateSavingGiftDetails(JArray jarr, Npgsql.NpgsqlTransaction trans)
        {
            // The schema comes from SavingGiftDetails; MasterId links each detail row to its
            // sheet.
            DataTable dt = ComEntityBase.GetTableStruct("SavingGiftDetails", trans);
            if (jarr.Count() <= 0)
                return dt;
            for (int i = 0; i < jarr.Count(); i++)
            {
                JObject _obj = (JObject)jarr[i];
                DataRow dr = dt.NewRow();

                // Every field except StopDate is read with ToString, so StopManId and all amount
                // keys must be present in each object, unlike the sheet filler, which routes them
                // through converters.
                Table.SetValue(dr, "Id", _obj["Id"].ToString());
                Table.SetValue(dr, "TenantId", _obj["TenantId"].ToString());
                Table.SetValue(dr, "MasterId", _obj["MasterId"].ToString());
                Table.SetValue(dr, "RowNo", _obj["RowNo"].ToString());
                Table.SetValue(dr, "SavingAmount", _obj["SavingAmount"].ToString());
                Table.SetValue(dr, "GiftMoney", _obj["GiftMoney"].ToString());
                Table.SetValue(dr, "GiftScore", _obj["GiftScore"].ToString());
                Table.SetValue(dr, "Status", _obj["Status"].ToString());
                Table.SetValue(dr, "StopManId", _obj["StopManId"].ToString());
                // StopDate is the one field passed as a token to a converter, so it is the only
                // field here that does not throw when its key is absent.
                Table.SetValue(dr, "StopDate", ConvertJTokenToDateTime(_obj["StopDate"]));
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion

        #region SmallSavingSheets 小额储值方案

        /// <summary>
        /// SaveSmallSavingSheets
        /// </summary>
        /// <param name="jarr"></param>
        /// <returns></returns>
        private SQLResult<DataTable> SaveSmallSavingSheets(JArray jarr)
        {
            // Same transaction and error pattern as the other Save methods, for the
            // SmallSavingSheets data.
            SQLResult<DataTable> result = new SQLResult<DataTable>();
            using (Npgsql.NpgsqlConnection cn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (Npgsql.NpgsqlTransaction trans = cn.BeginTransaction())
                {
                    try
                    {
                        // The rows are built by CreateSmallSavingSheets; any exception it throws
                        // is caught below, and the batch is rolled back.
                        DataTable dt = CreateSmallSavingSheets(jarr, trans);
                        ComEntityBase.SaveTable(dt, trans, "");
                        result.Data = dt;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                            trans.Rollback();
                        result.ErrMessage = "error from DownDataDao.SaveSmallSavingSheets()" + ex.Message;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                            cn.Dispose();
                        }
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
