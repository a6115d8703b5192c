/*
 * Looks up the active surcharge add-ons for one dish and spec in the local item database, using
 * PostgreSQL or SQLite SQL depending on ClientConfig.Current.IsSqlite. SQL narrows the rows by
 * stop flag, dish number, spec and today's weekday flag. AutoMapper then turns them into models,
 * which are narrowed again in memory to those whose date range and daily time window contain the
 * current moment. The repository opened in the constructor serves both the query and Dispose.
 */
using AutoMapper;
using Npgsql;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 品项加价附加
    /// </summary>
    public class DishAllowAnceService : IDishAllowAnceService,IDisposable
    {
        private IRepository<DishAllowAnce> _masterRepository = null;
        private CommonService _commonService = null;
        public DishAllowAnceService()
        {
            _commonService = new CommonService();
            _masterRepository = new LocalRepository<DishAllowAnce>(ClientConfig.Current.ItemDataFile,ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// 获取品项加价附加列表
        /// </summary>
        /// <param name="dishno">品项编号</param>
        /// <param name="spec">规格</param>
        /// <param name="amount">金额</param>
        /// <returns></returns>
        public IList<DishAllowAnceModel> GetDishAllowAnceList(string dishno,string spec,decimal amount)
        {
            // A null or empty dish number yields null rather than an empty list. spec is trimmed
            // below without a null check, so it must be non-null.
            if (string.IsNullOrEmpty(dishno)) return null;
            string sql = string.Empty;
            DbParameter[] dbParameters = null;
            if (!ClientConfig.Current.IsSqlite)
            {
                // The seven weekday flags are joined Sunday first, a missing flag counting as 'N',
                // and the character at DOW+1 is tested. DOW runs from 0 for Sunday to 6, so on a
                // Wednesday (DOW 3) position 4, ch_wed, must be 'Y'. A null vch_spec matches only
                // an empty spec argument.
                sql = @"select * from selrofen_bt_dish_allowance where ch_stopflag='N'
                                      AND (substring(COALESCE(ch_sun, 'N') || COALESCE(ch_mon, 'N')
                                         || COALESCE(ch_tues, 'N') || COALESCE(ch_wed, 'N')
                                         || COALESCE(ch_thurs, 'N') || COALESCE(ch_friday, 'N')
                                         || COALESCE(ch_sat, 'N') from cast(EXTRACT(DOW FROM now())+1 as int) for 1) = 'Y')                                         
                                      and trim(ch_dishno) = @ch_dishno and trim(COALESCE(vch_spec,''))=@vch_spec";
                dbParameters = new DbParameter[] {
                                 new NpgsqlParameter("@ch_dishno", dishno.Trim()),
                                 new NpgsqlParameter("@vch_spec", spec.Trim())
                         };
            }
            else
            {
                // Same filter for SQLite: strftime('%w') gives the local weekday as text '0'..'6',
                // and +1 turns it into the 1-based substr position.
                sql = @"select * from selrofen_bt_dish_allowance where ch_stopflag='N'
                                      AND (substr(ifnull(ch_sun, 'N') || ifnull(ch_mon, 'N')
                                                                         || ifnull(ch_tues, 'N') || ifnull(ch_wed, 'N')
                                                                         || ifnull(ch_thurs, 'N') || ifnull(ch_friday, 'N')
                                                                         || ifnull(ch_sat, 'N'),strftime('%w','now','localtime')+1,1) = 'Y')                                         
                                      and trim(ch_dishno) = @ch_dishno and trim(ifnull(vch_spec,''))=@vch_spec ";
                dbParameters = new DbParameter[] {
                                 new SQLiteParameter("@ch_dishno", dishno.Trim()),
                                 new SQLiteParameter("@vch_spec", spec.Trim())
                         };
            }
            List<DishAllowAnce> dishes = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DishAllowAnce>(sql, CommandType.Text, dbParameters).ToList();
            IList<DishAllowAnceModel> models = Mapper.Map<IList<DishAllowAnceModel>>(dishes);
            if (models != null && models.Count > 0)
            {
                // Each model's Begin/End dates and Starttime/Endtime clock times are converted to
                // DateTime, and both must contain DateTime.Now. A row enabled for today's weekday
                // but outside its hours is dropped here.
                models = models.Where(x => DateTime.Now.IsBetweenDate(Convert.ToDateTime(x.Begin), Convert.ToDateTime(x.End)) && DateTime.Now.IsBetweenTime(Convert.ToDateTime(x.Starttime), Convert.ToDateTime(x.Endtime))).ToList();
            }
            return models;
        }


        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // The helper is released, as a PGSqlHelper, only when ClientType is not "0"; for
            // client type "0" Dispose does nothing.
            if (ClientConfig.Current.ClientType != "0")
            {
                (_masterRepository.DatabaseHelper as PGSqlHelper).Dispose();
            }
        }
    }
}
