/*
 * Returns dish lists and the dish series/type tree by querying PostgreSQL or SQLite directly,
 * through an IDatabaseHelper chosen once in the constructor from ClientConfig.Current.IsSqlite.
 * GetLoaclDish builds its SQL step by step from its filters and binds values through
 * CreateParameter, whose provider must match the helper's. The two tree queries each return one
 * flat table, whose ParentNo column links types to series.
 */
using Npgsql;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.PGSQLServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 外卖点菜服务实现类
    /// </summary>
    public class TakeAwayDishSelectService : ITakeAwayDishSelectService
    {
        private IDatabaseHelper _dbHelper = null;

        public TakeAwayDishSelectService()
        {
            // The provider is fixed for the life of the instance, but CreateParameter reads the
            // flag again on each call. The two agree only while the setting stays unchanged.
            if (!ClientConfig.Current.IsSqlite)
            {
                _dbHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);
            }
            else
            {
                _dbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
        }

        /// <summary>
        /// 获取所有的菜品
        /// </summary>
        /// <param name="level">类别</param>
        /// <param name="serino">系列号</param>
        /// <param name="dishNameOrNo">菜品名称或者简拼</param>
        /// <param name="type">菜品类型：MtT-套餐</param>
        public DataTable GetLoaclDish(int level, string serino, string dishNameOrNo, string type, string branchNo)
        {
            // string.Format gets no arguments here but still parses braces, so a literal { or }
            // added to this text would throw. 'Where 1=1' lets every optional filter below start
            // with ' and'.
            string strSql = string.Format(@"SELECT  a.ch_dishno ,
                                       a.vch_dishname ,
                                       a.vch_spell ,
                                       ifnull(a.vch_spec,'') as vch_spec ,
                                       b.vch_seriesname as seriesname,
                                       c.vch_typename as typename
                               FROM    v_bt_dish a
                                       LEFT JOIN selrofen_bt_dish_series AS b ON a.ch_seriesno = b.ch_seriesno
                                       LEFT JOIN selrofen_bt_dish_type AS c ON a.ch_typeno = c.ch_typeno
                               Where 1=1   ");
            List<DbParameter> parameters = new List<DbParameter>();

            // 'MtT' limits the result to set dishes (ch_suitflag 'Y'); any other type adds no
            // filter.
            if (type == "MtT")
            {
                strSql += @"  and a.ch_suitflag='Y'  ";
            }

            // Level 1 filters by series and level 2 by type, both using the same serino value; any
            // other level adds no category filter.
            if (level == 1)
            {
                strSql = strSql + @" and trim(b.ch_seriesno) = @serino";
                parameters.Add(CreateParameter("@serino", serino ?? ""));
            }
            else if (level == 2)
            {
                strSql = strSql + @" and trim(c.ch_typeno) = @serino";
                parameters.Add(CreateParameter("@serino", serino ?? ""));
            }
            // A null keyword also passes this test and becomes the pattern '%%'. The single
            // @keyword parameter is matched against dish number, name, spell and spec.
            if (dishNameOrNo != "")
            {
                strSql += " and  (trim(a.ch_dishno) LIKE @keyword OR trim(a.vch_dishname) LIKE @keyword OR trim(a.vch_spell) LIKE @keyword  OR trim(a.vch_spec) LIKE @keyword)";
                parameters.Add(CreateParameter("@keyword", "%" + dishNameOrNo + "%"));
            }

            // PostgreSQL has no ifnull, so ifnull(a.vch_spec,'') becomes coalesce(a.vch_spec,'').
            // The replace is textual, so any other 'ifnull' added to the SQL would change too.
            if (!ClientConfig.Current.IsSqlite)
            {
                strSql = strSql.Replace("ifnull","coalesce");
            }


            return _dbHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, parameters.ToArray());
        }

        /// <summary>
        /// 获取菜品的类别和类型
        /// </summary>
        public DataTable GetSeriesAndTypes()
        {
            // Series rows carry an empty ParentNo and type rows carry their series number, forming
            // a two-level tree in one table; UNION ALL keeps any duplicates.
            string strSql = @"SELECT  ch_seriesno AS ChSeriesno,
                        vch_seriesname AS VchSeriesname, '' AS ParentNo
                FROM selrofen_bt_dish_series
                UNION ALL
                SELECT  ch_typeno AS ChSeriesno,
                        vch_typename AS VchSeriesname,
                        ch_seriesno AS ParentNo
                         FROM selrofen_bt_dish_type";
            return _dbHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, null);
        }


        /// <summary>
        /// 获取菜品的类别和类型-套菜
        /// </summary>
        public DataTable GetSeriesAndTypesTao()
        {
            // Keeps only types whose name contains '套餐', and only series that own at least one
            // such type.
            string strSql = @"SELECT  ch_seriesno AS ChSeriesno,
                        vch_seriesname AS VchSeriesname, '' AS ParentNo
                FROM selrofen_bt_dish_series where ch_seriesno  in(select ch_seriesno  FROM selrofen_bt_dish_type where vch_typename like '%套餐%')
                UNION ALL
                SELECT  ch_typeno AS ChSeriesno,
                        vch_typename AS VchSeriesname,
                        ch_seriesno AS ParentNo
                         FROM selrofen_bt_dish_type where vch_typename like '%套餐%'";
            return _dbHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text, null);
        }

        /// <summary>
        /// Same IsSqlite switch as the constructor, so parameters match the helper's provider.
        /// </summary>
        private static DbParameter CreateParameter(string name, object value)
        {
            if (ClientConfig.Current.IsSqlite)
            {
                return new SQLiteParameter(name, value);
            }
            return new NpgsqlParameter(name, value);
        }
    }
}
