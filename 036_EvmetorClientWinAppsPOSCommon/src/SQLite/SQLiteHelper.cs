/*
 * Wraps System.Data.SQLite access to one local database file behind a shared instance. InitFace
 * must run first: it resolves the folder, makes sure it exists and, through InitLocalHelper,
 * stores the connection string that every other method reads. Methods without a transaction open a
 * fresh connection per call and dispose it before returning, except GetReader, which leaves its
 * connection to the returned reader. The params object[] overloads pass through
 * SetSQLiteParameters, which rewrites {0}, {1} placeholders into @parm0, @parm1 names.
 * Transactional overloads run on the connection of a SQLiteTransaction supplied by the caller,
 * while the list overload of ExecuteSql opens its own connection and transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using System.IO;

namespace Evmetor.Client.WinApps.POS.Common.SQLite
{
    /// <summary>
    /// 说明:基于SQLite的本地缓存备份数据库操作
    /// 1、主数据库是服务器上的PostgreSQL，本地缓存数据库是SQLite，两者同构，业务数据中部分关键业务数据通过定时任务作本地缓存
    /// 2、SQLite作为缓存数据库的一个好处是SQLite比较轻量级，占用资源较少，因为POS机作为生产终端，与后台是松耦合关系
    /// 3、SQLite可以与主数据库保持同步，做备份或定时同步，可以逐行记录操作日志
    ///    可以支持以下模式发布：对于生产系统或者小卖场的数据，
    ///    使用sqlite做为Cache层的方式进行使用，将应用层-》数据访问层-》网络传输层-》服务器层-》POSTGERraQ数据库的结
    ///    构-》使用【应用层-》数据访问层-》本地数据小的访问结构-》sqlite数据库】作为网络线程异常中断后的一种补偿发布机制与数据
    ///    缓冲机制的实现，可选项是将sqlite的数据表中的数据通过sql语句insert 到postgreSQL数据库中！值得继续理
    ///    解 的问题：单机器 网络异常 系统异常 的处理。以下为个人设想，仅提供管理者作为参考：
    /// </summary>
    public class SQLiteHelper
    {
        /// <summary>
        /// The instance returned by Instance, built once in the static constructor. The class
        /// declares no constructor, so its implicit public constructor can still create other
        /// instances, each with its own connection string.
        /// </summary>
        private static readonly SQLiteHelper m_sqlitehelper;
        /// <summary>
        /// Full path of the database file, set by InitFace as the folder path followed by
        /// \cloudCY.db.
        /// </summary>
        private string m_path;
        /// <summary>
        /// 基于SQLite的本地缓存备份数据库操作的连接字符串
        /// </summary>
        private string m_connectstring;

        static SQLiteHelper()
        {
            m_sqlitehelper= new SQLiteHelper();
        }
        /// <summary>
        /// Returns the same object on every access. Its connection string stays null until InitFace
        /// has run.
        /// </summary>
        public static SQLiteHelper Instance
        {
            get
            {
                return m_sqlitehelper;
            }
        }
        /// <summary>
        /// 初始化SQLite的数据库连接字符串
        /// </summary>
        /// <param name="dbPath">SQLite数据库文件的物理存储路径，如果不传，则由配置文件的配置项的值来指定物理存储路径</param>
        /// <returns>返回初始化结果是否成功的信息串，若成功则返回空字符串</returns>
        public string InitFace(string dbPath = "")
        {
            // A null or empty dbPath falls back to the configured folder, so InitFace() and
            // InitFace("") resolve the same path.
            if (string.IsNullOrEmpty(dbPath))
            {
                //不传物理路径，则由配置文件的配置项的值来指定物理存储路径
                dbPath = SysConnection.GetSQLiteConnectionSQLStr();
            }

            // dbPath is treated as a folder, not a file, and it is created when absent,
            // intermediate folders included. A failure while creating it throws out of InitFace
            // instead of coming back as the result string.
            if (!Directory.Exists(dbPath))
            {
                Directory.CreateDirectory(dbPath);
            }
            // With dbPath D:\Data the database file becomes D:\Data\cloudCY.db.
            m_path = dbPath + @"\cloudCY.db";
            // Returns an empty string on success. A failed test connection returns a message but
            // still leaves the connection string set.
            return this.InitLocalHelper();
        }       
        /// <summary>
        /// SELECT场景下执行SQL语句的类方法
        /// 返回类型是DataTable
        /// 1 一般用于单个数据或小批量数据的查询，数据量大不适用
        /// 2 不带参数
        /// </summary>
        /// <param name="strSql">SELECT查询语句，不带参数，参考调用实例</param>
        /// <returns>返回DataTable</returns>
        public DataTable GetData(string strSql)
        {
            // The cast sends the call to the SQLiteParameter[] overload with no parameters, so the
            // SQL text is used without any placeholder rewriting.
            return GetData(strSql, (SQLiteParameter[])null);
        }
        /// <summary>
        /// SELECT场景下执行SQL语句的类方法
        /// 返回类型是DataTable
        /// 1 一般用于单个数据或小批量数据的查询，数据量大不适用
        /// 2 带参数
        /// 3 如果没有参数，请使用GetData(string strSql)方法
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，参考调用实例</param>
        /// <param name="parms">参数，参考调用实例</param>
        /// <returns>返回DataTable</returns>
        public DataTable GetData(string strSql, params object[] parms)
        {
            // For example, GetData("select * from T where a={0} and b={1}", 5, "x") runs "select *
            // from T where a=@parm0 and b=@parm1" with the values 5 and "x" bound.
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref strSql, parms);
            return GetData(strSql, cmdParams);
        }
        /// <summary>
        /// SELECT场景下执行SQL语句的类方法
        /// 返回类型是DataTable
        /// 1 一般用于单个数据或小批量数据的查询，数据量大不适用
        /// 2 带参数传入cmdParams为SQLiteParameter[]
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，strSql必须符合sqlite语句形式，参考调用实例;格式如Select공항 from 공항 Where 备注=@备注</param>
        /// <param name="cmdParams">使用@作为字段前缀且实例化SQLiteParameter的参数数组，Value[i]参数值设置类型必须与数据库字段类型完全相符，参考调用实例;格式如 new SQLiteParameter(“@备注”，"checkin")</param>
        /// <returns>返回DataTable</returns>
        public DataTable GetData(string strSql, SQLiteParameter[] cmdParams)
        {
            // Each call uses its own connection, which the using block closes whether Fill
            // succeeds or throws.
            using (var connection = new SQLiteConnection(this.m_connectstring))
            {
                try
                {
                    var cmd = new SQLiteCommand(strSql, connection);
                    SetSQLiteParametersForCommand(cmd, cmdParams);
                    connection.Open();
                    var dt = new DataTable();
                    var da = new SQLiteDataAdapter(cmd);
                    // Fill loads every result row into memory, which is why the summary limits
                    // this method to small results.
                    da.Fill(dt);
                    return dt;
                }
                catch (SQLiteException e)
                {
                    // Only a SQLiteException is rewrapped, as a plain Exception that carries just
                    // its message. Exceptions of other types pass through unchanged.
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// 处理SQL语句及其参数类
        /// </summary>
        /// <param name="sql">待处理的源SQL语句</param>
        /// <param name="objs">所有参数值数组</param>
        /// <returns>返回处理以后的SQL语句</returns>
        private SQLiteParameter[] SetSQLiteParameters(ref string sql, params object[] objs)
        {
            // When no values are passed, no parameter array is returned and the SQL is left
            // untouched, including any literal {0} it contains.
            if (objs == null || objs.Length == 0) return null;

            // At least {0} must appear when values are passed. Higher indexes are not checked
            // here, and a placeholder above the last value's index makes string.Format throw
            // FormatException. Because the text goes through string.Format, any literal brace in
            // the SQL must be doubled.
            if (sql.IndexOf("{0}") < 0) throw new Exception("语句中无可匹配参数的位置!");

            var parmList = new List<SQLiteParameter>();
            var atParmList = new List<string>();
            for (var i = 0; i < objs.Length; i++)
            {
                // Values are named by position, so the third value always binds as @parm2. A
                // placeholder used twice in the SQL refers to the same value both times.
                string atVar = string.Format("@parm{0}", i);
                var p = new SQLiteParameter(atVar, objs[i]);
                parmList.Add(p);
                atParmList.Add(atVar);
            }
            // sql is passed by ref, so the caller's variable already holds the rewritten text when
            // it builds the command.
            sql = string.Format(sql, atParmList.ToArray());
            return parmList.ToArray();
        }

        private void SetSQLiteParametersForCommand(SQLiteCommand cmd, SQLiteParameter[] cmdParms)
        {
            // A null or empty array leaves the command without parameters.
            if (cmdParms == null || cmdParms.Length == 0) return;
            foreach (SQLiteParameter param in cmdParms)
            {
                //处理被设置为Value=NULL的输入参数字段
                if (param.Value == null)
                {
                    // This changes the caller's SQLiteParameter object itself, so the same object
                    // keeps DBNull.Value in any later use.
                    param.Value = DBNull.Value; 
                }
                cmd.Parameters.Add(param);
            }
        }

        /// <summary>
        /// SELECT场景下执行SQL语句的类方法
        /// 返回类型是SQLiteDataReader
        /// 1 一般用于大批量数据的查询
        /// 2 不带参数
        /// </summary>
        /// <param name="strSql">SELECT查询语句，不带参数，参考调用实例</param>
        /// <returns>返回SQLiteDataReader</returns>
        public SQLiteDataReader GetReader(string strSql)
        {
            // The cast sends the call to the SQLiteParameter[] overload with no parameters.
            return GetReader(strSql, (SQLiteParameter[])null);
        }

        /// <summary>
        /// SELECT场景下执行SQL语句的类方法
        /// 返回类型是SQLiteDataReader
        /// 1 一般用于大批量数据的查询
        /// 2 带参数
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，参考调用实例</param>
        /// <param name="parms">参数，参考调用实例</param>
        /// <returns>返回SQLiteDataReader</returns>
        public SQLiteDataReader GetReader(string strSql, params object[] parms)
        {
            // Placeholders are rewritten exactly as in GetData, for example {0} becomes @parm0.
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref strSql, parms);
            return GetReader(strSql, cmdParams);
        }

        /// <summary>
        /// SELECT场景下执行SQL语句的类方法
        /// 返回类型是SQLiteReader
        /// 1 一般用于大批量数据的查询
        /// 2 带参数传入cmdParms为SQLiteParameter[]
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，strSql必须符合sqlite语句形式，参考调用实例;格式如Select공항 from 공항 Where 备注=@备注</param>
        /// <param name="cmdParms">使用@作为字段前缀且实例化SQLiteParameter的参数数组，Value[i]参数值设置类型必须与数据库字段类型完全相符，参考调用实例;格式如 new SQLiteParameter(“@备注”，"checkin")</param>
        /// <returns>返回SQLiteDataReader</returns>
        public SQLiteDataReader GetReader(string strSql, params SQLiteParameter[] cmdParms)
        {
            // The connection stays open for the returned reader and is closed when the reader is
            // closed.
            var connection = new SQLiteConnection(m_connectstring);
            {
                try
                {
                    var cmd = new SQLiteCommand(strSql, connection);
                    SetSQLiteParametersForCommand(cmd, cmdParms);
                    connection.Open();
                    // Called with CommandBehavior.CloseConnection; the comment below gives the
                    // reasoning.
                    var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    //不能在这里调用Close()方法关闭数据库连接
                    //原因是在关闭SqlConnection对象的同时，SqlDataReader也会被关闭
                    //在仅使用SqlDataReader单个对象的场景下非常方便，但是如果是SqlDataReader多个对象则会出现问题
                    //一般通过传入CommandBehavior.CloseConnection参数给ExecuteReader()方法来解决这个问题
                    cmd.Parameters.Clear();
                    // The reader reaches the caller with its connection still open.
                    return reader;
                }
                catch (SQLiteException e)
                {
                    // The connection is disposed here because no reader exists to close it. The
                    // exception is then rewrapped with only its message.
                    connection.Dispose();
                    throw new Exception(e.Message);
                }
            }
        }
        /// <summary>
        /// INSERT 、DELETE、UPDATE等写的操作场景下执行SQL语句的类方法
        /// 返回类型是int
        /// 1 划分症状一般是插入、删除、修改等场景
        /// 2 不带参数
        /// </summary>
        /// <param name="strSql">INSERT 、DELETE、UPDATE等写的操作语句，参考调用实例</param>
        /// <returns>返回int</returns>
        public int ExecuteSql(string strSql)
        {
            // Runs the text with no parameter binding and returns the count that ExecuteNonQuery
            // reports for the statement.
            using (var connection = new SQLiteConnection(m_connectstring))
            {
                try
                {
                    var command = new SQLiteCommand(strSql, connection);
                    connection.Open();
                    int rows = command.ExecuteNonQuery();
                    return rows;
                }
                catch (SQLiteException e)
                {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// INSERT 、DELETE、UPDATE等写的操作场景下执行SQL语句的类方法
        /// 返回类型是int
        /// 1 划分症状一般是插入、删除、修改等场景
        /// 2 带参数
        /// 3 如果没有参数，请使用ExecuteSql(string strSql)方法
        /// </summary>
        /// <param name="strSql">带参数的INSERT 、DELETE、UPDATE等写的操作语句，参考调用实例</param>
        /// <param name="parms">参数，参考调用实例</param>
        /// <returns>返回int</returns>
        public int ExecuteSql(string strSql, params object[] parms)
        {
            // Placeholders are rewritten into @parm names before the array overload runs the
            // statement.
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref strSql, parms);
            return ExecuteSql(strSql, cmdParams);
        }
        /// <summary>
        /// INSERT 、DELETE、UPDATE等写的操作场景下执行SQL语句的类方法
        /// 返回类型是int
        /// 1 划分症状一般是插入、删除、修改等场景
        /// 2 带参数传入cmdParams为SQLiteParameter[]
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，strSql必须符合sqlite语句形式，参考调用实例;格式如Select공항 from 공항 Where 备注=@备注</param>
        /// <param name="cmdParams">使用@作为字段前缀且实例化SQLiteParameter的参数数组，Value[i]参数值设置类型必须与数据库字段类型完全相符，参考调用实例;格式如 new SQLiteParameter(“@备注”，"checkin")</param>
        /// <returns>返回int</returns>
        public int ExecuteSql(string strSql, SQLiteParameter[] cmdParams)
        {
            using (var connection = new SQLiteConnection(m_connectstring))
            {
                try
                {
                    var cmd = new SQLiteCommand(strSql, connection);
                    SetSQLiteParametersForCommand(cmd, cmdParams);
                    connection.Open();
                    var rows = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    return rows;
                }
                catch (SQLiteException e)
                {
                    throw new Exception(e.Message);
                }
            }
        }
        /// <summary>
        /// 查询首行首列整数值场景下执行SQL语句的类方法
        /// 返回类型是int
        /// 带参数
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，strSql必须符合sqlite语句形式，参考调用实例;格式如Select公司åç§° from 公司 Where 地区别=@地区别</param>
        /// <param name="parms">使用@作为字段前缀且实例化SQLiteParameter的参数数组，Value[i]参数值设置类型必须与数据库字段类型完全相符，参考调用实例;格式如 new SQLiteParameter(“@地区别”，"checkin")</param>
        /// <returns>返回int</returns>
        public int ScalarSql(string strSql, params object[] parms)
        {
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref strSql, parms);
            return ScalarSql(strSql, cmdParams);
        }
        /// <summary>
        /// 查询首行首列整数值场景下执行SQL语句的类方法
        /// 返回类型是int
        /// 带参数传入cmdParams为SQLiteParameter[]
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，strSql必须符合sqlite语句形式，参考调用实例;格式如Select公司åç§° from 公司 Where 地区别=@地区别</param>
        /// <param name="cmdParams">使用@作为字段前缀且实例化SQLiteParameter的参数数组，Value[i]参数值设置类型必须与数据库字段类型完全相符，参考调用实例;格式如 new SQLiteParameter(“@地区别”，"checkin")</param>
        /// <returns>返回int</returns>
        public int ScalarSql(string strSql, SQLiteParameter[] cmdParams)
        {
            using (var connection = new SQLiteConnection(m_connectstring))
            {
                try
                {
                    var cmd = new SQLiteCommand(strSql, connection);
                    SetSQLiteParametersForCommand(cmd, cmdParams);
                    connection.Open();
                    var obj = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    // Both a query with no rows (null) and a NULL cell (DBNull) map to 0, so a 0
                    // result cannot tell "no row" apart from a real zero.
                    if (obj == null || obj == DBNull.Value)
                    {
                        return 0;
                    }
                    else
                    {
                        // Convert.ToInt32 turns a COUNT(*) result of 7L into 7. A value above
                        // int.MaxValue throws OverflowException and a non-numeric string throws
                        // FormatException; neither is a SQLiteException, so both escape without
                        // being rewrapped.
                        return Convert.ToInt32(obj);
                    }
                }
                catch (SQLiteException e)
                {
                    throw new Exception(e.Message);
                }
            }
        }
        /// <summary>
        /// SELECT场景精确查询特殊的某些字段的值场景下执行SQL语句的类方法
        /// 返回类型是Object
        /// 不带参数
        /// </summary>
        /// <param name="strSql">SELECT查询语句，不带参数，参考调用实例;格式如Select Count(*) from 学校</param>
        /// <returns>返回Object</returns>
        public object GetSingle(string strSql)
        {
            // The cast sends the call to the SQLiteParameter[] overload with no parameters.
            return GetSingle(strSql, (SQLiteParameter[])null);
        }
        /// <summary>
        /// SELECT场景精确查询特殊的某些字段的值场景下执行SQL语句的类方法
        /// 返回类型是Object
        /// 带参数
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，strSql必须符合sqlite语句形式，参考调用实例;格式如Select Count(*) from 学校 Where 地区=@地区</param>
        /// <param name="parms">使用@作为字段前缀且实例化SQLiteParameter的参数数组，Value[i]参数值设置类型必须与数据库字段类型完全相符，参考调用实例;格式如 new SQLiteParameter(“@地区”，"checkin")</param>
        /// <returns>返回Object</returns>
        public object GetSingle(string strSql, params object[] parms)
        {
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref strSql, parms);
            return GetSingle(strSql, cmdParams);
        }

        /// <summary>
        /// SELECT场景精确查询特殊的某些字段的值场景下执行SQL语句的类方法
        /// 返回类型是Object
        /// 带参数cmdparams为SQLiteParameter[]
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，strSql必须符合sqlite语句形式，参考调用实例;格式如Select Count(*) from 学校 Where 地区=@地区</param>
        /// <param name="cmdParams">使用@作为字段前缀且实例化SQLiteParameter的参数数组，Value[i]参数值设置类型必须与数据库字段类型完全相符，参考调用实例;格式如 new SQLiteParameter(“@地区”，"checkin")</param>
        /// <returns>返回Object</returns>
        public object GetSingle(string strSql, SQLiteParameter[] cmdParams)
        {
            using (var connection = new SQLiteConnection(m_connectstring))
            {
                try
                {
                    var cmd = new SQLiteCommand(strSql, connection);
                    SetSQLiteParametersForCommand(cmd, cmdParams);
                    connection.Open();
                    // Returns the raw first column of the first row: null when there is no row,
                    // and DBNull.Value when that cell is NULL. SQLite integers arrive as Int64.
                    return cmd.ExecuteScalar();
                }
                catch (SQLiteException e)
                {
                    throw new Exception(e.Message);
                }
            }
        }
        /// <summary>
        /// SELECT场景精确查询，指定起始行数（为0表示忽略）和行数下执行SQL查询语句的类方法
        /// 返回类型是DataTable
        /// 带参数
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，strSql必须符合sqlite语句形式，参考调用实例;格式如Select Count(*) from 工作经历 Where 离职原因=@离职原因</param>
        /// <param name="startRecord">起始行数</param>
        /// <param name="maxRecord">查询的行数</param>
        /// <param name="parms">使用@作为字段前缀且实例化SQLiteParameter的参数数组，Value[i]参数值设置类型必须与数据库字段类型完全相符，参考调用实例;格式如 new SQLiteParameter(“@离职原因”，"checkin")</param>
        /// <returns>返回DataTable</returns>
        public DataTable FindByPaging(string strSql, int startRecord, int maxRecord, params object[] parms)
        {
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref strSql, parms);
            // The argument order differs between overloads: the object[] overload takes
            // startRecord and maxRecord before the values, while the array overload takes them
            // after the parameters.
            return FindByPaging(strSql, cmdParams, startRecord, maxRecord);
        }
        /// <summary>
        /// SELECT场景精确查询，指定起始行数（为0表示忽略）和行数下执行SQL查询语句的类方法
        /// 返回类型是DataTable
        /// 带参数
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，strSql必须符合sqlite语句形式，参考调用实例;格式如Select Count(*) from 工作经历 Where 离职原因=@离职原因</param>
        /// <param name="cmdParams">使用@作为字段前缀且实例化SQLiteParameter的参数数组，Value[i]参数值设置类型必须与数据库字段类型完全相符，参考调用实例;格式如 new SQLiteParameter(“@离职原因”，"checkin")</param>
        /// <param name="startRecord">起始行数</param>
        /// <param name="maxRecord">查询的行数</param>
        /// <returns>返回DataTable</returns>
        public DataTable FindByPaging(string strSql, SQLiteParameter[] cmdParams, int startRecord, int maxRecord)
        {
            using (var connection = new SQLiteConnection(m_connectstring))
            {
                try
                {
                    // Appends SQLite's "LIMIT offset,count" form, so startRecord is the number of
                    // rows skipped and maxRecord is the row count. For example, 20 and 10 return
                    // rows 21 to 30, and a maxRecord of -1 returns all remaining rows. The base
                    // SQL must not already contain a LIMIT clause.
                    var cmd = new SQLiteCommand(strSql + " LIMIT " + startRecord + "," + maxRecord, connection);
                    SetSQLiteParametersForCommand(cmd, cmdParams);
                    connection.Open();
                    var dt = new DataTable();
                    var da = new SQLiteDataAdapter(cmd);
                    da.Fill(dt);
                    return dt;
                }
                catch (SQLiteException e)
                {
                    throw new Exception(e.Message);
                }
            }
        }
        /// <summary>
        /// 带事务BeginTransaction的场景下创建SQLite连接对象
        /// 一个连接对应一个会话
        /// 一个会话支持多个事物
        /// </summary>
        /// <returns>返回带事务的SQLite连接对象</returns>
        public SQLiteTransaction BeginSQLTrans()
        {
            // 建立链接
            var connection = new SQLiteConnection(m_connectstring);
            // The connection opened here can be reached only through the returned transaction's
            // Connection property. The caller must dispose both the transaction and the
            // connection, as WithSqliteTrans does.
            connection.Open();
            //在指定的数据库连接上开启一个事务
            return connection.BeginTransaction();
        }

        /// <summary>
        /// 事物提交时操作数据库的委托事件声明
        /// </summary>
        /// <param name="tran">SQLiteTransaction的实例</param>
        public delegate void ExecuteSqlAction(SQLiteTransaction tran);

        /// <summary>
        /// 带事物处理的数据库提交函数
        /// 使用此事务最重要的是实现一个ExecuteSqlAction类型（这个代表你需要执行sql语句列表）的方法，并以委托的方式传给该事物方法
        /// 但凡在此事务方法中抛出了异常，都将回滚事务；没有捕获到异常则提交事务
        /// Trans：事物提交委托的实例
        /// </summary>
        public void WithSqliteTrans(ExecuteSqlAction action)
        {
            // The action runs on the connection opened in BeginSQLTrans. That connection is
            // disposed here together with the transaction.
            using (SQLiteTransaction tran = BeginSQLTrans())
            {
                // The connection is captured before the action runs, so the finally block can
                // dispose it whatever state the transaction is in afterwards.
                var connection = tran.Connection;
                try
                {
                    // An exception from the action, or from Commit itself, leads to Rollback and
                    // is then rethrown by the bare throw with its stack intact.
                    action(tran);
                    tran.Commit();
                }
                catch
                {
                    tran.Rollback();
                    throw;
                }
                finally
                {
                    tran.Dispose();
                    connection.Dispose();
                }
            }
        }
        /// <summary>
        /// 带事物处理的执行SQL语句的类方法的参数构造类
        /// 返回类型是int
        /// 1 不带参数
        /// </summary>
        /// <param name="strSql">执行SQL语句</param>
        /// <param name="trans">SQLiteTransaction</param>
        /// <returns>返回int</returns>
        public int ExecuteSql(string strSql, SQLiteTransaction trans)
        {
            // The cast picks the overload that takes a parameter array. The statement runs on the
            // transaction's connection, so nothing is opened or closed here.
            return ExecuteSql(strSql, (SQLiteParameter[])null, trans);
        }
        /// <summary>
        /// 带事物处理的执行SQL语句的类方法的参数构造类
        /// 返回类型是int
        /// 1 带参数
        /// </summary>
        /// <param name="strSql">执行SQL语句</param>
        /// <param name="trans">SQLiteTransaction</param>
        /// <param name="parms">参数</param>
        /// <returns>返回int</returns>
        public int ExecuteSql(string strSql, SQLiteTransaction trans, params object[] parms)
        {
            // Placeholders are rewritten into @parm names, and the statement then runs inside the
            // caller's transaction.
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref strSql, parms);
            return ExecuteSql(strSql, cmdParams, trans);
        }
        /// <summary>
        /// INSERT 、DELETE、UPDATE等写的操作场景下执行SQL语句的类方法
        /// 返回类型是int
        /// 1 划分症状一般是插入、删除、修改等场景
        /// 2 带参数传入cmdParams为SQLiteParameter[]
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，strSql必须符合sqlite语句形式，参考调用实例;格式如Select공항 from 공항 Where 备注=@备注</param>
        /// <param name="cmdParams">使用@作为字段前缀且实例化SQLiteParameter的参数数组，Value[i]参数值设置类型必须与数据库字段类型完全相符，参考调用实例;格式如 new SQLiteParameter(“@备注”，"checkin")</param>
        /// <returns>返回int</returns>
        public int ExecuteSql(string strSql, SQLiteParameter[] cmdParams, SQLiteTransaction trans)
        {
            int rows = 0;

            // The command runs on the transaction's own connection, so its changes are committed
            // or rolled back with that transaction. Disposing the command leaves the connection
            // open for the caller.
            using (var command = new SQLiteCommand(strSql, trans.Connection))
            {
                try
                {
                    // Parameters are added as passed, without the null-to-DBNull replacement done
                    // by SetSQLiteParametersForCommand.
                    if (cmdParams != null)
                    {
                        foreach (SQLiteParameter parameter in cmdParams)
                        {
                            command.Parameters.Add(parameter);
                        }
                    }
                    if (trans != null) command.Transaction = trans;
                    rows = command.ExecuteNonQuery();
                }
                catch (SQLiteException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return rows;
        }
        /// <summary>
        /// 带事物处理的INSERT 、DELETE、UPDATE等增删改执行SQL语句的类方法
        /// 返回类型是int
        /// 1 带参数
        /// </summary>
        /// <param name="strSql">执行SQL语句，参考调用实例</param>
        /// <param name="trans">SQLiteTransaction</param>
        /// <param name="parms">参数，参考调用实例</param>
        /// <returns>返回int</returns>
        public int ExecuteSqlNew(string strSql, SQLiteTransaction trans, params object[] parms)
        {
            // Works like the transactional ExecuteSql, except that parameters go through
            // SetSQLiteParametersForCommand, so null values bind as DBNull.
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref strSql, parms);
            int rows = 0;
            using (var command = new SQLiteCommand(strSql, trans.Connection))
            {
                try
                {
                    if (cmdParams != null)
                    {
                        SetSQLiteParametersForCommand(command, cmdParams);
                    }
                    if (trans != null) command.Transaction = trans;
                    rows = command.ExecuteNonQuery();
                }
                catch (SQLiteException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return rows;
        }
        /// <summary>
        /// 带事物处理的SELECT场景下执行SQL语句的类方法
        /// 返回类型是DataTable
        /// 1 一般用于小批量数据的查询
        /// 2 带参数
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，参考调用实例</param>
        /// <param name="trans">SQLiteTransaction</param>
        /// <param name="parms">参数，参考调用实例</param>
        /// <returns>返回DataTable</returns>
        public DataTable GetDataNew(string strSql, SQLiteTransaction trans, params object[] parms)
        {
            SQLiteParameter[] cmdParams = SetSQLiteParameters(ref strSql, parms);

            // Placeholders are rewritten into @parm names before the query runs inside the
            // transaction.
            return GetDataNew(strSql, trans, cmdParams);
        }
        /// <summary>
        /// 带事物处理的SELECT场景下执行SQL语句的类方法
        /// 返回类型是DataTable
        /// 1 一般用于带参数的小批量数据的查询
        /// 2带参数传入cmdParams为SQLiteParameter[]
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，strSql必须符合sqlite语句形式，参考调用实例;如：Select公司åç§° from 公司 Where 地区别=@地区别</param>
        /// <param name="trans">SQLiteTransaction</param>
        /// <param name="cmdParams">使用@作为字段前缀且实例化SQLiteParameter的参数数组，Value[i]参数值设置类型必须与数据库字段类型完全相符，参考调用实例;格式如 new SQLiteParameter(“@地区别”，"checkin")</param>
        /// <returns>返回DataTable</returns>
        public DataTable GetDataNew(string strSql, SQLiteTransaction trans, SQLiteParameter[] cmdParams)
        {
            using (var command = new SQLiteCommand(strSql, trans.Connection))
            {
                try
                {
                    SetSQLiteParametersForCommand(command, cmdParams);
                    if (trans != null) command.Transaction = trans;
                    var dt = new DataTable();
                    // Fill runs on the transaction's connection, so it sees rows that this
                    // transaction has written but not yet committed.
                    var da = new SQLiteDataAdapter(command);
                    da.Fill(dt);
                    return dt;
                }
                catch (SQLiteException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 带事物处理的批量通用增删改执行SQL语句的类方法
        /// 返回类型是int
        /// 1 执行增删改的sql语句列表，以List<SQLiteTranParm>业务实体类的结构形式传入
        /// 2 带参数
        /// </summary>
        /// <param name="lstSqliteParam">执行增删改的sql语句列表</param>
        /// <returns>返回int</returns>
        public int ExecuteSql(List<SQLiteTranParm> lstSqliteParam)
        {
            // A null or empty list returns 1 without touching the database. Every successful run
            // also returns 1, so the result is not a row count.
            if (lstSqliteParam == null || lstSqliteParam.Count <= 0)
            {
                return 1;
            }

            SQLiteConnection connection = null; 
            SQLiteTransaction tran = null;
            try
            {
                connection = new SQLiteConnection(this.m_connectstring);
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                // All entries share one transaction, so either every entry is applied or, after
                // the first failure, the whole transaction is rolled back.
                tran = connection.BeginTransaction();
                using (var command = new SQLiteCommand())
                {
                    command.Connection = connection;
                    foreach (SQLiteTranParm sqliteParam in lstSqliteParam)
                    {
                        // One command object is reused for every entry. CommandText is replaced
                        // and Parameters are cleared after each execution, so each entry binds
                        // only its own parameters.
                        command.CommandText = sqliteParam.CommandText;
                        command.Transaction = tran;
                        // An entry whose SqlParam is null runs its text without parameters.
                        if (sqliteParam.SqlParam != null)
                        {
                            foreach (SQLiteParameter parameter in sqliteParam.SqlParam)
                            {
                                command.Parameters.Add(parameter);
                            }
                        }
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                    }
                }
                tran.Commit();
            }
            catch (InvalidOperationException ex)
            {
                // Rollback is attempted only once BeginTransaction has returned. A failure while
                // opening the connection reaches the finally block with no transaction.
                if (tran != null && connection != null)
                {
                    tran.Rollback();
                }
                throw ex;
            }
            catch (SQLiteException ex)
            {
                if (tran != null && connection != null)
                {
                    tran.Rollback();
                }
                throw ex;
            }
            catch (Exception ex)
            {
                if (tran != null && connection != null)
                {
                    tran.Rollback();
                }
                throw ex;
            }
            finally
            {
                // Close runs on every exit from the try block, whether after the commit or after a
                // rollback.
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }

            return 1;
        }

        /// <summary>
        /// 带事物处理的精确查询SELECT场景下执行SQL语句的类方法
        /// 返回类型是Object
        /// 1 一般用于精确查询SELECT场景下执行SQL语句
        /// 2 带参数
        /// </summary>
        /// <param name="strSql">带参数的SELECT查询语句，strSql必须符合sqlite语句形式，参考调用实例;格式如Select공항 from 공항 Where 대합실연령대=@대합실연령대</param>
        /// <param name="trans">SQLiteTransaction</param>
        /// <param name="cmdParams">使用@作为字段前缀且实例化SQLiteParameter的参数数组，Value[i]参数值设置类型必须与数据库字段类型完全相符，参考调用实例;格式如 new SQLiteParameter(“@대합실연령대”，"checkin")</param>
        /// <returns>返回Object</returns>
        public object GetSingle(string strSql, SQLiteTransaction trans, SQLiteParameter[] cmdParams)
        {
            using (var command = new SQLiteCommand(strSql, trans.Connection))
            {
                try
                {
                    if (cmdParams != null)
                    {
                        foreach (SQLiteParameter parameter in cmdParams)
                        {
                            command.Parameters.Add(parameter);
                        }
                    }
                    // Unlike the other transactional methods, this one rewraps a SQLiteException
                    // as a plain Exception that carries only its message.
                    if (trans != null) command.Transaction = trans;
                    return command.ExecuteScalar();
                }
                catch (SQLiteException e)
                {
                    throw new Exception(e.Message);
                }
            }
        }
        /// <summary>
        /// 初始化SQLite的数据库连接字符串
        /// </summary>
        /// <returns>若成功则返回空字符串</returns>
        private string InitLocalHelper()
        {
            // Starts as the empty string, which InitFace returns as the success value.
            var infor = "";

            // The connection string points at m_path and adds Emulator and Encoding options. It is
            // stored whether or not the test connection opens.
            try
            {
                //建立数据库连接字符串
                string Datasource = "Data Source=" + m_path + ";Emulator=True;Encoding=UTF8";

                //数据库连接测试
                if (!this.TestLite(Datasource))
                {
                    // The message names the file path. m_connectstring is still assigned on the
                    // next line, so later calls try the same string again.
                    infor = "本地数据库[" + this.m_path + "]连接失败！";
                }
                this.m_connectstring = Datasource;
            }
            catch (Exception exp)
            {
                // Reached only when building or testing the string throws. In that case
                // m_connectstring keeps its previous value.
                infor = "SQLite初始化失败:" + exp.Message;
            }
            return infor;
        }
        /// <summary>
        /// SQLite数据库测试连接
        /// </summary>
        /// <param name="strConn"></param>
        /// <returns></returns>
        public bool TestLite(string strConn)
        {
            try
            {
                // With default settings, opening a connection creates the database file when it is
                // missing, so on a new folder this test also creates the file.
                using (var connection = new SQLiteConnection(strConn))
                {
                    connection.Open();

                    if (connection.State != ConnectionState.Open)
                    { return false;  }
                    else
                    { return true;  }
                }
            }
            catch (Exception)
            {
                // Any exception from the constructor or from Open, such as one caused by a
                // malformed connection string, gives false instead of propagating.
                return false;
            }
        }
    }
}
