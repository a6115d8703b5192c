/*
 * Holds the POS's process-wide database state: a flag for online versus offline mode, the SQL
 * Server data layer, the SQLite data layer and the two SQLite helpers it was built from.
 * InitLocalDal or SetLocalDal, and InitServDal or SetServerDal, must run before LocalDal and
 * ServerDal are read, because until then they return null. The mode starts offline and changes
 * only through ChangeToLocal and ChangeToServer; CheckDbConnect calls ChangeToLocal when a server
 * probe fails, while CheckReDbConnect only prompts when the server is reachable again and leaves
 * the switch back to the caller. Business classes read IsConnectServer to pick which data layer to
 * use.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Text;
using EVMETOR.Renbenor.Util;
using System.Windows.Forms;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.FOOD.Common;

using System.Data.SQLite;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 数据库连接类
    /// </summary>
    public static  class GConn
    {
        /// <summary>
        ///  POS是否联网
        /// </summary>
        static bool _isConnectServer = false;
        /// <summary>
        /// 本地数据库
        /// </summary>
        static SqliteDal _localDal;
        /// <summary>
        /// 远程数据库
        /// </summary>
        static SqlDal _serverDal;
        /// <summary>
        /// 商品数据库连接字符串
        /// </summary>
        static SqliteHelper _itemSqliteHelper;
        
        /// <summary>
        /// 销售数据库连接字符串
        /// </summary>
        static SqliteHelper _saleSqliteHelper;
        /// <summary>
        /// 单机转联网销售时的提示结果
        /// </summary>
        private static DialogResult _result = DialogResult.OK;

        /// <summary>
        /// POS是否联网
        /// </summary>
        public static bool IsConnectServer
        {
            get
            {
                return _isConnectServer;
            }
        }
        
        /// <summary>
        /// 本地数据库
        /// </summary>
        internal static SqliteDal LocalDal
        {
            get
            {
                return _localDal;
            }
        }

        /// <summary>
        /// 远程数据库
        /// </summary>
        internal static SqlDal ServerDal
        {
            get
            {
                return _serverDal;
            }
        }
        /// <summary>
        /// 单机转联网销售时的提示结果
        /// </summary>
        public static DialogResult DResult
        {
            get { return GConn._result; }
            set { GConn._result = value; }
        }

        /// <summary>
        /// 初始化本地数据库连接字符串
        /// </summary>
        /// <param name="dbPath">数据库文件路径</param>
        /// <returns>本地数据库连接字符串类</returns>
        public static SqliteHelper InitLocalHelper(string dbPath)
        {
            // Example: dbPath "pos.db" gives "Data Source=pos.db;Emulator=True;Encoding=UTF8;";
            // the string is tested before any helper is created, so a failing file throws with its
            // path and no helper is returned.
            string cTest = "Data Source=" + dbPath + ";Emulator=True;Encoding=UTF8;";
            if (!SqliteHelper.TestLite(cTest))
            {
                throw new Exception("本地数据库[" + dbPath + "]连接失败！");
            }
            SqliteHelper cHelper = new SqliteHelper();
            
            cHelper.ConnectString = cTest;
    
            return cHelper;
        }
       
        /// <summary>
        /// 初始化本地数据库
        /// </summary>
        public static void InitLocalDal(string dbPath, string salePath)
        {
            // 初始化商品数据库连接字符串
            _itemSqliteHelper = InitLocalHelper(dbPath);
            // 初始化门店数据库连接字符串
            _saleSqliteHelper = InitLocalHelper(salePath);
            // If the sale database fails its test, the exception leaves _itemSqliteHelper already
            // replaced while _localDal keeps its previous value.
            _localDal = new SqliteDal(_itemSqliteHelper, _saleSqliteHelper);
        }

        /// <summary>
        /// 设置本地数据库
        /// </summary>
        /// <param name="localDal">本地数据库</param>
        public static void SetLocalDal(SqliteDal localDal)
        {
            // The helpers are taken from the supplied data layer so GetLocalItemHelperStr and
            // GetLocalSaleHelperStr describe the same databases LocalDal uses.
            _localDal = localDal;
            _itemSqliteHelper = localDal.GetItemHelper();
            _saleSqliteHelper = localDal.GetSaleHelper();
        }

        /// <summary>
        /// 返回本地数据库
        /// </summary>
        /// <returns></returns>
        public static SqliteDal GetLocalDal()
        {
            return _localDal;
        }
        /// <summary>
        /// 返回本地商品数据库连接字符串
        /// </summary>
        /// <returns></returns>
        public static string GetLocalItemHelperStr()
        {
            if (_itemSqliteHelper == null)
            {
                // Empty before any local initialisation, so callers can detect that state without
                // a null check.
                return string.Empty;
            }
            return _itemSqliteHelper.ConnectString;
        }
        /// <summary>
        /// 返回本地销售数据库连接字符串
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSaleHelperStr()
        {
            if (_saleSqliteHelper == null)
            {
                return string.Empty;
            }
            return _saleSqliteHelper.ConnectString;
        }
        /// <summary>
        /// 初始化服务器数据库
        /// </summary>
        public static void InitServDal()
        {
            _serverDal = new SqlDal();
        }

        /// <summary>
        /// 设置服务器数据库
        /// </summary>
        /// <param name="serverDal">服务器数据库</param>
        public static void SetServerDal(SqlDal serverDal)
        {
            _serverDal = serverDal;
        }
        /// <summary>
        /// 返回服务器数据库
        /// </summary>
        /// <returns></returns>
        public static SqlDal GetSerDal()
        {
            return _serverDal;
        }

        /// <summary>
        /// 更改为单机模式
        /// </summary>
        public static void ChangeToLocal()
        {
            _isConnectServer = false;
        }
        /// <summary>
        /// 更改为联网模式
        /// </summary>
        public static void ChangeToServer()
        {
            _isConnectServer = true;
        }

        /// <summary>
        /// 检测数据库连接
        /// 数据库连接异常转为单机销售方式
        /// </summary>
        /// <returns>是否转为单机模式</returns>
        public static bool CheckDbConnect()
        {
            // 默认值为false
            // 当转为单机时为true
            bool isGoLocal = false;
            // Probes the server only in online mode; offline, it returns false without touching
            // the network.
            if (_isConnectServer && !DBHelper.DbConnect()) 
            {
                // 与服务器连接失败
                // 转为单机销售方式
                MsgBox.Show("与服务器连接失败！系统将自动转为单机销售方式！");
                // From here on every IsConnectServer check sees offline mode until ChangeToServer
                // is called.
                ChangeToLocal();
                isGoLocal = true;
            }
            return isGoLocal;
        }

        /// <summary>
        /// 检查连接是否成功
        /// </summary>
        /// <returns></returns>
        public static bool CheckDbConnect2()
        {
            // Unlike CheckDbConnect, this probes regardless of mode and changes no state.
            if (DBHelper.DbConnect())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检测数据库连接
        /// 数据库连接恢复时提示转为连机销售方式
        /// </summary>
        /// <returns>是否转为连机模式</returns>
        public static bool CheckReDbConnect()
        {
            // 默认值为false
            // 当转为连接模式时为true
            bool isGoLocal = false;
            // Requires offline mode, a successful probe and DResult still OK, so once the user's
            // answer has been stored as something other than OK the prompt is not shown again.
            if (!_isConnectServer && DBHelper.DbConnect()&& DResult == DialogResult.OK) 
            {
                //提示框弹出一次
                DResult = DialogResult.None;
                // DResult is None while the dialog is open, so another check made meanwhile fails
                // the OK test and cannot open a second prompt; the user's answer then decides
                // whether later checks prompt again.
                DResult = MsgBox.Show("与服务器连接恢复！系统将自动转为连机销售方式！");
                
                // Returns true to tell the caller the server is back; the mode flag is still
                // offline at this point.
                isGoLocal = true;
            }
            return isGoLocal;
        }

        /// <summary>
        /// 数据库是否连接
        /// </summary>
        /// <returns>True:是 False:否</returns>
        public static bool DbConnect()
        {
            return DBHelper.DbConnect();
        }
    }
}
