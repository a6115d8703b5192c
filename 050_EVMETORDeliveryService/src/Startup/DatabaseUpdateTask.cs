/*
 * Startup task that applies SQL update scripts from the SqlUpdate folder next to the executable.
 * It runs, in order, a main script chosen from the database type, product name and database name,
 * then Common.sql, then a partial-refund script, then one extra script that exists for a single
 * product at headquarters. Each script is split on GO lines: every batch before a GO runs at once,
 * and the text after the last GO is passed with 60 to the dictionary overload of ExecuteNonQuery.
 * It reads AppSetting values that LoadConfigurationTask.Execute fills in. Any exception stops all
 * remaining batches and scripts and is only logged.
 */
using EVMETOR.Core;
using EVMETOR.Core.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.DeliveryService.Startup
{
    /// <summary>
    /// 更新数据库结构及 存储过程 S R
    /// </summary>
    public class DatabaseUpdateTask : IStartupTask
    {
        #region Properties

        /// <summary>
        /// Gets a value indicating the order of the task
        /// </summary>
        public int Order
        {
            // Its Order is 5, while LoadConfigurationTask, which sets the AppSetting values read
            // here, reports 2.
            get { return 5; }
        }

        /// <summary>
        /// Gets a value indicating the task description
        /// </summary>
        public string Description
        {
            get { return "数据库更新任务"; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Executes a task
        /// </summary>
        public void Execute()
        {
            try
            {
                // One helper, built from the configured connection string, serves every script
                // below.
                MsSqlHelper sqlHelper = new MsSqlHelper(AppSetting.ConnectionString);
                string sqlFile = Application.StartupPath + "\\SqlUpdate\\";
                // 读取sql文件
                if (AppSetting.DbType == "1")
                {
                    // DbType "1" selects the 总部 (headquarters) script; any other value, including
                    // an empty one, selects the 单店 (single-store) script.
                    sqlFile += "执行脚本(总部).sql";
                }
                else
                {
                    sqlFile += "执行脚本(单店).sql";
                }

                //奥凯
                if (AppSetting.ProductName.Contains("奥凯"))
                {
                    // Each rule below that matches replaces sqlFile outright, so when several
                    // rules match, the last one decides.
                    if (AppSetting.DbType.Equals("1"))
                    {
                        sqlFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlUpdate", "执行脚本(奥凯总部).sql");
                    }
                    else
                    {
                        sqlFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlUpdate", "执行脚本(奥凯单店).sql");
                    }
                }

                //美食广场与食通天同架构
                if (AppSetting.DbName.ToLower().Contains("issplazav"))
                {
                    // The match is made on the lowercased database name, so a DbName such as
                    // ISSPLAZAV5 selects this script whatever the DbType.
                    sqlFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlUpdate", "执行脚本(美食广场5单店修改版).sql");
                }

                //EShop架构5.0或6.0
                if (AppSetting.ProductName.ToLower().Contains("eShop小牛6") || AppSetting.ProductName.ToLower().Contains("考拉6") || AppSetting.ProductName.ToLower().Contains("eshop") || AppSetting.ProductName.ToLower().Contains("商云") || AppSetting.ProductName.ToLower().Contains("烘焙") || AppSetting.ProductName.ToLower().Contains("烘焙e家") || AppSetting.ProductName.ToLower().Contains("商慧") || AppSetting.ProductName.ToLower().Contains("商锐") || AppSetting.ProductName.ToLower().Contains("e店通"))
                {
                    // Product names are lowercased before matching. For example, "eShop小牛6"
                    // becomes "eshop小牛6", which contains "eshop" and so selects an EShop script.
                    if (AppSetting.DbType.Equals("1"))
                    {
                        sqlFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlUpdate", "EShop(总部).sql");
                    }
                    else
                    {
                        sqlFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlUpdate", "EShop(单店).sql");
                    }
                }
                //小象架构
                if (AppSetting.ProductName.ToLower().Contains("小象称重") || AppSetting.ProductName.ToLower().Contains("秤心管家") || AppSetting.ProductName.ToLower().Contains("专卖10"))
                {
                    // This rule comes last, so a product name matching both an EShop rule and one
                    // of these names gets the 小象称重 script.
                    if (AppSetting.DbType.Equals("1"))
                    {
                        sqlFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlUpdate", "小象称重(总部).sql");
                    }
                    else
                    {
                        sqlFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlUpdate", "小象称重(单店).sql");
                    }
                }

                StringBuilder sb = new StringBuilder();
                string line = string.Empty;

                // A missing script file is skipped without any message, and the later scripts
                // still run.
                if (File.Exists(sqlFile))
                {
                    // Encoding.Default is the machine's ANSI code page, so non-ASCII text in a
                    // script reads correctly only if the file was saved in that encoding.
                    using (StreamReader sr = new StreamReader(sqlFile, Encoding.Default))
                    {
                        line = sr.ReadLine();
                        while (line != null)
                        {
                            // A line that is only GO, in any letter case and with surrounding
                            // spaces, ends the batch, which runs immediately; the GO line itself
                            // is never sent.
                            if (line.Trim().ToLower().Equals("go"))
                            {
                                sqlHelper.ExecuteNonQuery(sb.ToString(), CommandType.Text);
                                sb = new StringBuilder();
                            }
                            else
                            {
                                // Only whole lines that start with -- are dropped, so a trailing
                                // -- comment on a line is sent as written. Each kept line is
                                // prefixed with a newline; for example, lines A and B build
                                // "\nA\nB".
                                if (!line.Trim().StartsWith("--"))
                                {
                                    sb.Append("\n").Append(line);
                                }
                            }

                            line = sr.ReadLine();
                        }

                        Dictionary<string, DbParameter[]> sqlList = new Dictionary<string, DbParameter[]>();

                        // Text left after the last GO, such as a whole script with no GO at all,
                        // goes into the dictionary with null parameters; when nothing is left, the
                        // dictionary is passed empty.
                        if (!sb.ToString().Trim().Equals(""))
                        {
                            sqlList.Add(sb.ToString(), null);
                        }

                        sqlHelper.ExecuteNonQuery(sqlList, 60);


                        sr.Close();
                        sr.Dispose();
                    }
                }

                // These run after the main script, in this order, and only if nothing above threw,
                // because a single try covers them all.
                UpdateCommonSql(sqlHelper);
                UpdatePartReturnSql(sqlHelper);
                UpdateSql(sqlHelper);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so startup continues with the database possibly
                // only partly updated.
                LogHelper.Error(ex, LogHelper.Category.Comon);
            }
        }

        /// <summary>
        /// 执行通用脚本
        /// </summary>
        /// <param name="db"></param>
        private void UpdateCommonSql(MsSqlHelper db)
        {
            string sqlFile = Application.StartupPath + "\\SqlUpdate\\";
            // The StartupPath value above is replaced, so BaseDirectory\SqlUpdate\Common.sql is
            // read for every DbType and product.
            sqlFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlUpdate", "Common.sql");

            StringBuilder sb = new StringBuilder();

            string line = string.Empty;

            if (File.Exists(sqlFile))
            {
                using (StreamReader sr = new StreamReader(sqlFile, Encoding.Default))
                {
                    line = sr.ReadLine();
                    while (line != null)
                    {
                        if (line.Trim().ToLower().Equals("go"))
                        {
                            // Batching works as in Execute: GO lines run the collected text,
                            // whole-line -- comments are dropped, and all other lines are joined
                            // with newlines.
                            db.ExecuteNonQuery(sb.ToString(), CommandType.Text);
                            sb = new StringBuilder();
                        }
                        else
                        {
                            if (!line.Trim().StartsWith("--"))
                            {
                                sb.Append("\n").Append(line);
                            }

                        }
                        line = sr.ReadLine();
                    }

                    Dictionary<string, DbParameter[]> sqlList = new Dictionary<string, DbParameter[]>();

                    if (!sb.ToString().Trim().Equals(""))
                    {
                        sqlList.Add(sb.ToString(), null);
                    }

                    db.ExecuteNonQuery(sqlList, 60);

                    sr.Close();
                    sr.Dispose();
                }
            }
        }

        /// <summary>
        /// 执行部分退款脚本
        /// </summary>
        /// <param name="db"></param>
        private void UpdatePartReturnSql(MsSqlHelper db)
        {
            string sqlFile = Application.StartupPath + "\\SqlUpdate\\";

            // DbType "1" selects the headquarters partial-refund script, and any other value
            // selects the single-store one.
            if (AppSetting.DbType == "1")
            {
                sqlFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlUpdate", "执行脚本(总部)-部分退款.sql");
            }
            else
            {
                sqlFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlUpdate", "执行脚本(单店)-部分退款.sql");
            }

            StringBuilder sb = new StringBuilder();

            string line = string.Empty;

            if (File.Exists(sqlFile))
            {
                using (StreamReader sr = new StreamReader(sqlFile, Encoding.Default))
                {
                    line = sr.ReadLine();
                    while (line != null)
                    {
                        if (line.Trim().ToLower().Equals("go"))
                        {
                            db.ExecuteNonQuery(sb.ToString(), CommandType.Text);
                            sb = new StringBuilder();
                        }
                        else
                        {
                            if (!line.Trim().StartsWith("--"))
                            {
                                sb.Append("\n").Append(line);
                            }
                        }

                        line = sr.ReadLine();
                    }

                    Dictionary<string, DbParameter[]> sqlList = new Dictionary<string, DbParameter[]>();

                    if (!sb.ToString().Trim().Equals(""))
                    {
                        sqlList.Add(sb.ToString(), null);
                    }

                    db.ExecuteNonQuery(sqlList, 60);


                    sr.Close();
                    sr.Dispose();
                }
            }
        }
        private void UpdateSql(MsSqlHelper db)
        {
            string sqlFile = Application.StartupPath + "\\SqlUpdate\\";

            // A file is named only at headquarters with a product name containing 星食客. Otherwise
            // sqlFile stays the SqlUpdate folder path, File.Exists returns false for a directory,
            // and nothing runs.
            if (AppSetting.DbType == "1" && AppSetting.ProductName.ToLower().Contains("星食客"))
            {
                sqlFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlUpdate", "执行脚本(总部星食客).sql");
            }

            StringBuilder sb = new StringBuilder();

            string line = string.Empty;

            if (File.Exists(sqlFile))
            {
                using (StreamReader sr = new StreamReader(sqlFile, Encoding.Default))
                {
                    line = sr.ReadLine();
                    while (line != null)
                    {
                        if (line.Trim().ToLower().Equals("go"))
                        {
                            db.ExecuteNonQuery(sb.ToString(), CommandType.Text);
                            sb = new StringBuilder();
                        }
                        else
                        {
                            if (!line.Trim().StartsWith("--"))
                            {
                                sb.Append("\n").Append(line);
                            }
                        }

                        line = sr.ReadLine();
                    }

                    Dictionary<string, DbParameter[]> sqlList = new Dictionary<string, DbParameter[]>();

                    if (!sb.ToString().Trim().Equals(""))
                    {
                        sqlList.Add(sb.ToString(), null);
                    }

                    db.ExecuteNonQuery(sqlList, 60);


                    sr.Close();
                    sr.Dispose();
                }
            }
        }

        #endregion

        #region Singleton pattern


        public static DatabaseUpdateTask Current
        {
            // The instance lives in Singleton<DatabaseUpdateTask>.Instance and is created by the
            // first read that finds it null.
            get { return Singleton<DatabaseUpdateTask>.Instance ?? (Singleton<DatabaseUpdateTask>.Instance = new DatabaseUpdateTask()); }
        }
        #endregion
    }
}
