/*
 * Finds the single current discount record for a dish and spec in the local item database, picking
 * PostgreSQL or SQLite SQL by ClientConfig.Current.IsSqlite. SQL keeps rows whose state is 'N'
 * (null counts as 'N'), whose trimmed dish number and spec match, and whose flag for today's
 * weekday is 'Y', newest operation date first. AutoMapper maps them to models, which survive only
 * if the current date and time fall inside their date range and daily window. The first survivor
 * is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Data;
using AutoMapper;
using EVMETOR.Core;
using Npgsql;
using System.Data.SQLite;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 品项折扣服务类
    /// </summary>
    public class DishFavourableService : IDishFavourableService
    {
        private IRepository<DishFavourable> _dishFavourableRepository = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DishFavourableService()
        {
            _dishFavourableRepository = new LocalRepository<DishFavourable>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// 获取品项折扣明细
        /// </summary>
        /// <param name="dishNo"></param>
        /// <param name="spec"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public DishFavourableModel GetDishFavourable(string dishNo, string spec,ref string msg)
        {
            // dishNo and spec are trimmed without null checks, so both must be non-null.
            string sql = string.Empty;
            DbParameter[] dbParameters = null;
            if (!ClientConfig.Current.IsSqlite)
            {
                // Weekday flags are concatenated Sunday to Saturday and the character at DOW+1 is
                // tested; for example, Friday (DOW 5) reads position 6, ch_friday. Ordering by
                // dt_operdate descending is what makes the first result the most recently entered
                // discount.
                sql = @"select * from selrofen_bt_dish_favourable where COALESCE(ch_state,'N')='N' and trim(ch_dishno) = @ch_dishno and trim(COALESCE(vch_spec,''))=@vch_spec
                                      AND (substring(COALESCE(ch_sun, 'N') || COALESCE(ch_mon, 'N')
                                         || COALESCE(ch_tues, 'N') || COALESCE(ch_wed, 'N')
                                         || COALESCE(ch_thurs, 'N') || COALESCE(ch_friday, 'N')
                                         || COALESCE(ch_sat, 'N') from cast(EXTRACT(DOW FROM now())+1 as int) for 1) = 'Y')                                         
                                      order by dt_operdate desc";
                dbParameters = new DbParameter[] {
                                 new NpgsqlParameter("@ch_dishno", dishNo.Trim()),
                                 new NpgsqlParameter("@vch_spec", spec.Trim())
                         };
            }
            else
            {
                // SQLite's strftime('%w') returns the local weekday as text, which +1 converts to
                // the 1-based substr position.
                sql = @"SELECT * FROM selrofen_bt_dish_favourable WHERE ifnull(ch_state,'N')='N' and  trim(ch_dishno)=@ch_dishno and trim(ifnull(vch_spec,''))=@vch_spec
                                               AND (substr(ifnull(ch_sun, 'N') || ifnull(ch_mon, 'N')
                                               || ifnull(ch_tues, 'N') || ifnull(ch_wed, 'N')
                                               || ifnull(ch_thurs, 'N') || ifnull(ch_friday, 'N')
                                               || ifnull(ch_sat, 'N'),strftime('%w','now','localtime')+1,1) = 'Y')
                                               order by dt_operdate desc";
                dbParameters = new DbParameter[] {
                                 new SQLiteParameter("@ch_dishno", dishNo.Trim()),
                                 new SQLiteParameter("@vch_spec", spec.Trim())
                         };
            }

            IList<DishFavourable> dishFavourables = _dishFavourableRepository.DatabaseHelper.ExecuteQueryAsList<DishFavourable>(sql, CommandType.Text, dbParameters);

            IList<DishFavourableModel> models = Mapper.Map<IList<DishFavourableModel>>(dishFavourables);

            if (models != null && models.Count > 0)
            {
                // Where keeps the SQL order, so the newest record stays first after removing rows
                // outside their validity dates or their Begintime..Endtime window.
                models = models.Where(x => DateTime.Now.IsBetweenDate(Convert.ToDateTime(x.Begin), Convert.ToDateTime(x.End)) && DateTime.Now.IsBetweenTime(Convert.ToDateTime(x.Begintime), Convert.ToDateTime(x.Endtime))).ToList();
            }
            // With no matching discount the method returns null. With several, only the most
            // recent by dt_operdate is returned.
            if (models == null || models.Count == 0)
            {
                return null;
            }
            else if (models.Count > 1)
            {
                return models[0];
            }
            else
                return models[0];
        }
    }
}
