/*
 * Reads and writes menu ordering in the selrofen_u_MenuPosition table, using a local SQLite file
 * or a PostgreSQL connection chosen when the service is constructed. Loading matches stored rows
 * to menus by display name, moves menus without a positive index to the end, then renumbers them 1
 * to n. Saving clears the table and inserts one row per menu through a single ExecuteNonQuery
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Sys;
using System.Data.Common;
using System.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Core.Data;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 菜单位置信息服务实现
    /// </summary>
    public class MenuPositionService : IMenuPositionService
    {
        //数据库操作工具
        private IDatabaseHelper _dbHelper = null;
        public MenuPositionService()
        {
            // A ClientType of "0" selects the SQLite file and its password; any other value uses
            // PostgreSQL.
            if (ClientConfig.Current.ClientType == "0")//如果是单机版
                _dbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            else//联网版，则用pgsql数据库
                _dbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
        }

        /// <summary>
        /// 加载菜单位置信息
        /// </summary>
        /// <param name="menus"></param>
        /// <returns></returns>
        public List<SysMenuModel> LoadMenuPosition(IList<Middleware.Models.Sys.SysMenuModel> menus)
        {
            try
            {
                var table = _dbHelper.ExecuteQueryAsDataTable("SELECT menuname,menuindex FROM selrofen_u_MenuPosition", CommandType.Text);
                if (table != null && table.Rows.Count > 0)
                {
                    table.Select().ToList().ForEach(r => {
                        // The first menu whose DisplayName equals the stored name takes that
                        // index; rows without a matching menu are ignored.
                        var menu = menus.Where(x => x.DisplayName.Equals(r["menuname"].ToString())).FirstOrDefault();
                        if (menu != null)
                            menu.Index = Convert.ToInt32(r["menuindex"]);
                    });
                }
                var nomenus = menus.Where(m => m.Index <= 0);
                if (nomenus != null && nomenus.Count() > 0)
                {
                    // Example: 5 menus, 2 without a positive index, gives m = 3, so those two get
                    // 4 and 5 in input order.
                    var m = menus.Count - nomenus.Count();
                    int n = 1;
                    foreach (var os in nomenus)
                    {
                        os.Index = m + n;
                        n++;
                    }
                }
                // OrderBy is stable, so tied indexes keep input order; renumbering then closes
                // gaps, e.g. indexes 2, 3, 7 become 1, 2, 3.
                menus = menus.OrderBy(m => m.Index).ToList();
                int j = 1;
                foreach (var item in menus)
                {
                    item.Index = j;
                    j++;
                }
                return menus.ToList();
            }
            catch
            {
                // Any exception, including a null DisplayName at the name match, yields an empty
                // list rather than the input menus.
                return new List<SysMenuModel>();
            }
        }

        /// <summary>
        /// The contract's form: the positions are saved as above; nothing in the tree reads the
        /// "more" entry flag back, so it is not stored.
        /// </summary>
        public bool SaveMenuPosition(IList<Middleware.Models.Sys.SysMenuModel> menus, bool isShowMoreItem)
        {
            // The isShowMoreItem flag is unused, so this behaves exactly like the one-argument
            // overload.
            return SaveMenuPosition(menus);
        }

        /// <summary>
        /// 保存菜单位置信息
        /// </summary>
        /// <param name="menus"></param>
        public bool SaveMenuPosition(IList<Middleware.Models.Sys.SysMenuModel> menus)
        {
            try
            {
                var dictCmd = new Dictionary<string, DbParameter[]>();
                // Keys are SQL texts and null means no parameters; two menus with the same name
                // and index build the same INSERT, so Add throws and the method returns false.
                dictCmd.Add("delete from selrofen_u_MenuPosition", null);//先删除已有的
                foreach (var menu in menus)
                {
                    // Single quotes are doubled so the name fits inside the SQL literal; a null
                    // name is stored as an empty string.
                    dictCmd.Add(string.Format("INSERT INTO selrofen_u_MenuPosition(menuname, menuindex) VALUES('{0}', {1})", (menu.DisplayName ?? string.Empty).Replace("'", "''"), menu.Index), null);
                }
                return _dbHelper.ExecuteNonQuery(dictCmd);
            }
            catch (Exception ex)
            {
                // Any failure, from building the commands or from executing them, is logged and
                // reported as false.
                Logger.Error(ex, true);
                return false;
            }
        }
    }
}
