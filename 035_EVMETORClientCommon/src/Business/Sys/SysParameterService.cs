/*
 * Reads and writes the client's configuration as name/value rows in a local parameter table, and
 * passes a small set of remote queries through to the server. Each Get…Setting method loads every
 * parameter row once, then walks the public properties of one settings model and fills each
 * property from the row whose name is built from a prefix and the property name. Properties ending
 * in "_Pos" get a per-terminal name that includes the client number. Each matching Save method
 * builds the same names and queues one delete for all of them followed by one insert per property,
 * all passed together to ExecuteNonQuery. A few switches (online takeaway orders, receipt layout
 * and paper width) also live in ClientConfig, and the config value wins over the database value
 * when both exist.
 */
using AutoMapper;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Npgsql;
using AutoMapper.Configuration;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Client.Common.Business.Sys
{
    /// <summary>
    /// Local, database-backed implementation of ISysParameterService. Every settings pair here
    /// shares one naming rule, so a key written by a Save method is the key its Get method looks
    /// up. The members in the last region do not touch the local table and forward to a remote
    /// proxy instead.
    /// </summary>
    public class SysParameterService : ISysParameterService
    {
        /// <summary>
        /// Repository over the SysParameter entity. It is created once per service instance, and
        /// each query, the insert mapping and the entity-to-parameter conversion go through it.
        /// </summary>
        private IRepository<SysParameter> _parameterRepository = null;

        /// <summary>
        /// Exposes the repository's database helper so callers can run their own statements against
        /// the same local database file.
        /// </summary>
        public IDatabaseHelper DatabaseHelper
        {
            get { return _parameterRepository.DatabaseHelper; }
        }

        /// <summary>
        /// Binds the repository to the local item data file and password taken from
        /// ClientConfig.Current at construction time, so ClientConfig.Current must already be set
        /// before the first instance is created.
        /// </summary>
        public SysParameterService()
        {
            // The file and password are read only here. A later change to ClientConfig does not
            // rebind an existing service instance.
            _parameterRepository = new LocalRepository<SysParameter>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// 创建与当前数据库匹配的参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static DbParameter CreateParameter(string name, object value)
        {
            // Builds a provider-specific parameter: an Npgsql parameter when IsSqlite is false, a
            // SQLiteParameter when it is true. The parameter type has to match the connection the
            // helper opens, so every hand-written statement below goes through this or through the
            // same inline conditional.
            return !ClientConfig.Current.IsSqlite ? (DbParameter)new Npgsql.NpgsqlParameter(name, value) : (DbParameter)new System.Data.SQLite.SQLiteParameter(name, value);
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        /// <returns></returns>
        public IList<SysParameterModel> GetParameters()
        {
            // Loads every row of the parameter table with no filter, so the cost grows with the
            // table size.
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            // Uses the static AutoMapper Mapper, so a SysParameter to SysParameterModel map must
            // already be configured before this runs.
            var paramModelList = Mapper.Map<IList<SysParameterModel>>(paramList);
            return paramModelList;
        }

        /// <summary>
        /// 基础设置
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public SysSettingModel.GeneralSettingModel GetGeneralSetting(string clientNo)
        {
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            // DeclaredOnly limits the walk to properties declared on GeneralSettingModel itself,
            // so inherited properties are neither read nor set here, although SaveGeneralSetting
            // writes them.
            var parmProperties = typeof(SysSettingModel.GeneralSettingModel).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            SysSettingModel.GeneralSettingModel model = new SysSettingModel.GeneralSettingModel();
            foreach (var prop in parmProperties)
            {
                // Suffix rule: "Name_Pos" drops the three letters "Pos", keeps the underscore and
                // appends "p" plus the client number. With clientNo "3", "Printer_Pos" becomes
                // "sys_Printer_p3"; a name without the suffix gives "sys_" + name. The suffix test
                // here is case-sensitive.
                string key = prop.Name.EndsWith("_Pos") ? "sys_" + prop.Name.Substring(0, prop.Name.Length - 3) + "p" + clientNo : "sys_" + prop.Name;
                // Parameter names are compared ignoring case, and the first match in load order
                // wins if two rows differ only in case.
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                // With no stored row the property keeps the value the model's constructor gave it,
                // so a missing key means "default", not "cleared".
                if (parm == null)
                {
                    continue;
                }
                // The stored value is always text; TryConvert turns it into the property's type
                // before reflection assigns it.
                var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                prop.SetValue(model, convertedValue, null);
            }

            //2014528添加是否接受线上外卖单配置项读取
            if (ClientConfig.Current.CheckIsExistsConfig("AcceptOnlineWMOrder"))
            {
                // The AcceptOnlineWMOrder flag in ClientConfig overrides whatever the database row
                // gave, because this block runs after the property loop.
                var accval = ClientConfig.Current.GetSetting("AcceptOnlineWMOrder");
                // Only "Y", in any letter case, turns the flag on; a blank, missing or any other
                // value turns it off.
                if (!string.IsNullOrWhiteSpace(accval) && accval.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                {
                    model.AcceptOnlineWMOrder = true;
                }
                else
                {
                    model.AcceptOnlineWMOrder = false;
                }
            }
            else
            {
                // With no config entry yet, client type "2" forces the flag off; other client
                // types keep the value read from the database.
                if (ClientConfig.Current.ClientType == "2")
                {
                    model.AcceptOnlineWMOrder = false;
                }
                // Writing the value back creates the config entry, so from the next call on the
                // first branch is taken and the config value is used.
                ClientConfig.Current.SaveSetting("AcceptOnlineWMOrder", (model != null && model.AcceptOnlineWMOrder) ? "Y" : "N");
            }
            return model;
        }

        /// <summary>
        /// 保存常规设置
        /// </summary>
        /// <param name="generalSetting"></param> 
        /// <returns></returns>
        public bool SaveGeneralSetting(string clientNo, SysSettingModel.GeneralSettingModel generalSetting)
        {
            // The config flag is written before the database batch and is not undone if the batch
            // later fails. generalSetting is also used unchecked below, so a null model only gets
            // past this line.
            ClientConfig.Current.SaveSetting("AcceptOnlineWMOrder", (generalSetting != null && generalSetting.AcceptOnlineWMOrder) ? "Y" : "N");
            // Each key is the SQL text and each value its parameters. The helper receives the
            // whole batch in one call.
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            // Unlike GetGeneralSetting, this takes all public properties, inherited ones included,
            // so every such property becomes a row.
            var propertyInfos = generalSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                string key = "sys_" + prop.Name;
                // The test ignores case and strips four characters ("_pos"), then adds "_p" plus
                // the client number. "Printer_Pos" with clientNo "3" gives "sys_Printer_p3", the
                // same key the Get method builds.
                if (prop.Name.EndsWith("_pos", StringComparison.CurrentCultureIgnoreCase))
                {
                    key = "sys_" + prop.Name.Substring(0, prop.Name.Length - 4) + "_p" + clientNo;
                }
                var value = prop.GetValue(generalSetting, null);
                string desValue = string.Empty;
                // The Description attribute text, when present, goes into the row's explain
                // column; otherwise the explain is empty.
                var description = prop.GetCustomAttribute<DescriptionAttribute>(false, false);
                if (description != null)
                {
                    desValue = description.Description;
                }
                string temr = "";
                // DateTime values are stored in the fixed 24-hour "yyyy-MM-dd HH:mm:ss" pattern
                // rather than the culture-dependent default ToString. TryConvert has to parse that
                // text back on read.
                if (prop.PropertyType == typeof(DateTime))
                {
                    temr = value == null ? "" : DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                    value = temr;
                }
                // A null property value is stored as an empty string, not as a database null.
                parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString(), VchExplain = desValue });
                // One parameter per key, named @p0, @p1 and so on by position, so every name in
                // the delete list is bound, not spliced into the SQL text.
                delParm.Add(!ClientConfig.Current.IsSqlite ? (DbParameter)new Npgsql.NpgsqlParameter("@p" + i.ToString(), key) : (DbParameter)new System.Data.SQLite.SQLiteParameter("@p" + i.ToString(), key));
                i++;
            }
            // Builds a single delete over all keys; with three properties the text is "delete …
            // in(@p0,@p1,@p2)". Aggregate without a seed throws if the model has no properties.
            // The delete is added to the batch before any insert.
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            // The counter is reused from here on as the padding width that keeps each insert's
            // dictionary key distinct.
            i = 0;
            // The insert statement comes from the entity mapping registered under SysParameter's
            // full type name; the lookup throws if no mapping is registered.
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                // All inserts share one SQL text, and a Dictionary rejects duplicate keys, so the
                // i-th insert is suffixed with i spaces: the first key is the bare text, the
                // second ends in one space, the third in two. The trailing spaces do not change
                // the statement.
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters);
                i++;
            }
            // The helper's boolean is returned as is; the config write above has already happened
            // either way.
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        /// <summary>
        /// 账单设置
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public SysSettingModel.BillSettingModel GetBillSetting(string clientNo)
        {
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            // No binding flags, so inherited public properties are read too, unlike the other Get
            // methods that pass DeclaredOnly.
            var parmProperties = typeof(SysSettingModel.BillSettingModel).GetProperties();
            SysSettingModel.BillSettingModel model = new SysSettingModel.BillSettingModel();
            foreach (var prop in parmProperties)
            {
                // Same "_Pos" key rule as the general settings: "Foo_Pos" with clientNo "2" reads
                // "sys_Foo_p2".
                string key = prop.Name.EndsWith("_Pos") ? "sys_" + prop.Name.Substring(0, prop.Name.Length - 3) + "p" + clientNo : "sys_" + prop.Name;
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parm == null)
                {
                    continue;
                }
                var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                prop.SetValue(model, convertedValue, null);
            }
            // The config handling is wrapped so a failure there is logged and the model, already
            // filled from the database, is still returned.
            try
            {
                //0507次添加读取小票排版标志
                if (ClientConfig.Current.CheckIsExistsConfig("CheckoutPaperStandtrdTemp"))
                {
                    // Once the config entry exists, the database value for StandtrdTemp is
                    // discarded: it is reset to 0 and replaced only by a valid config value.
                    model.StandtrdTemp = 0;
                    var stdtmp = ClientConfig.Current.GetSetting("CheckoutPaperStandtrdTemp");
                    if (!string.IsNullOrWhiteSpace(stdtmp))
                    {
                        var istdtmp = stdtmp.TryInt();
                        // Only 0, 1 and 2 are accepted. A config value of 5, or one TryInt cannot
                        // parse into that range, leaves StandtrdTemp at 0.
                        if (istdtmp >= 0 && istdtmp <= 2)
                        {
                            model.StandtrdTemp = istdtmp;
                        }
                    }
                }
                else
                {
                    // With no config entry, the value just read from the database is written to
                    // config, so the next call takes the config path.
                    ClientConfig.Current.SaveSetting("CheckoutPaperStandtrdTemp", model != null ? model.StandtrdTemp.ToString() : "0");
                }

                //0625次添加读取小票打印可以字符数标准
                if (ClientConfig.Current.CheckIsExistsConfig("CheckoutPaperPrintPaperWidth"))
                {
                    var planwide = ClientConfig.Current.GetSetting("CheckoutPaperPrintPaperWidth");
                    if (!string.IsNullOrWhiteSpace(planwide))
                    {
                        // A non-blank config value replaces the database width; a blank entry
                        // leaves the database value in place.
                        model.PrintPaperWidth = planwide.TryInt();
                    }
                }
                else
                {
                    // Seeds the config entry from the database width, using 32 when the width read
                    // is 0; the model itself keeps 0 in that case.
                    ClientConfig.Current.SaveSetting("CheckoutPaperPrintPaperWidth", model.PrintPaperWidth != 0 ? model.PrintPaperWidth.ToString() : "32");
                }
            }
            catch (Exception ex)
            {
                // Logged errors are not rethrown. Any StandtrdTemp or PrintPaperWidth change made
                // before the failure stays in the returned model.
                Logger.Error(ex);
            }

            return model;
        }

        /// <summary>
        /// 保存账单配置
        /// </summary>
        /// <param name="generalSetting"></param> 
        /// <returns></returns>
        public bool SaveBillSetting(string clientNo, SysSettingModel.BillSettingModel billSetting)
        {
            //0507添加存储小票排版标志
            ClientConfig.Current.SaveSetting("CheckoutPaperStandtrdTemp", billSetting != null ? billSetting.StandtrdTemp.ToString() : "0");
            //0625添加存储小票标准宽度
            ClientConfig.Current.SaveSetting("CheckoutPaperPrintPaperWidth", billSetting != null ? billSetting.PrintPaperWidth.ToString() : "32");
            // By here both receipt config entries are already saved, so they change even if the
            // database batch below fails.
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            var propertyInfos = billSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                string key = "sys_" + prop.Name;
                if (prop.Name.EndsWith("_pos", StringComparison.CurrentCultureIgnoreCase))
                {
                    key = "sys_" + prop.Name.Substring(0, prop.Name.Length - 4) + "_p" + clientNo;
                }
                var value = prop.GetValue(billSetting, null);
                // Bill rows get no explain text, and DateTime values are not reformatted here, so
                // they are stored with the default ToString.
                parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString() });
                delParm.Add(!ClientConfig.Current.IsSqlite ? (DbParameter)new Npgsql.NpgsqlParameter("@p" + i.ToString(), key) : (DbParameter)new System.Data.SQLite.SQLiteParameter("@p" + i.ToString(), key));
                i++;
            }
            // Same batch shape as the other Save methods: one delete over @p0…@pN, then the padded
            // inserts.
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            i = 0;
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                // Each insert key grows by one space so the repeated insert text stays unique in
                // the dictionary.
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters); i++;
            }
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        /// <summary>
        /// 点菜配置
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public SysSettingModel.OrderDishSettingModel GetOrderdishesSetting(string clientNo)
        {
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            // Only properties declared on OrderDishSettingModel itself are read back.
            var parmProperties = typeof(SysSettingModel.OrderDishSettingModel).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            SysSettingModel.OrderDishSettingModel model = new SysSettingModel.OrderDishSettingModel();
            foreach (var prop in parmProperties)
            {
                // Standard "sys_" key, with the per-terminal "_Pos" rule.
                string key = prop.Name.EndsWith("_Pos") ? "sys_" + prop.Name.Substring(0, prop.Name.Length - 3) + "p" + clientNo : "sys_" + prop.Name;
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parm == null)
                {
                    continue;
                }
                var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                prop.SetValue(model, convertedValue, null);
            }
            return model;
        }

        /// <summary>
        /// 保存点菜配置
        /// </summary>
        /// <param name="generalSetting"></param>
        /// <returns></returns>
        public bool SaveOrderdishesSetting(string clientNo, SysSettingModel.OrderDishSettingModel orderSetting)
        {
            // Order-dish rows are saved without explain text or date formatting. Every public
            // property, inherited ones included, is deleted and reinserted.
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            var propertyInfos = orderSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                string key = "sys_" + prop.Name;
                if (prop.Name.EndsWith("_pos", StringComparison.CurrentCultureIgnoreCase))
                {
                    key = "sys_" + prop.Name.Substring(0, prop.Name.Length - 4) + "_p" + clientNo;
                }
                var value = prop.GetValue(orderSetting, null);
                parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString() });
                delParm.Add(!ClientConfig.Current.IsSqlite ? (DbParameter)new Npgsql.NpgsqlParameter("@p" + i.ToString(), key) : (DbParameter)new System.Data.SQLite.SQLiteParameter("@p" + i.ToString(), key));
                i++;
            }
            // The delete and the inserts go to the helper as one call. With a single property the
            // list is just "in(@p0)".
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            i = 0;
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                // The first insert uses the bare mapping SQL, and each later one has one more
                // trailing space.
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters); i++;
            }
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        /// <summary>
        /// 收银配置
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public SysSettingModel.CashierSettingModel GetCashierSetting(string clientNo)
        {
            // An empty or null client number skips the database and returns a model with
            // constructor defaults only: no pay-code fill-ins and no range clamping.
            if (string.IsNullOrEmpty(clientNo)) return new SysSettingModel.CashierSettingModel();
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            var parmProperties = typeof(SysSettingModel.CashierSettingModel).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            SysSettingModel.CashierSettingModel model = new SysSettingModel.CashierSettingModel();
            foreach (var prop in parmProperties)
            {
                // Here the client number is required, because every "_Pos" key depends on it.
                string key = prop.Name.EndsWith("_Pos") ? "sys_" + prop.Name.Substring(0, prop.Name.Length - 3) + "p" + clientNo : "sys_" + prop.Name;
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parm == null)
                {
                    continue;
                }
                var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                prop.SetValue(model, convertedValue, null);
            }
            // The pay-code slots are filled with fixed codes only when the stored value is missing
            // or empty. These fill-ins stay in memory and are written only if the caller later
            // saves the model.
            if (string.IsNullOrEmpty(model.SelfDefinePay1))
            {
                model.SelfDefinePay1 = "UU";
            }
            if (string.IsNullOrEmpty(model.SelfDefinePay2))
            {
                model.SelfDefinePay2 = "WP";
            }
            if (string.IsNullOrEmpty(model.SelfDefinePay3))
            {
                model.SelfDefinePay3 = "ZU";
            }
            if (string.IsNullOrEmpty(model.SelfDefinePay4))
            {
                model.SelfDefinePay4 = "00";
            }
            if (string.IsNullOrEmpty(model.SelfDefinePay5))
            {
                // The fifth slot is left as an empty string, so it is never null after this method
                // even though it has no code.
                model.SelfDefinePay5 = "";
            }
            // The checkout pay slots get their own fixed fill-ins in the same way, checked one by
            // one.
            if (string.IsNullOrEmpty(model.CheckoutPay1))
            {
                model.CheckoutPay1 = "UU";
            }
            if (string.IsNullOrEmpty(model.CheckoutPay2))
            {
                model.CheckoutPay2 = "WP";
            }
            if (string.IsNullOrEmpty(model.CheckoutPay3))
            {
                model.CheckoutPay3 = "88";
            }
            if (string.IsNullOrEmpty(model.CheckoutPay4))
            {
                model.CheckoutPay4 = "ZU";
            }
            if (model != null)
            {
                // PaynoLastNum must lie in 20…999; anything outside, such as 0 or 1500, becomes
                // 999, while 500 is kept.
                if (model.PaynoLastNum < 20 || model.PaynoLastNum > 999)
                {
                    model.PaynoLastNum = 999;
                }
                // FromBillNo is kept only in 1…1000; 0 or a negative value becomes 1.
                if (model.FromBillNo < 1 || model.FromBillNo > 1000)
                {
                    model.FromBillNo = 1;
                }
                // ToBillNo is clamped the same way but falls back to 1000. FromBillNo is not
                // checked against ToBillNo, so each is clamped on its own.
                if (model.ToBillNo < 1 || model.ToBillNo > 1000)
                {
                    model.ToBillNo = 1000;
                }

                // CheckoutTime must be 1…100; otherwise it becomes 15.
                if (model.CheckoutTime < 1 || model.CheckoutTime > 100)
                {
                    model.CheckoutTime = 15;
                }
            }
            return model;
        }

        /// <summary>
        /// 保存收银配置
        /// </summary>
        /// <param name="generalSetting"></param>
        /// <returns></returns>
        public bool SaveCashierSetting(string clientNo, SysSettingModel.CashierSettingModel generalSetting)
        {
            // Cashier rows are saved without explain text. The in-memory fill-ins and clamped
            // values from GetCashierSetting are persisted here if the caller passes that model
            // back.
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            var propertyInfos = generalSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                string key = "sys_" + prop.Name;
                if (prop.Name.EndsWith("_pos", StringComparison.CurrentCultureIgnoreCase))
                {
                    key = "sys_" + prop.Name.Substring(0, prop.Name.Length - 4) + "_p" + clientNo;
                }
                var value = prop.GetValue(generalSetting, null);
                parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString() });
                delParm.Add(!ClientConfig.Current.IsSqlite ? (DbParameter)new Npgsql.NpgsqlParameter("@p" + i.ToString(), key) : (DbParameter)new System.Data.SQLite.SQLiteParameter("@p" + i.ToString(), key));
                i++;
            }
            // One delete clears every key about to be rewritten, so a stale row for the same name
            // cannot remain beside the new one.
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            i = 0;
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                // Inserts are keyed by the mapping SQL plus i spaces so the dictionary accepts all
                // of them.
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters); i++;
            }
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        /// <summary>
        /// 厨房打印配置
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public SysSettingModel.KitchenPrintSettingModel GetKitchenPrintSetting(string clientNo)
        {
            // Reads kitchen print settings with the declared-only property walk.
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            var parmProperties = typeof(SysSettingModel.KitchenPrintSettingModel).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            SysSettingModel.KitchenPrintSettingModel model = new SysSettingModel.KitchenPrintSettingModel();
            foreach (var prop in parmProperties)
            {
                // Same "_Pos" per-terminal key rule as the other "sys_" settings.
                string key = prop.Name.EndsWith("_Pos") ? "sys_" + prop.Name.Substring(0, prop.Name.Length - 3) + "p" + clientNo : "sys_" + prop.Name;
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parm == null)
                {
                    continue;
                }
                var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                prop.SetValue(model, convertedValue, null);
            }
            return model;
        }

        /// <summary>
        /// 保存厨房打印配置
        /// </summary>
        /// <param name="generalSetting"></param>
        /// <returns></returns>
        public bool SaveKitchenPrintSetting(string clientNo, SysSettingModel.KitchenPrintSettingModel kitchenSetting)
        {
            // Unlike most Save methods, this one builds its delete parameters through
            // CreateParameter, which makes the same provider choice as the inline conditional.
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            var propertyInfos = kitchenSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                string key = "sys_" + prop.Name;
                if (prop.Name.EndsWith("_pos", StringComparison.CurrentCultureIgnoreCase))
                {
                    key = "sys_" + prop.Name.Substring(0, prop.Name.Length - 4) + "_p" + clientNo;
                }
                var value = prop.GetValue(kitchenSetting, null);
                parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString() });
                // The parameter class follows the IsSqlite setting.
                delParm.Add(CreateParameter("@p" + i.ToString(), key));
                i++;
            }
            // The "@p…" names of the CreateParameter results make up the IN list, so the names and
            // the bound values stay aligned by index.
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            i = 0;
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                // Same padded-key trick as elsewhere for the repeated insert text.
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters); i++;
            }
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        /// <summary>
        /// 账单配置获取
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public SysSettingModel.ZBillSettingModel GetZBillSetting(string clientNo)
        {
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            // All public properties, inherited included, are read for this model.
            var parmProperties = typeof(SysSettingModel.ZBillSettingModel).GetProperties();
            SysSettingModel.ZBillSettingModel model = new SysSettingModel.ZBillSettingModel();
            foreach (var prop in parmProperties)
            {
                // These rows use the "op_" prefix instead of "sys_": "Title" reads "op_Title", and
                // "Title_Pos" with clientNo "1" reads "op_Title_p1".
                string key = prop.Name.EndsWith("_Pos") ? "op_" + prop.Name.Substring(0, prop.Name.Length - 3) + "p" + clientNo : "op_" + prop.Name;
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parm == null)
                {
                    continue;
                }
                var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                prop.SetValue(model, convertedValue, null);
            }
            return model;
        }

        /// <summary>
        /// 保存账单配置
        /// </summary>
        /// <param name="generalSetting"></param>
        /// <returns></returns>
        public bool SaveZBillSetting(string clientNo, SysSettingModel.ZBillSettingModel billSetting)
        {
            // Saves under the same "op_" names that GetZBillSetting reads, so the two prefixes
            // must change together.
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            var propertyInfos = billSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                string key = "op_" + prop.Name;
                if (prop.Name.EndsWith("_pos", StringComparison.CurrentCultureIgnoreCase))
                {
                    // "Title_Pos" becomes "op_Title" + "_p" + clientNo, matching the Get side.
                    key = "op_" + prop.Name.Substring(0, prop.Name.Length - 4) + "_p" + clientNo;
                }
                var value = prop.GetValue(billSetting, null);
                parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString() });
                // Built through CreateParameter, so the provider type follows IsSqlite.
                delParm.Add(CreateParameter("@p" + i.ToString(), key));
                i++;
            }
            // The delete only removes the "op_" keys of this model, because every name in the list
            // is bound.
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            i = 0;
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters); i++;
            }
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        /// <summary>
        /// 扫码点餐参数
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public SysSettingModel.ScancodeSaleSettingModel GetScancodeSaleSetting(string clientNo)
        {
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            // Scan-code settings have no per-terminal variant.
            var parmProperties = typeof(SysSettingModel.ScancodeSaleSettingModel).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            SysSettingModel.ScancodeSaleSettingModel model = new SysSettingModel.ScancodeSaleSettingModel();
            foreach (var prop in parmProperties)
            {
                // There is no "_Pos" handling here: every property maps to "sys_" + name even if
                // it ends in "_Pos", and clientNo is unused.
                string key = "sys_" + prop.Name;
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parm == null)
                {
                    continue;
                }
                var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                prop.SetValue(model, convertedValue, null);
            }
            return model;
        }

        /// <summary>
        /// 保存扫码点餐参数
        /// </summary>
        /// <param name="generalSetting"></param>
        /// <returns></returns>
        public bool SaveScancodeSaleSetting(string clientNo, SysSettingModel.ScancodeSaleSettingModel scancodeSaleSetting)
        {
            // clientNo is accepted but never used. Keys are "sys_" + property name with no
            // terminal suffix, matching GetScancodeSaleSetting.
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            var propertyInfos = scancodeSaleSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                string key = "sys_" + prop.Name;
                var value = prop.GetValue(scancodeSaleSetting, null);
                string desValue = string.Empty;
                // Description text is copied into the explain column so the table carries a
                // readable label for each row.
                var description = prop.GetCustomAttribute<DescriptionAttribute>(false, false);
                if (description != null)
                {
                    desValue = description.Description;
                }

                parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString(), VchExplain = desValue });
                // CreateParameter picks the provider type for each bound key.
                delParm.Add(CreateParameter("@p" + i.ToString(), key));
                i++;
            }
            // The delete and inserts are still sent as one batch through ExecuteNonQuery.
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            i = 0;
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters); i++;
            }
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        /// <summary>
        /// 移动支付配置获取读取
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public SysSettingModel.MobilePaySettingModel GetMobilePaySettingModel(string clientNo)
        {
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            // Mobile-pay keys are the bare property names with no prefix, so they share the table
            // namespace with the prefixed keys.
            var parmProperties = typeof(SysSettingModel.MobilePaySettingModel).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            SysSettingModel.MobilePaySettingModel model = new SysSettingModel.MobilePaySettingModel();
            foreach (var prop in parmProperties)
            {
                // No "_Pos" rule and no prefix: the stored name must equal the property name,
                // ignoring case.
                string key = prop.Name;
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parm == null)
                {
                    continue;
                }
                // The test is a substring check on the combined text, so the two listed names, and
                // any property name contained in that text, take their value from the file column
                // instead of the value column.
                if ("alipay_key,alipay_public_key".Contains(prop.Name))
                {
                    // Key material is kept in VchFile, the column SaveMobilePaySetting writes for
                    // these two names.
                    var convertedValue1 = parm.VchFile.TryConvert(prop.PropertyType);
                    prop.SetValue(model, convertedValue1, null);
                }
                else
                {
                    // All other mobile-pay properties come from the ordinary value column.
                    var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                    prop.SetValue(model, convertedValue, null);
                }
            }
            return model;
        }

        /// <summary>
        /// 移动支付配置保存
        /// </summary>
        /// <param name="generalSetting"></param>
        /// <returns></returns>
        public bool SaveMobilePaySetting(string clientNo, SysSettingModel.MobilePaySettingModel mobileSetting)
        {
            // clientNo is unused; mobile-pay keys have no terminal suffix.
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            var propertyInfos = mobileSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                // Boolean properties are never saved here, so they keep whatever rows already
                // exist; the delete list does not include them either.
                if (prop.PropertyType == typeof(bool))
                {
                    continue;
                }
                //不保存适应微生活平台的配置属性值 Appid、WXPayMchId、WcfIp、WXAppkey、WXServerip
                if (!"Appid,WXPayMchId,WcfIp,WXAppkey,WXServerip".Contains(prop.Name))
                {
                    // The exclusion above is also a substring check on the combined text, so any
                    // name contained in it is skipped as well.
                    string key = prop.Name;
                    var value = prop.GetValue(mobileSetting, null);
                    string desValue = string.Empty;
                    var description = prop.GetCustomAttribute<DescriptionAttribute>(false, false);
                    if (description != null)
                    {
                        desValue = description.Description;
                    }
                    if (prop.Name == "alipay_key" || prop.Name == "alipay_public_key")
                    {
                        // For the two key properties the text goes into VchFile and VchValue stays
                        // null, which is why GetMobilePaySettingModel reads VchFile for them. The
                        // test here compares whole names, unlike the substring test used on read.
                        parmList.Add(new SysParameter() { VchParameter = key, VchValue = null, VchExplain = desValue, VchFile = value == null ? "" : value.ToString() });
                    }
                    else
                    {
                        parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString(), VchExplain = desValue });
                    }
                    // Only kept properties get a delete parameter, so excluded names keep their
                    // existing rows.
                    delParm.Add(!ClientConfig.Current.IsSqlite ? (DbParameter)new Npgsql.NpgsqlParameter("@p" + i.ToString(), key) : (DbParameter)new System.Data.SQLite.SQLiteParameter("@p" + i.ToString(), key));
                    // The counter advances only for kept properties, so the parameter names stay
                    // contiguous (@p0, @p1, …) with no gaps from skipped ones.
                    i++;
                }
            }
            // Aggregate needs at least one kept property; if all are filtered out it throws.
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            i = 0;
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters); i++;
            }
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        /// <summary>
        /// 获取系统参数的值
        /// </summary>
        /// <param name="parmsName">参数名称</param>
        /// <returns></returns>
        public bool GetSysHideParmsValue(string parmsName)
        {
            // Both sides are trimmed, the stored name by SQL trim and the argument in C#, so stray
            // spaces on either side still match.
            var sql = "select vch_value from selrofen_sys_parameter where trim(vch_parameter)=@name";
            // parmsName must not be null, because Trim is called on it before the query.
            object obj = _parameterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { CreateParameter("@name", parmsName.Trim()) });
            // The flag is true only when the stored text is exactly "1"; a missing row, "true", "
            // 1" or "0" all give false.
            if (obj == null)
                return false;
            else
                return (obj.ToString().Equals("1") ? true : false);
        }

        /// <summary>
        /// 获取系统参数的值
        /// </summary>
        /// <param name="parmsName">参数名称</param>
        /// <returns></returns>
        public string GetSysParmsValue(string parmsName)
        {
            // Same trimmed lookup as GetSysHideParmsValue, but the raw text is returned.
            var sql = "select vch_value from selrofen_sys_parameter where trim(vch_parameter)=@name";
            // A null name throws from Trim here as well.
            object obj = _parameterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { CreateParameter("@name", parmsName.Trim()) });
            // A missing row gives an empty string, so callers cannot tell "absent" from "stored
            // empty".
            if (obj == null)
                return "";
            else
                return Convert.ToString(obj);
        }

        /// <summary>
        /// 修改或者新保存系统参数
        /// </summary>
        /// <param name="parmsName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SaveSysParms(string parmsName, string value)
        {
            // Upsert step one: count rows with exactly this name. This lookup does not trim, while
            // the update it may lead to does.
            object obj = _parameterRepository.DatabaseHelper.ExecuteQueryAsSingle("select count(1) from  selrofen_sys_parameter where vch_parameter = @name", CommandType.Text, new DbParameter[] { CreateParameter("@name", parmsName ?? "") });
            // A null result or a count of 0 means insert; TryConvert turns the scalar's text into
            // an int.
            if (obj == null || obj.ToString().TryConvert<int>() == 0)//新增
            {
                // New rows get an empty explain column; null name or value are stored as empty
                // strings.
                var sql = "insert into selrofen_sys_parameter(vch_parameter,vch_value,vch_explain) values (@name,@value,'')";
                // Returns true when at least one row was inserted.
                return _parameterRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[] { CreateParameter("@name", parmsName ?? ""), CreateParameter("@value", value ?? "") }) > 0;
            }
            else//修改
            {
                // An existing row is updated through UpdateSysParms, which matches on the trimmed
                // stored name.
                return UpdateSysParms(parmsName, value);
            }
        }

        /// <summary>
        /// 修改系统参数
        /// </summary>
        /// <param name="parmsName">参数名称</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public bool UpdateSysParms(string parmsName, string value)
        {
            // Updates every row whose trimmed name equals the argument, so a name saved with
            // padding is still reached.
            var sql = "update selrofen_sys_parameter set vch_value=@value where trim(vch_parameter)=@name ";
            // Returns false when no row matched; the row is not created here, which is what
            // SaveSysParms is for.
            return _parameterRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[] { CreateParameter("@value", value ?? ""), CreateParameter("@name", parmsName ?? "") }) > 0;
        }

        /// <summary>
        /// 参数是否存在
        /// </summary>
        /// <param name="parmsName">参数名称</param>
        /// <returns></returns>
        public bool IfExistSysParms(string parmsName)
        {
            // Counts rows by trimmed name; a null name is bound as an empty string.
            var sql = "select count(*) from selrofen_sys_parameter where trim(vch_parameter)=@name";
            object obj = _parameterRepository.DatabaseHelper.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { CreateParameter("@name", parmsName ?? "") });
            // The count scalar is converted with Convert.ToInt32, and any count above zero means
            // the parameter exists.
            if (obj == null)
                return false;
            else
                return System.Convert.ToInt32(obj) > 0;
        }

        /// <summary>
        /// 删除系统参数中只的值
        /// </summary>
        /// <param name="parmsName">参数名称</param>
        /// <returns></returns>
        public bool DeleteSysParms(string parmsName)
        {
            // Removes every row whose trimmed name matches; true only if at least one row went.
            var sql = "delete from selrofen_sys_parameter where trim(vch_parameter)=@name";
            return _parameterRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[] { CreateParameter("@name", parmsName ?? "") }) > 0;
        }

        /// <summary>
        ///  删除系统参数中只的值
        /// </summary>
        /// <returns></returns>
        public bool DeleteAliParms()
        {
            // Deletes the three fixed mobile-pay key names in one statement. There is no user
            // input here, so the string is used as is.
            var sql = string.Format("delete from selrofen_sys_parameter where trim(vch_parameter) in ('alipay_key','alipay_public_key','alipay_appid') ");
            // True if at least one of the three rows existed and was removed.
            return _parameterRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text) > 0;
        }

        /// <summary>
        /// 初始化POS机专属的账单流水号配置
        /// </summary>
        public void InitPosNoSetting()
        {
            // Copies the shared bill-number settings into the "…ForPos" keys once, when those are
            // missing.
            var branchnores = _parameterRepository.DatabaseHelper.ExecuteQueryAsDataTable("select * from selrofen_sys_parameter  where vch_parameter = 'sys_BillingNo'", CommandType.Text);
            // Runs only when exactly one sys_BillingNo row exists; none or duplicates leave
            // everything untouched.
            if (branchnores != null && branchnores.Rows.Count == 1)
            {
                var CfgBillingNoresForpos = _parameterRepository.DatabaseHelper.ExecuteQueryAsDataTable("select * from selrofen_sys_parameter  where vch_parameter = 'sys_BillingNoForPos'", CommandType.Text);
                // The presence of sys_BillingNoForPos is the guard. Because that key is written
                // first below, a second call finds it and does nothing.
                if (CfgBillingNoresForpos == null || CfgBillingNoresForpos.Rows.Count == 0)
                {
                    // The single row's value column is copied as text into the terminal-specific
                    // key.
                    var branchnoval = branchnores.Rows[0]["vch_value"].ToString();
                    //1.读取是否打印小票：BranchNoForPos对应的单号类型为sys_BillingNo
                    SaveSysParms("sys_BillingNoForPos", branchnoval);
                    //2.读取单号（是否勾选）：sys_BillingTimeForPos
                    object obj = _parameterRepository.DatabaseHelper.ExecuteQueryAsSingle("select vch_value from selrofen_sys_parameter  where vch_parameter = 'sys_BillingTime'", CommandType.Text);
                    // Each copy happens only when the source row exists, so a missing source
                    // leaves the matching "ForPos" key absent.
                    if (obj != null)
                        SaveSysParms("sys_BillingTimeForPos", obj == null ? "false" : obj.ToString());
                    //3.读取台位号（是否勾选）：sys_PayNoForPos
                    obj = _parameterRepository.DatabaseHelper.ExecuteQueryAsSingle("select vch_value from selrofen_sys_parameter  where vch_parameter = 'sys_PayNo'", CommandType.Text);
                    // Each source and target pair is looked up on its own, so one missing source
                    // does not stop the others.
                    if (obj != null)
                        SaveSysParms("sys_PayNoForPos", obj == null ? "false" : obj.ToString());
                    //4.读取收银员（是否勾选）：sys_CashierNameForPos
                    obj = _parameterRepository.DatabaseHelper.ExecuteQueryAsSingle("select vch_value from selrofen_sys_parameter  where vch_parameter = 'sys_CashierName'", CommandType.Text);
                    if (obj != null)
                        SaveSysParms("sys_CashierNameForPos", obj == null ? "false" : obj.ToString());
                    //4.读取结账时间（是否勾选）：sys_CheckOutTimeForPos
                    obj = _parameterRepository.DatabaseHelper.ExecuteQueryAsSingle("select vch_value from selrofen_sys_parameter  where vch_parameter = 'sys_CheckOutTime_B'", CommandType.Text);
                    // The source name carries a "_B" suffix while the target does not; the names
                    // must be kept exactly as written.
                    if (obj != null)
                        SaveSysParms("sys_CheckOutTimeForPos", obj == null ? "false" : obj.ToString());
                    //5.读取收银员工号（是否勾选）：sys_CashierNoForPos
                    obj = _parameterRepository.DatabaseHelper.ExecuteQueryAsSingle("select vch_value from selrofen_sys_parameter  where vch_parameter = 'sys_CashierNo'", CommandType.Text);
                    // The last copy. Each SaveSysParms call runs on its own, with no batch across
                    // the copies.
                    if (obj != null)
                        SaveSysParms("sys_CashierNoForPos", obj == null ? "false" : obj.ToString());
                }
            }
        }

        /// <summary>
        /// 获取系统参数数据--根据参数名称(多个参数用单引号+逗号分隔开 ' ，')
        /// </summary>
        /// <param name="paraNames">参数名称: "'sys_CheckOutNumber','sys_FreeCode','sys_DetailReceipt','sys_MultipleQrcodeId'"</param>
        /// <returns> 系统参数数据 </returns>
        public IList<SysParameterModel> GetSysParametersByParaNames(string paraNames)
        {
            try
            {
                // A blank argument returns null instead of an empty list.
                if (string.IsNullOrWhiteSpace(paraNames))
                {
                    return null;
                }
                // Splits on commas and strips spaces and single quotes from each part, binding
                // each as @n0, @n1, …: "'sys_A','sys_B'" becomes @n0="sys_A" and @n1="sys_B".
                var nameParms = paraNames.Split(',').Select((n, idx) => CreateParameter("@n" + idx.ToString(), n.Trim().Trim('\''))).ToArray();
                // The IN list holds only parameter names, so "IN (@n0,@n1)" here, and the quoted
                // input text never reaches the SQL.
                var sql = string.Format(
                    " SELECT vch_parameter VchParameter, vch_value VchValue, vch_explain VchExplain " +
                    " FROM selrofen_sys_parameter " +
                    " WHERE vch_parameter IN ({0}) ", string.Join(",", nameParms.Select(p => p.ParameterName).ToArray()));
                // The name comparison here is exact, with no trim or case folding on the stored
                // names.
                var sysParameter = _parameterRepository.DatabaseHelper.ExecuteQueryAsList<SysParameterModel>(sql, CommandType.Text, nameParms);
                if (sysParameter != null && sysParameter.Count > 0)
                {
                    return sysParameter;
                }
                // No matching rows also gives null, so callers must handle null rather than an
                // empty list.
                return null;
            }
            catch
            {
                // Any exception is swallowed and reported as null, which looks the same as "no
                // rows".
                return null;
            }
        }


        public string GetCanDaoDeliverOnlineShopId(string ch_branchno)
        {
            return "";
        }

        /// <summary>
        /// 当前POS系统配置获取
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public SysSettingModel.UCCurrentPosSettingModel GetCurrentPosSetting(string clientNo)
        {
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            // Current POS settings read with the declared-only walk and the usual "sys_" keys.
            var parmProperties = typeof(SysSettingModel.UCCurrentPosSettingModel).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            SysSettingModel.UCCurrentPosSettingModel model = new SysSettingModel.UCCurrentPosSettingModel();
            foreach (var prop in parmProperties)
            {
                // "X_Pos" with clientNo "4" reads "sys_X_p4".
                string key = prop.Name.EndsWith("_Pos") ? "sys_" + prop.Name.Substring(0, prop.Name.Length - 3) + "p" + clientNo : "sys_" + prop.Name;
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parm == null)
                {
                    continue;
                }
                var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                prop.SetValue(model, convertedValue, null);
            }

            return model;
        }

        /// <summary>
        /// 保存当前POS配置
        /// </summary>
        /// <param name="clientNo"></param>
        /// <param name="generalSetting"></param>
        /// <returns></returns>
        public bool SavCurrentPosSetting(string clientNo, SysSettingModel.UCCurrentPosSettingModel generalSetting)
        {
            // Mirrors SaveGeneralSetting without the config flag: description text and date
            // formatting are written with each row.
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            var propertyInfos = generalSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                string key = "sys_" + prop.Name;
                if (prop.Name.EndsWith("_pos", StringComparison.CurrentCultureIgnoreCase))
                {
                    key = "sys_" + prop.Name.Substring(0, prop.Name.Length - 4) + "_p" + clientNo;
                }
                var value = prop.GetValue(generalSetting, null);
                string desValue = string.Empty;
                var description = prop.GetCustomAttribute<DescriptionAttribute>(false, false);
                if (description != null)
                {
                    desValue = description.Description;
                }
                string temr = "";
                if (prop.PropertyType == typeof(DateTime))
                {
                    // Dates are written in the fixed "yyyy-MM-dd HH:mm:ss" form.
                    temr = value == null ? "" : DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                    value = temr;
                }
                parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString(), VchExplain = desValue });
                delParm.Add(!ClientConfig.Current.IsSqlite ? (DbParameter)new Npgsql.NpgsqlParameter("@p" + i.ToString(), key) : (DbParameter)new System.Data.SQLite.SQLiteParameter("@p" + i.ToString(), key));
                i++;
            }
            // One delete over every key, followed by the padded inserts.
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            i = 0;
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters);
                i++;
            }
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        /// <summary>
        /// 微店点菜配置
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public SysSettingModel.UCOrderDishSettingModel GetUCOrderdishesSetting(string clientNo)
        {
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            // Micro-shop order-dish settings are read only from the properties declared on that
            // type.
            var parmProperties = typeof(SysSettingModel.UCOrderDishSettingModel).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            SysSettingModel.UCOrderDishSettingModel model = new SysSettingModel.UCOrderDishSettingModel();
            foreach (var prop in parmProperties)
            {
                string key = prop.Name.EndsWith("_Pos") ? "sys_" + prop.Name.Substring(0, prop.Name.Length - 3) + "p" + clientNo : "sys_" + prop.Name;
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parm == null)
                {
                    continue;
                }
                var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                prop.SetValue(model, convertedValue, null);
            }
            // As in GetCashierSetting, empty pay slots get fixed codes, but no numeric range
            // clamping follows here.
            if (string.IsNullOrEmpty(model.SelfDefinePay1))
            {
                model.SelfDefinePay1 = "UU";
            }
            if (string.IsNullOrEmpty(model.SelfDefinePay2))
            {
                model.SelfDefinePay2 = "WP";
            }
            if (string.IsNullOrEmpty(model.SelfDefinePay3))
            {
                model.SelfDefinePay3 = "ZU";
            }
            if (string.IsNullOrEmpty(model.SelfDefinePay4))
            {
                model.SelfDefinePay4 = "00";
            }
            if (string.IsNullOrEmpty(model.SelfDefinePay5))
            {
                // The fifth slot becomes an empty string rather than staying null.
                model.SelfDefinePay5 = "";
            }
            if (string.IsNullOrEmpty(model.CheckoutPay1))
            {
                model.CheckoutPay1 = "UU";
            }
            if (string.IsNullOrEmpty(model.CheckoutPay2))
            {
                model.CheckoutPay2 = "WP";
            }
            if (string.IsNullOrEmpty(model.CheckoutPay3))
            {
                model.CheckoutPay3 = "88";
            }
            if (string.IsNullOrEmpty(model.CheckoutPay4))
            {
                model.CheckoutPay4 = "ZU";
            }
            return model;
        }

        /// <summary>
        /// 保存微店点菜配置
        /// </summary>
        /// <param name="clientNo"></param>
        /// <param name="orderSetting"></param>
        /// <returns></returns>
        public bool SaveUCOrderdishesSetting(string clientNo, SysSettingModel.UCOrderDishSettingModel orderSetting)
        {
            // Rows carry no explain text; same delete-then-insert batch as the other models.
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            var propertyInfos = orderSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                string key = "sys_" + prop.Name;
                if (prop.Name.EndsWith("_pos", StringComparison.CurrentCultureIgnoreCase))
                {
                    key = "sys_" + prop.Name.Substring(0, prop.Name.Length - 4) + "_p" + clientNo;
                }
                var value = prop.GetValue(orderSetting, null);
                parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString() });
                delParm.Add(!ClientConfig.Current.IsSqlite ? (DbParameter)new Npgsql.NpgsqlParameter("@p" + i.ToString(), key) : (DbParameter)new System.Data.SQLite.SQLiteParameter("@p" + i.ToString(), key));
                i++;
            }
            // The IN list is built from the bound parameter names.
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            i = 0;
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters); i++;
            }
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        /// <summary>
        /// 微收银配置 
        /// </summary>
        /// <param name="customerNo"></param>
        /// <returns></returns>
        public SysSettingModel.UCCashierSettingModel GetUCCashierSetting(string clientNo)
        {
            // Without a client number no database read happens and a default model comes back.
            if (string.IsNullOrEmpty(clientNo)) return new SysSettingModel.UCCashierSettingModel();
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            var parmProperties = typeof(SysSettingModel.UCCashierSettingModel).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            SysSettingModel.UCCashierSettingModel model = new SysSettingModel.UCCashierSettingModel();
            foreach (var prop in parmProperties)
            {
                string key = prop.Name.EndsWith("_Pos") ? "sys_" + prop.Name.Substring(0, prop.Name.Length - 3) + "p" + clientNo : "sys_" + prop.Name;
                // All case-insensitive matches are collected instead of taking the first, so
                // differing-case duplicates can be told apart.
                var parmList = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).ToList();
                if (parmList == null || parmList.Count == 0)
                {
                    continue;
                }
                SysParameter parm = null;
                // With several rows, the one whose name matches the built key exactly, letter case
                // included, is preferred; otherwise the first is used. Rows "SYS_A_P1" and
                // "sys_A_p1" with key "sys_A_p1" pick the second.
                if (parmList.Count() > 1)
                {
                    parm = parmList.Find(x => x.VchParameter.Equals(key, StringComparison.CurrentCulture));
                    if (parm == null)
                        parm = parmList[0];
                }
                else
                {
                    parm = parmList[0];
                }
                // parm cannot be null on this path, since a non-empty list always yields a row.
                if (parm == null) continue;
                var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                prop.SetValue(model, convertedValue, null);
            }
            return model;
        }

        /// <summary>
        /// 保存微收银配置
        /// </summary>
        /// <param name="customerNo"></param>
        /// <param name="generalSetting"></param>
        /// <returns></returns>
        public bool SaveUCCashierSetting(string clientNo, SysSettingModel.UCCashierSettingModel generalSetting)
        {
            // The per-terminal keys written here are the ones GetUCCashierSetting reads.
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            var propertyInfos = generalSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                string key = "sys_" + prop.Name;
                if (prop.Name.EndsWith("_pos", StringComparison.CurrentCultureIgnoreCase))
                {
                    key = "sys_" + prop.Name.Substring(0, prop.Name.Length - 4) + "_p" + clientNo;
                }
                var value = prop.GetValue(generalSetting, null);
                parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString() });
                delParm.Add(!ClientConfig.Current.IsSqlite ? (DbParameter)new Npgsql.NpgsqlParameter("@p" + i.ToString(), key) : (DbParameter)new System.Data.SQLite.SQLiteParameter("@p" + i.ToString(), key));
                i++;
            }
            // One delete over every key, then one insert per property, sent in one call.
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            i = 0;
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters);
                i++;
            }
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        /// <summary>
        /// 微外卖配置
        /// </summary>
        /// <param name="customerNo"></param>
        /// <returns></returns>
        public SysSettingModel.UCWaiMaiSettingModel GetUCWaiMaiSetting(string clientNo)
        {
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            // Micro-takeaway settings are filled from the database first; the config flag below
            // may override one of them.
            var parmProperties = typeof(SysSettingModel.UCWaiMaiSettingModel).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            SysSettingModel.UCWaiMaiSettingModel model = new SysSettingModel.UCWaiMaiSettingModel();
            foreach (var prop in parmProperties)
            {
                string key = prop.Name.EndsWith("_Pos") ? "sys_" + prop.Name.Substring(0, prop.Name.Length - 3) + "p" + clientNo : "sys_" + prop.Name;
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parm == null)
                {
                    continue;
                }
                var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                prop.SetValue(model, convertedValue, null);
            }
            //2014528添加是否接受线上外卖单配置项读取
            if (ClientConfig.Current.CheckIsExistsConfig("AcceptOnlineWMOrder"))
            {
                // The config entry takes precedence: only "Y", ignoring case, sets the flag.
                var accval = ClientConfig.Current.GetSetting("AcceptOnlineWMOrder");
                if (!string.IsNullOrWhiteSpace(accval) && accval.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                {
                    model.AcceptOnlineWMOrder = true;
                }
                else
                {
                    model.AcceptOnlineWMOrder = false;
                }
            }
            else
            {
                // With no config entry, client type "2" forces the flag off before it is first
                // written to config.
                if (ClientConfig.Current.ClientType == "2")
                {
                    model.AcceptOnlineWMOrder = false;
                }
                // Seeds the config entry from the current value, so later reads take the config
                // branch.
                ClientConfig.Current.SaveSetting("AcceptOnlineWMOrder", (model != null && model.AcceptOnlineWMOrder) ? "Y" : "N");
            }
            return model;
        }

        /// <summary>
        /// 保存微外卖配置
        /// </summary>
        /// <param name="customerNo"></param>
        /// <param name="generalSetting"></param>
        /// <returns></returns>
        public bool SaveUCWaiMaiSetting(string clientNo, SysSettingModel.UCWaiMaiSettingModel generalSetting)
        {
            // The config flag is saved before the database batch and stays saved even if the batch
            // fails.
            ClientConfig.Current.SaveSetting("AcceptOnlineWMOrder", (generalSetting != null && generalSetting.AcceptOnlineWMOrder) ? "Y" : "N");
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            var propertyInfos = generalSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                string key = "sys_" + prop.Name;
                if (prop.Name.EndsWith("_pos", StringComparison.CurrentCultureIgnoreCase))
                {
                    key = "sys_" + prop.Name.Substring(0, prop.Name.Length - 4) + "_p" + clientNo;
                }
                var value = prop.GetValue(generalSetting, null);
                string desValue = string.Empty;
                var description = prop.GetCustomAttribute<DescriptionAttribute>(false, false);
                if (description != null)
                {
                    desValue = description.Description;
                }
                string temr = "";
                if (prop.PropertyType == typeof(DateTime))
                {
                    // DateTime properties go through Parse and then the fixed pattern before being
                    // stored.
                    temr = value == null ? "" : DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                    value = temr;
                }
                parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString(), VchExplain = desValue });
                delParm.Add(!ClientConfig.Current.IsSqlite ? (DbParameter)new Npgsql.NpgsqlParameter("@p" + i.ToString(), key) : (DbParameter)new System.Data.SQLite.SQLiteParameter("@p" + i.ToString(), key));
                i++;
            }
            // Same batch layout: the delete first, then the padded inserts.
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            i = 0;
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters);
                i++;
            }
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        /// <summary>
        /// 微收银每日汇总配置
        /// </summary>
        /// <param name="clientNo"></param>
        /// <returns></returns>
        public SysSettingModel.UCDaySumupSettingModel GetUCDaySumUpSetting(string clientNo)
        {
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            // Daily summary settings use the declared-only walk and "sys_" keys.
            var parmProperties = typeof(SysSettingModel.UCDaySumupSettingModel).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            SysSettingModel.UCDaySumupSettingModel model = new SysSettingModel.UCDaySumupSettingModel();
            foreach (var prop in parmProperties)
            {
                string key = prop.Name.EndsWith("_Pos") ? "sys_" + prop.Name.Substring(0, prop.Name.Length - 3) + "p" + clientNo : "sys_" + prop.Name;
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parm == null)
                {
                    continue;
                }
                var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                prop.SetValue(model, convertedValue, null);
            }
            return model;
        }

        /// <summary>
        /// 保存微收银每日汇总配置
        /// </summary>
        /// <param name="clientNo"></param>
        /// <param name="generalSetting"></param>
        /// <returns></returns>
        public bool SaveUCDaySumUpSetting(string clientNo, SysSettingModel.UCDaySumupSettingModel generalSetting)
        {
            // Explain text and date formatting are written as in SaveGeneralSetting.
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            var propertyInfos = generalSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                string key = "sys_" + prop.Name;
                if (prop.Name.EndsWith("_pos", StringComparison.CurrentCultureIgnoreCase))
                {
                    key = "sys_" + prop.Name.Substring(0, prop.Name.Length - 4) + "_p" + clientNo;
                }
                var value = prop.GetValue(generalSetting, null);
                string desValue = string.Empty;
                var description = prop.GetCustomAttribute<DescriptionAttribute>(false, false);
                if (description != null)
                {
                    desValue = description.Description;
                }
                string temr = "";
                if (prop.PropertyType == typeof(DateTime))
                {
                    temr = value == null ? "" : DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                    value = temr;
                }
                parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString(), VchExplain = desValue });
                delParm.Add(!ClientConfig.Current.IsSqlite ? (DbParameter)new Npgsql.NpgsqlParameter("@p" + i.ToString(), key) : (DbParameter)new System.Data.SQLite.SQLiteParameter("@p" + i.ToString(), key));
                i++;
            }
            // Every key this model writes is cleared first by a bound IN list.
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            i = 0;
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters);
                i++;
            }
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        /// <summary>
        /// 其它生产配置
        /// </summary>
        /// <param name="customerNo"></param>
        /// <returns></returns>
        public SysSettingModel.UCOtherProductSettingModel GetOtherProductSetting(string clientNo)
        {
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            // Other-production settings are read the same way as the rest.
            var parmProperties = typeof(SysSettingModel.UCOtherProductSettingModel).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            SysSettingModel.UCOtherProductSettingModel model = new SysSettingModel.UCOtherProductSettingModel();
            foreach (var prop in parmProperties)
            {
                // "_Pos" properties are stored per terminal: "Y_Pos" with clientNo "5" reads
                // "sys_Y_p5".
                string key = prop.Name.EndsWith("_Pos") ? "sys_" + prop.Name.Substring(0, prop.Name.Length - 3) + "p" + clientNo : "sys_" + prop.Name;
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parm == null)
                {
                    continue;
                }
                var convertedValue = parm.VchValue.TryConvert(prop.PropertyType);
                prop.SetValue(model, convertedValue, null);
            }
            return model;
        }

        /// <summary>
        /// 保存其它生产配置
        /// </summary>
        /// <param name="customerNo"></param>
        /// <param name="generalSetting"></param>
        /// <returns></returns>
        public bool SaveOtherProductSetting(string clientNo, SysSettingModel.UCOtherProductSettingModel generalSetting)
        {
            // Saves all public properties with their descriptions as rows.
            Dictionary<string, DbParameter[]> sqlDic = new Dictionary<string, DbParameter[]>();
            List<SysParameter> parmList = new List<SysParameter>();
            var propertyInfos = generalSetting.GetType().GetProperties();
            IList<DbParameter> delParm = new List<DbParameter>();
            int i = 0;
            foreach (PropertyInfo prop in propertyInfos)
            {
                string key = "sys_" + prop.Name;
                if (prop.Name.EndsWith("_pos", StringComparison.CurrentCultureIgnoreCase))
                {
                    key = "sys_" + prop.Name.Substring(0, prop.Name.Length - 4) + "_p" + clientNo;
                }
                var value = prop.GetValue(generalSetting, null);
                string desValue = string.Empty;
                var description = prop.GetCustomAttribute<DescriptionAttribute>(false, false);
                if (description != null)
                {
                    desValue = description.Description;
                }
                string temr = "";
                if (prop.PropertyType == typeof(DateTime))
                {
                    temr = value == null ? "" : DateTime.Parse(value.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                    value = temr;
                }
                parmList.Add(new SysParameter() { VchParameter = key, VchValue = value == null ? "" : value.ToString(), VchExplain = desValue });
                delParm.Add(!ClientConfig.Current.IsSqlite ? (DbParameter)new Npgsql.NpgsqlParameter("@p" + i.ToString(), key) : (DbParameter)new System.Data.SQLite.SQLiteParameter("@p" + i.ToString(), key));
                i++;
            }
            // The delete list uses positional names @p0…@pN, one per property.
            sqlDic.Add(string.Format("delete from selrofen_sys_parameter where vch_parameter in({0})", delParm.Select(p => p.ParameterName).Aggregate((p1, p2) => { return p1 + "," + p2; })), delParm.ToArray());

            i = 0;
            var entityMapping = EntityMappingCollection.Mappings[typeof(SysParameter).FullName];
            var sql = entityMapping.InsertSql;
            foreach (SysParameter parm in parmList)
            {
                var parameters = _parameterRepository.GetParametersFromEntity(parm, sql);
                sqlDic.Add(sql + "".PadLeft(i, ' '), parameters);
                i++;
            }
            bool result = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDic);
            return result;
        }

        #region 系统变量、总部参数与自定义打印

        /// <summary>
        /// 取系统变量表(t_sys_system)的值,无此变量时为空串
        /// </summary>
        public string GetTSysSystemParmsValue(string paramName)
        {
            // Reads from the t_sys_system table, not the parameter table, by exact variable id; a
            // null name is bound as empty.
            object obj = _parameterRepository.DatabaseHelper.ExecuteQueryAsSingle("select sys_var_value from t_sys_system where sys_var_id=@name",
                CommandType.Text, new DbParameter[] { CreateParameter("@name", paramName ?? "") });
            // A missing row gives an empty string; a database null also converts to empty through
            // Convert.ToString.
            return obj == null ? "" : Convert.ToString(obj);
        }

        /// <summary>
        /// 保存总部下发的参数(逐个新增或修改)
        /// </summary>
        public bool SaveHqSysParamters(List<CommonKeyValueModel> list)
        {
            // Starts true and becomes false if any item fails.
            bool result = true;
            foreach (var item in list)
            {
                // The call comes before "&& result", so every item is still saved after an earlier
                // failure. With three items where the second fails, all three calls run and the
                // method returns false. A null list throws.
                result = SaveSysParms(item.Key, item.Value) && result;
            }
            return result;
        }

        /// <summary>
        /// 自定义打印配置(与账单配置同样以"sys_"为前缀存放)
        /// </summary>
        public SysSettingModel.CustomBillSettingModel GetCustomBillSetting(string clientNo)
        {
            // Reads custom print settings with all public properties, inherited included.
            var paramList = _parameterRepository.DatabaseHelper.GetAll<SysParameter>();
            var model = new SysSettingModel.CustomBillSettingModel();
            foreach (var prop in typeof(SysSettingModel.CustomBillSettingModel).GetProperties())
            {
                // Same "_Pos" rule and "sys_" prefix as the bill settings.
                string key = prop.Name.EndsWith("_Pos") ? "sys_" + prop.Name.Substring(0, prop.Name.Length - 3) + "p" + clientNo : "sys_" + prop.Name;
                var parm = paramList.Where(para => para.VchParameter.Equals(key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parm == null)
                {
                    continue;
                }
                // The text is converted to the property type before assignment; missing keys keep
                // constructor defaults.
                prop.SetValue(model, parm.VchValue.TryConvert(prop.PropertyType), null);
            }
            return model;
        }

        /// <summary>
        /// 保存自定义打印配置
        /// </summary>
        public bool SaveCustBillSetting(string clientNo, SysSettingModel.CustomBillSettingModel billSetting)
        {
            // Unlike the batch Save methods, each property is upserted through SaveSysParms on its
            // own, with no delete step.
            bool result = true;
            foreach (PropertyInfo prop in billSetting.GetType().GetProperties())
            {
                string key = "sys_" + prop.Name;
                if (prop.Name.EndsWith("_pos", StringComparison.CurrentCultureIgnoreCase))
                {
                    key = "sys_" + prop.Name.Substring(0, prop.Name.Length - 4) + "_p" + clientNo;
                }
                var value = prop.GetValue(billSetting, null);
                // Failures do not stop the loop. New rows get an empty explain column, existing
                // rows keep theirs, and the result is false if any upsert fails.
                result = SaveSysParms(key, value == null ? "" : value.ToString()) && result;
            }
            return result;
        }
        #endregion

        #region 总部与门店服务端的资料(转给服务端)

        /// <summary>
        /// Every access builds a fresh proxy for the server address in ClientConfig, so each
        /// forwarded call picks up the current address.
        /// </summary>
        private static ISysParameterService Server
        {
            get { return ServiceProxy.Create<ISysParameterService>(ClientConfig.Current.ServerAddress); }
        }

        /// <summary>
        /// The members below do no local work: each one calls the same-named method on the remote
        /// service and returns its result unchanged.
        /// </summary>
        public string GetMarkFlagByBranchNo(string branchNo) { return Server.GetMarkFlagByBranchNo(branchNo); }

        public DataTable GetWctLoginUserInfo(string branchNo) { return Server.GetWctLoginUserInfo(branchNo); }

        public string GetBranchFranchiseesInfo(string ch_branchno) { return Server.GetBranchFranchiseesInfo(ch_branchno); }

        public bool HasDeviceRegisted(string deviceId) { return Server.HasDeviceRegisted(deviceId); }

        public bool AddMobileDevice(string branchNo, string deviceId, string deviceType, string deviceName) { return Server.AddMobileDevice(branchNo, deviceId, deviceType, deviceName); }

        public int GetConnectedDevicesCnt() { return Server.GetConnectedDevicesCnt(); }

        public List<Middleware.Models.MobileShop.DeviceInfo> GetMobileDevicesAndBindInfo() { return Server.GetMobileDevicesAndBindInfo(); }

        public Middleware.Models.MobileShop.ZBMobileShopRegistInfo GetZBMobileShopRegistInfo() { return Server.GetZBMobileShopRegistInfo(); }

        public bool DeleteMobileShopDevice(string deviceId) { return Server.DeleteMobileShopDevice(deviceId); }

        public bool UpdateDeviceAccessStatus(string deviceId, string hasRight) { return Server.UpdateDeviceAccessStatus(deviceId, hasRight); }

        public bool UpdateDeviceRemarkInfo(string deviceId, string remark) { return Server.UpdateDeviceRemarkInfo(deviceId, remark); }

        public bool UpdateDeviceNameInfo(string deviceId, string deviceName) { return Server.UpdateDeviceNameInfo(deviceId, deviceName); }

        public IList<BranchCustomTicketMasterModel> GetBranchCustomTikectMaster(string Ft_no, string typeno) { return Server.GetBranchCustomTikectMaster(Ft_no, typeno); }

        public IList<BranchCustomTicketMasterModel> GetBaseBranchTikectMaster(string Ft_no, string typeno) { return Server.GetBaseBranchTikectMaster(Ft_no, typeno); }

        public IList<BranchCustomTicketDetailModel> GetBranchCustomTikectDetail(string Ft_no) { return Server.GetBranchCustomTikectDetail(Ft_no); }
        #endregion
    }
}
