/*
 * Holds the POS client's shared data-access state: a local SQLite layer built from two files (item
 * data and sales data), a server layer, and a flag for whether sales go to the server or run
 * offline. InitLocalDal or SetLocalDal must run before LocalDal or GetLocalItemHelperStr return
 * anything useful, and InitServDal or SetServerDal sets the server layer. ChangeToServer sets the
 * flag and passes the AppInfo settings to DBHelper, while ChangeToLocal only clears the flag. The
 * check methods probe DBHelper.DbConnect and show a message box; CheckDbConnect falls back to
 * offline on failure, and CheckReDbConnect uses DResult as a latch for its recovery prompt.
 */
using System;
using SqliteHelper = EVMETOR.FOOD.DalHelper.SqliteHelper;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.Dal.SqliteDal;
using EVMETOR.Renbenor.Client.POS.Dal.SqlDal;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.Common
{
    public static class GConn
    {
        /// <summary>
        /// Starts false, so the client runs offline until ChangeToServer is called.
        /// </summary>
        private static bool _isConnectServer;

        private static SqliteDal _localDal;
        private static SqlDal _serverDal;

        /// <summary>
        /// Kept beside _localDal so GetLocalItemHelperStr can read the item file's connection
        /// string or path directly; InitLocalDal and SetLocalDal set it together with _localDal.
        /// </summary>
        private static SqliteHelper _itemSqliteHelper;
        private static SqliteHelper _saleSqliteHelper;
       


        public static bool IsConnectServer
        {
            get { return _isConnectServer; }
        }

        internal static SqliteDal LocalDal
        {
            get { return GConn._localDal; }
        }

        internal static SqlDal ServerDal
        {
            get { return GConn._serverDal; }
        }

        /// <summary>
        /// Latch for CheckReDbConnect: it starts as OK, is set to None before the recovery prompt
        /// is shown, and then holds whatever the prompt returned.
        /// </summary>
        public static DialogResult DResult
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
            }
        }


        #region SQLite
        /// <summary>
        /// 初始化本地数据连接
        /// </summary>
        /// <param name="dbPath">数据文件地址</param>
        public static SqliteHelper InitLocalHelper(string dbPath)
        {
            // For dbPath "item.db" this gives "Data Source=item.db;Emulator=True;Encoding=UTF8;",
            // with the path inserted as given and no quoting.
            string connString = "Data Source=" + dbPath + ";Emulator=True;Encoding=UTF8;";

            // The test runs before any helper is built, so on failure the method throws and no
            // helper is returned.
            if (!SqliteHelper.TestLite(connString))
            {
                throw new Exception("本地数据库[" + dbPath + "]连接失败！");
            }

            SqliteHelper helper = new SqliteHelper();
            helper.ConnectString = connString;
            helper.LocalDbPath   = dbPath;

            return helper;
        }

        public static void InitLocalDal(string dbPath, string salePath)
        {
            //商品数据文件
            SqliteHelper itemHelper = InitLocalHelper(dbPath);

            //销售数据文件
            SqliteHelper saleHelper = InitLocalHelper(salePath);

            // If either file fails above, the helpers and _localDal all keep their previous
            // values.
            _localDal = new SqliteDal(itemHelper, saleHelper);
            _itemSqliteHelper = itemHelper;
            _saleSqliteHelper = saleHelper;
        }

        /// <summary>
        /// The helpers are taken from the supplied layer so that GetLocalItemHelperStr reports the
        /// same files that LocalDal uses.
        /// </summary>
        public static void SetLocalDal(SqliteDal localDal)
        {
            _localDal = localDal;
            _itemSqliteHelper = localDal.GetItemHelper();
            _saleSqliteHelper = localDal.GetSaleHelper();
        }

        public static SqliteDal GetLocalDal()
        {
            return _localDal;
        }

        /// <summary>
        /// 获取本地数据库连接串或路径
        /// </summary>
        /// <param name="itemProty"></param>
        /// <returns></returns>
        public static string GetLocalItemHelperStr(ItemDbProty itemProty)
        {
            // Until a local layer has been set, callers get an empty string rather than an
            // exception.
            if (_itemSqliteHelper == null)
            {
                return string.Empty;
            }
            // Only connstr selects the connection string; every other ItemDbProty value returns
            // the file path.
            return itemProty == ItemDbProty.connstr ? _itemSqliteHelper.ConnectString : _itemSqliteHelper.LocalDbPath;
        }
        #endregion


        #region Server
        /// <summary>
        /// 初始化服务器数据连接
        /// </summary>
        public static void InitServDal()
        {
            // Replaces any earlier server layer, including one passed to SetServerDal.
            _serverDal = new SqlDal();
        }

        public static void SetServerDal(SqlDal serverDal)
        {
            _serverDal = serverDal;
        }

        public static SqlDal GetSerDal()
        {
            return _serverDal;
        }
        #endregion


        /// <summary>
        /// 转成本地销售
        /// </summary>
        public static void ChangeToLocal()
        {
            _isConnectServer = false;   //断网销售
        }

        /// <summary>
        /// 转成连接服务器销售
        /// </summary>
        public static void ChangeToServer()
        {
            _isConnectServer = true;
            // Only stores the connection settings in DBHelper; the connection is not tested here.
            DBHelper.SetSqlConn(AppInfo.ServerName, AppInfo.ServerPort, AppInfo.DbName, AppInfo.DbLoginID, AppInfo.DbLoginPwd,AppInfo.AppName);
        }


        /// <summary>
        /// 检查服务器连接，连接失败时转为单机销售
        /// </summary>
        /// <returns></returns>
        public static bool CheckDbConnect()
        {
            bool isChanged = false;

            // Probes only in server mode. It returns true only when it has just switched to
            // offline, and false when already offline or when the server answers.
            if (_isConnectServer && !(DBHelper.DbConnect()))
            {
                MsgBox.Show("与服务器连接失败！系统将自动转为单机销售方式！");
                ChangeToLocal();
                return true;
            }

            return isChanged;
        }

        /// <summary>
        /// 测试服务器连接
        /// </summary>
        /// <returns></returns>
        public static bool CheckDbConnect2()
        {
            // Probes without changing the mode or showing a message.
            if (DBHelper.DbConnect())
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 检查数据是否联机，作某些操作不给予单机销售操作
        /// </summary>
        /// <param name="operateName"></param>
        /// <returns>true:联网，false:断网</returns>
        public static bool CheckDBConnectForOperate(string operateName)
        {
            // Probes whatever the current mode is, so an operation is blocked whenever the server
            // is unreachable, even in server mode.
            if (!(DBHelper.DbConnect()))
            {
                MsgBox.Show("断网情况下，不能进行" + operateName);
                return false;
            }
            return true;
        }

        private static DialogResult _result = DialogResult.OK;

        /// <summary>
        /// 设置连机销售
        /// 当从连接断开后再次连接上后调用
        /// </summary>
        /// <returns></returns>
        public static bool CheckReDbConnect()
        {
            bool isChanged = false;

            // All three must hold: offline mode, the server reachable again, and the latch still
            // at OK.
            if (!_isConnectServer && DBHelper.DbConnect() && DResult == DialogResult.OK)
            {
                // Setting None first makes any call made while the prompt is open fail the OK
                // check. If the user answers anything other than OK, later calls keep returning
                // false until DResult is set back to OK.
                DResult = DialogResult.None;//防止此函数再次被调用
                DResult = MsgBox.Show("与服务器连接恢复！系统将自动转为连机销售方式！");
                // Only reports the recovery; _isConnectServer stays false here.
                return true;
            }

            return isChanged;
        }

        /// <summary>
        /// 测试连接是否正常
        /// </summary>
        /// <returns></returns>
        public static bool DbConnect()
        {
            return DBHelper.DbConnect();
        }
    }
}
