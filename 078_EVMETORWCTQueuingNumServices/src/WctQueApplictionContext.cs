/*
 * Holds the queuing app's shared state: store configuration, base and dual-screen settings, the
 * current operator and voice playback bookkeeping, all reached through the lazily created Current
 * instance. InitDataBase creates the two queue tables in PostgreSQL when they are absent, then
 * adds two columns to the queue table when an older schema lacks them. InitConfig reads config.bin
 * into Current.Config and then always calls InitSettingConfig, which reads SettingConfig.bin and
 * copies its base and dual-screen settings onto Current. Both loaders log read or parse failures
 * instead of throwing, so whatever Current already held stays in place.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.WCTQueuingNumServices.Model;
using Newtonsoft.Json;

namespace EVMETOR.WCTQueuingNumServices
{
    /// <summary>
    /// 微餐厅取号排队应用 - 应用程序上下文
    /// </summary>
    public class WctQueApplictionContext
    {
        #region 构造函数

        /// <summary>
        /// Creates the three settings objects up front so callers get non-null settings even when
        /// no configuration file is found or loaded.
        /// </summary>
        public WctQueApplictionContext()
        {
            Config = new ConfigManager();
            BaseSetting = new BaseConfig();
            DoubleAppSetting = new DoubleSetting();
        }

        #endregion 构造函数

        #region 属性

        /// <summary>
        /// 门店档案信息
        /// </summary>
        public ConfigManager Config { get; set; }

        /// <summary>
        /// 基础设置
        /// </summary>
        public BaseConfig BaseSetting { get; set; }

        /// <summary>
        /// 双屏设置
        /// </summary>
        public DoubleSetting DoubleAppSetting { get; set; }

        /// <summary>
        /// 当前操作员id
        /// </summary>
        public string VchOperID { get; set; }

        /// <summary>
        /// 当前操作员名称
        /// </summary>
        public string VchOperator { get; set; }

        /// <summary>
        /// 提示语音队列
        /// </summary>
        public Dictionary<string, string> DicVoice { get; set; }

        /// <summary>
        /// 播放语音队列第一个文件
        /// </summary>
        public string FirstFile { get; set; }

        /// <summary>
        /// 播放语音队列最后一个文件
        /// </summary>
        public string LastFile { get; set; }

        #endregion 属性

        /// <summary>
        /// 初始化创建数据库表
        /// </summary>
        public void InitDataBase()
        {
            try
            {
                // The first transaction only creates missing tables: each existence check counts
                // pg_class rows with that relation name, and the CREATE statements are collected
                // (keyed by SQL text, no parameters) and run together before committing.
                using (PGSqlHelper helpr = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings))
                {
                    helpr.BeginTransaction();

                    Dictionary<string, DbParameter[]> dicSql = new Dictionary<string, DbParameter[]>();
                    object isExistTable =
                        helpr.ExecuteQueryAsSingle(
                            "select count(*) from pg_class where relname = 't_bt_wct_queuing_num'");
                    // A count of zero means no relation of that name exists, so its CREATE
                    // statement is queued; any other count leaves the existing table untouched.
                    if (isExistTable != null && isExistTable.TryInt() == 0)
                    {
                        // The definition already includes ch_wxoperId and hasalert, so a freshly
                        // created table passes both column checks in the second transaction.
                        dicSql.Add(@"CREATE TABLE t_bt_wct_queuing_num
                              (
                              int_flowID SERIAL primary key,
                              ch_billno varchar(50) NULL,
                              ch_mobile varchar(100) NULL,
                              num_preson numeric(18,2) NULL,
                              ch_tabletype varchar(100) NULL,
                              dt_operdate timestamp(0) without time zone  NULL,
                              ch_state varchar(2) null,
                              ch_getfoodno varchar(50) NULL,
                              ch_operid VARCHAR(100),
                              ch_memo VARCHAR(1000),
                              ch_opermessage VARCHAR(1000),
                              dt_getfoodnoTime timestamp(0) without time zone  NULL,
                              dt_update timestamp(0) without time zone  NULL,
                              num_getfoodnoNum numeric(18,2),
                              ch_contect varchar(50) NULL,
                              is_vip VARCHAR(10) null,
                              ExpirationTime timestamp(0) without time zone  NULL,
                              ch_wxoperId varchar(100) NULL,
                              hasalert CHAR(1) NOT NULL DEFAULT ('0')
                              )", null);
                    }

                    object isExistNewTable =
                        helpr.ExecuteQueryAsSingle(
                            "select count(*) from pg_class where relname = 't_bt_wct_queuing_num_tabletype_set'"
                            );
                    if (isExistNewTable != null && isExistNewTable.TryInt() == 0)
                    {
                        dicSql.Add(@"CREATE TABLE t_bt_wct_queuing_num_tabletype_set
                              (int_flowID SERIAL primary key,
                              ch_tableTypeNo varchar(50),
                              ch_goodsTitle varchar(50),
                              int_minPreson int,
                              int_maxPreson int)", null);
                    }

                    // Runs whichever CREATE statements were queued; when both tables already exist
                    // the dictionary is empty.
                    helpr.ExecuteNonQuery(dicSql);

                    helpr.CompleteTransaction();
                }

                // Column upgrades run in a separate transaction after the tables have been created
                // and committed, so information_schema already lists the new table.
                using (PGSqlHelper helpr = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings))
                {
                    helpr.BeginTransaction();

                    #region 处理原始表丢失microUserId 字段

                    // The column name is compared in lower case because PostgreSQL folds unquoted
                    // identifiers, so the ch_wxoperId column created above is stored as
                    // ch_wxoperid.
                    object result = helpr.ExecuteQueryAsSingle(@" SELECT count(*) from information_schema.columns WHERE table_schema = 'public' and table_name='t_bt_wct_queuing_num' and column_name='ch_wxoperid'");

                    if (result != null && result.TryInt() == 0)
                    {
                        helpr.Execute(@"alter table t_bt_wct_queuing_num add ch_wxoperId VARCHAR(100) null");
                    }

                    #endregion

                    #region 处理原始表丢失响铃叫号 字段

                    result = helpr.ExecuteQueryAsSingle(@" SELECT count(*) from information_schema.columns WHERE table_schema = 'public' and table_name='t_bt_wct_queuing_num' and column_name='hasalert'");

                    if (result != null && result.TryInt() == 0)
                    {
                        // Adding the column with DEFAULT '0' fills existing rows with '0'.
                        helpr.Execute(@" alter table t_bt_wct_queuing_num add hasalert CHAR(1) DEFAULT '0' ");
                    }
                    #endregion

                    helpr.CompleteTransaction();
                }
            }
            catch
            {
                // Errors go to the caller unchanged, unlike the config loaders, which log them and
                // continue.
                throw;
            }
        }

        #region 加载门店配置文件, 初始化全局变量

        /// <summary>
        /// 加载门店配置文件, 初始化全局变量
        /// </summary>
        public bool InitConfig()
        {
            try
            {
                string fileName = Application.StartupPath + @"\config.bin";
                if (File.Exists(fileName))
                {
                    string content = string.Empty;
                    // The file holds Base64 text, which is ASCII, so reading it with the system
                    // default encoding does not alter it.
                    using (var sr = new StreamReader(fileName, Encoding.Default))
                    {
                        content = sr.ReadToEnd().ToString();
                        sr.Close();
                    }
                    if (!String.IsNullOrEmpty(content))
                    {
                        // Unlike SettingConfig.bin, this content goes through
                        // ToolHelper.Base64Decode with UTF-8 before being deserialized as JSON.
                        var config = JsonConvert.DeserializeObject<ConfigManager>(ToolHelper.Base64Decode(Encoding.UTF8, content));

                        // Assigns to the singleton rather than to this, so calling InitConfig on
                        // any instance updates Current.
                        Current.Config = config;
                    }
                }
            }
            catch (Exception err)
            {
                LoggerHelper.ErrorLog("【加载门店根目录下的config.bin】文件发生异常！", err);
            }
            // Runs whether config.bin was missing, empty or failed to load; the method returns
            // true in every case.
            InitSettingConfig();
            return true;
        }

        #endregion 加载门店配置文件, 初始化全局设置, 初始化全局变量

        /// <summary>
        /// 加载门店设置配置文件
        /// </summary>
        /// <returns></returns>
        private static bool InitSettingConfig()
        {

            try
            {
                string fileName = Application.StartupPath + @"\SettingConfig.bin";
                if (File.Exists(fileName))
                {
                    string content = string.Empty;
                    using (var sr = new StreamReader(fileName, Encoding.Default))
                    {
                        content = sr.ReadToEnd().ToString();
                        sr.Close();
                    }
                    if (!String.IsNullOrEmpty(content))
                    {
                        // Deserializes the whole context type, but only BaseSetting and
                        // DoubleAppSetting are copied onto Current; operator, voice and Config
                        // values in the file are ignored. JSON of "null" gives a null config, and
                        // the resulting exception is logged.
                        var config = JsonConvert.DeserializeObject<WctQueApplictionContext>(content);

                        Current.BaseSetting = config.BaseSetting;
                        Current.DoubleAppSetting = config.DoubleAppSetting;
                    }
                }


            }
            catch (Exception exc)
            {
                LoggerHelper.ErrorLog("加载门店根目录下的SettingConfig.bin 失败", exc);
            }
            return true;
        }

        #region Current 单例

        /// <summary>
        /// Creates the instance on first access when Singleton holds none, then keeps returning the
        /// stored instance.
        /// </summary>
        public static WctQueApplictionContext Current
        {
            get
            {
                if (Singleton<WctQueApplictionContext>.Instance == null)
                {
                    Singleton<WctQueApplictionContext>.Instance = new WctQueApplictionContext();
                }

                return Singleton<WctQueApplictionContext>.Instance;
            }
        }

        #endregion Current 单例
    }
}
