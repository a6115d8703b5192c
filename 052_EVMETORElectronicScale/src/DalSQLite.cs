/*
 * Base class for data-access classes that work on the local SQLite store through one SqlLiteHelper
 * owned by each instance. Callers open the store with dbOpen and close it either with dbClose or
 * by disposing, which does the same.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// sqlite 数据访问基类
    /// </summary>
    public class DalSQLite:IDisposable
    {
        private SqlLiteHelper _dbPosItem = new SqlLiteHelper();
        private string _dbPosItemFileName = Application.StartupPath + @"\item.db";
        public SqlLiteHelper dbPosItem
        {
            get { return _dbPosItem; }
        }

        public void Dispose()
        {
            dbClose();
        }

        public bool dbOpen()
        {
            try
            {
                _dbPosItem.OpenLite();
            }
            catch (System.Data.SQLite.SQLiteException sq)
            {
                // On a failed open the helper is closed before the error is rethrown with a
                // message prefix, so the caller never receives an open helper alongside the
                // exception.
                if (_dbPosItem != null) _dbPosItem.CloseLite();
                throw new Exception("打开本地资料库失败！请联系系统管理员！\r\n"
                    + sq.Message);
            }
            catch (Exception e)
            {
                _dbPosItem.CloseLite();
                throw new Exception("打开本地资料库失败！请联系系统管理员！\r\n"
                   + e.Message);
            }
            return true;
        }

        public void dbClose()
        {
            _dbPosItem.CloseLite();
        }

        public void Chang2OffLine()
        {
        }

        public bool Change2OnLine()
        {
            return false;
        }
    }
}
