/*
 * SaveSetting reflects over the readable and writable properties of T, deletes every key of the
 * type and re-inserts the described, non-null ones, all in one transaction. GetSetting reads the
 * rows back, converts each text value with TryConvert and assigns it to a new instance, so
 * properties without a stored row keep their constructor value.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Set;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MakeOut.Setting
{
    /// <summary>
    /// Stores settings objects as key/value rows in selrofen_u_settings, keyed "TypeName.PropertyName"
    /// per tenant and branch.
    /// </summary>
    public class SettingDao
    {
        public SettingDao()
        {
        }

        public SQLResult<bool> SaveSetting<T>(T entity, long tenantId, long branchId)
        {
            var result = new SQLResult<bool>();
            result.Data = false;
            var sqlCmds = new List<string>();

            try
            {

                // Only a property with a non-blank description and a non-null value is stored,
                // e.g. MakeOutSetData.Interval set to 30 becomes key 'MakeOutSetData.Interval'
                // with value '30'.
                List<PropertyInfo> propertyInfos = typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite).ToList();
                for (int i = 0; i < propertyInfos.Count; i++)
                {
                    PropertyInfo propertyInfo = propertyInfos[i];
                    var description = propertyInfo.GetDescription();
                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        object value = propertyInfo.GetValue(entity, null);
                        if (value != null)
                        {
                            sqlCmds.Add($@"INSERT INTO selrofen_u_settings(tenantid, branchid, key, value, description) VALUES({tenantId}, {branchId}, '{ string.Format("{0}.{1}", typeof(T).Name, propertyInfo.Name)}', '{ value.ToString()?.Replace("'", "''")}', '{description.Replace("'", "''")}')");
                        }
                    }
                }

                // The DELETE lists every readable and writable property, described or not, so a
                // property that is now null loses its stored row. Aggregate throws when T has no
                // such property, and the catch then clears the commands so nothing is executed.
                string propListStr = propertyInfos.Select(p => string.Format("'{0}.{1}'", typeof(T).Name, p.Name)).Aggregate((s1, s2) => s1 + ", " + s2);
                // Placed at index 0 so the old rows are removed before the new ones are inserted
                // in the same batch.
                sqlCmds.Insert(0, $@"DELETE FROM selrofen_u_settings WHERE key IN({propListStr}) and tenantid={tenantId} and branchid={branchId}");
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from SettingDao.SaveSetting()" + ex.Message;
                sqlCmds.Clear();
            }

            if (sqlCmds.Count > 0)
            {
                using (var nsConnection = SysConnection.GetNpgsqlConnectionSql())
                using (NpgsqlTransaction nsTransaction = nsConnection.BeginTransaction())
                {
                    try
                    {
                        // The commands are joined with ';' and run as one batch within the
                        // transaction.
                        ComEntityBase.Execute(String.Join(";", sqlCmds), nsTransaction);
                        nsTransaction.Commit();
                        result.Data = true;
                    }
                    catch (Exception ex)
                    {
                        nsTransaction.Rollback();
                        result.ErrMessage = "error from SettingDao.SaveSetting.Commit()" + ex.Message;
                    }
                    finally
                    {
                        if (nsTransaction != null)
                        {
                            nsTransaction.Dispose();
                            nsConnection.Dispose();
                        }
                    }
                }
            }

            return result;
        }

        public SQLResult<T> GetSetting<T>(long tenantId, long branchId)
        {
            var result = new SQLResult<T>();

            // The connection is obtained before the try, so a failure to get one is thrown to the
            // caller.
            NpgsqlConnection nsConnection = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                var propertyInfos = typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite);
                string propListStr = propertyInfos.Select(p => string.Format("'{0}.{1}'", typeof(T).Name, p.Name)).Aggregate((s1, s2) => s1 + ", " + s2);
                var dt = ComEntityBase.Select($@"SELECT * FROM selrofen_u_settings WHERE key IN({propListStr}) and tenantid={tenantId} and branchid={branchId}", nsConnection, false).Table;

                // This needs a parameterless constructor; without one the exception is caught and
                // Data keeps its default.
                var propObj = Activator.CreateInstance(typeof(T));

                //将数据库table中的值赋给实体类属性
                foreach (DataRow row in dt.Rows)
                {
                    // A row matches a property when its trimmed key equals
                    // "TypeName.PropertyName", ignoring case.
                    var propertyInfo = propertyInfos.Where(p => string.Format("{0}.{1}", typeof(T).Name, p.Name).Equals(row["key"].ToString().Trim(), StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                    if (propertyInfo != null && row["value"] != null)
                    {
                        object value = TryConvert(row["value"].ToString(), propertyInfo.PropertyType);
                        propertyInfo.SetValue(propObj, value, null);
                    }
                }

                result.Data = (T)propObj;
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from SettingDao.GetSetting()" + ex.Message;
            }
            finally
            {
                nsConnection.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Converts stored text to the property type, unwrapping Nullable&lt;T&gt; first: "5" for
        /// int? gives 5, and an empty string gives null for any non-string type. Enums go through
        /// Enum.Parse, which accepts a name or a numeric string.
        /// </summary>
        private object TryConvert(string obj, Type propType)
        {
            Type t = Nullable.GetUnderlyingType(propType) ?? propType;
            return (string.IsNullOrEmpty(obj) && !t.Equals(typeof(string)))
                ? null
                : (t.IsEnum ? Enum.Parse(t, obj) : Convert.ChangeType(obj, t));
        }
    }

}
