/*
 * Reads special-price dish rows from the DishSpecial repository, using a PostgreSQL or SQLite form
 * of the same query as ClientConfig.Current.IsSqlite selects. Both lookups filter in SQL by active
 * state and weekday flags. AutoMapper then turns the rows into models, which are filtered again in
 * memory by date range and daily time window. Null type numbers and specs become empty strings.
 * CreateParameter supplies the provider's parameter type for the one parameterised lookup.
 */
using AutoMapper;
using Newtonsoft.Json;
using Npgsql;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Entities;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 特价菜实现类
    /// </summary>
    public class SpecialDishService : ISpecialDishService
    {

        /// <summary>
        /// Only its DatabaseHelper is used here, to run raw SQL against the DishSpecial table.
        /// </summary>
        private IRepository<DishSpecial> _specialDishRepository = null;

        public SpecialDishService()
        {
            // Built from ClientConfig's item data file and password; every query in this class
            // goes through it.
            this._specialDishRepository = new LocalRepository<DishSpecial>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// 获取所有特价菜
        /// </summary>
        /// <param name="branchno">分店号码</param>
        public IList<DishSpecialModel> GetAllSpecialDish(string branchno = "")
        {
            string strSql = "";
            // Two dialects of one query. PostgreSQL takes the weekday from EXTRACT(DOW FROM now())
            // and SQLite from strftime('%w','now','localtime'); both number Sunday as 0 through
            // Saturday as 6.
            if (!ClientConfig.Current.IsSqlite)
            {
                 // Keeps active rows (ch_state 'N') whose flag for today is not 'N', or whose
                 // seven weekday flags are all 'N', which then counts as valid every day. Example
                 // on a Monday: ch_mon='N' with ch_sun='Y' is dropped, all seven 'N' is kept, and
                 // ch_mon='Y' is kept.
                 strSql = @"select * from selrofen_bt_dish_special a where ch_state='N'and
                            (((a.ch_sun!='N' or EXTRACT(DOW FROM now())!='0')
                            and (a.ch_mon!='N' or EXTRACT(DOW FROM now())!='1')
                            and (a.ch_tues!='N' or EXTRACT(DOW FROM now())!='2')
                            and (a.ch_wed!='N' or EXTRACT(DOW FROM now())!='3')
                            and (a.ch_thurs!='N' or EXTRACT(DOW FROM now())!='4')
                            and (a.ch_friday!='N' or EXTRACT(DOW FROM now())!='5')
                            and (a.ch_sat!='N' or EXTRACT(DOW FROM now())!='6')) or
                            ((a.ch_sun='N' and a.ch_mon='N' and a.ch_tues='N' and a.ch_wed='N' and a.ch_thurs='N' and a.ch_friday='N' and a.ch_sat='N')))
                            order by dt_operdate desc";
            }
            else
            {
                 strSql = @"select * from selrofen_bt_dish_special a where ch_state='N'and
                            (((a.[ch_sun]!='N' or strftime('%w','now','localtime')!='0')
                            and (a.[ch_mon]!='N' or strftime('%w','now','localtime')!='1')
                            and (a.[ch_tues]!='N' or strftime('%w','now','localtime')!='2')
                            and (a.[ch_wed]!='N' or strftime('%w','now','localtime')!='3')
                            and (a.[ch_thurs]!='N' or strftime('%w','now','localtime')!='4')
                            and (a.[ch_friday]!='N' or strftime('%w','now','localtime')!='5')
                            and (a.[ch_sat]!='N' or strftime('%w','now','localtime')!='6')) or
                            (a.[ch_sun]=='N' and a.[ch_mon]=='N' and a.[ch_tues]=='N' and a.[ch_wed]=='N' and a.[ch_thurs]=='N' and a.[ch_friday]=='N' and a.[ch_sat]=='N'))
                            order by dt_operdate desc";

            }

            // No parameters are needed; rows come back newest dt_operdate first.
            var lst= _specialDishRepository.DatabaseHelper.ExecuteQueryAsList<DishSpecial>(strSql);
            // The check below treats a null mapping result the same as an empty one, and both are
            // returned unchanged.
            IList<DishSpecialModel> ListModel = Mapper.Map<IList<DishSpecialModel>>(lst);
            if (ListModel != null && ListModel.Count > 0)
            {
                // The SQL only checks weekdays. The Begin..End date range and the daily
                // Starttime..Endtime window are checked here against DateTime.Now, so a special
                // must pass all three checks to be returned.
                ListModel =ListModel.Where(x =>DateTime.Now.IsBetweenDate(x.Begin, x.End) && DateTime.Now.IsBetweenTime(x.Starttime, x.Endtime)).ToList();
                ListModel.ToList().ForEach(s => {
                    // Null type number and spec become empty strings, so callers can compare them
                    // without null checks.
                    s.MTypeno = s.MTypeno?? "";
                    s.Spec = s.Spec ?? "";
                });
            }
            return ListModel;

        }

        /// <summary>
        /// 全部特价菜:与 GetAllSpecialDish 相同(两者都不按门店过滤)
        /// </summary>
        public List<DishSpecialModel> GetAllSpecialDishList()
        {
            // Same rows and filters as GetAllSpecialDish; only the return type differs, and a null
            // result stays null.
            var list = GetAllSpecialDish();
            return list == null ? null : list.ToList();
        }

        /// <summary>
        /// 获取会员类型
        /// </summary>
        public PlusMemberTypeModel GetPMType( string ID) {
            
            return null;
        }
        /// <summary>
        /// 获取会员对应的特价菜
        /// </summary>
        public IList<DishSpecialModel> GetPMSpecial(string MP)
        {

            return null;
        }
        /// <summary>
        /// 获取会员对应的折扣方案
        /// </summary>
        public IList<DiscountProjectDetailModel> GetPMDiscount(string MP)
        {

            return null;
        }
        /// <summary>
        /// 获取特价菜
        /// </summary>
        /// <param name="dishNo">菜品编号</param>
        /// <param name="spec">规格</param>
        public DishSpecialModel GetSpecialDish(string dishNo, string spec)
        {
            string strSql = "";
            // Same state and weekday filter as GetAllSpecialDish, narrowed to one dish.
            if (!ClientConfig.Current.IsSqlite)
            {
                 // ch_dishno is trimmed before the comparison, but vch_spec must match exactly.
                 // Rows whose ch_m_typeno is 'Y' are left out; coalesce makes a null ch_m_typeno
                 // count as not 'Y'.
                 strSql = @"select * from selrofen_bt_dish_special a where ch_state='N'and
                            (((a.ch_sun!='N' or EXTRACT(DOW FROM now())!='0')
                            and (a.ch_mon!='N' or EXTRACT(DOW FROM now())!='1')
                            and (a.ch_tues!='N' or EXTRACT(DOW FROM now())!='2')
                            and (a.ch_wed!='N' or EXTRACT(DOW FROM now())!='3')
                            and (a.ch_thurs!='N' or EXTRACT(DOW FROM now())!='4')
                            and (a.ch_friday!='N' or EXTRACT(DOW FROM now())!='5')
                            and (a.ch_sat!='N' or EXTRACT(DOW FROM now())!='6')) or
                            ((a.ch_sun='N' and a.ch_mon='N' and a.ch_tues='N' and a.ch_wed='N' and a.ch_thurs='N' and a.ch_friday='N' and a.ch_sat='N')))
                             and trim(a.ch_dishno) = @dishNo and a.vch_spec = @spec and coalesce(ch_m_typeno,'') != 'Y'
                            order by dt_operdate desc";
            }
            else
            {
                 strSql = @"select * from selrofen_bt_dish_special a where ch_state='N'and
                            (((a.[ch_sun]!='N' or strftime('%w','now','localtime')!='0')
                            and (a.[ch_mon]!='N' or strftime('%w','now','localtime')!='1')
                            and (a.[ch_tues]!='N' or strftime('%w','now','localtime')!='2')
                            and (a.[ch_wed]!='N' or strftime('%w','now','localtime')!='3')
                            and (a.[ch_thurs]!='N' or strftime('%w','now','localtime')!='4')
                            and (a.[ch_friday]!='N' or strftime('%w','now','localtime')!='5')
                            and (a.[ch_sat]!='N' or strftime('%w','now','localtime')!='6')) or
                            (a.[ch_sun]=='N' and a.[ch_mon]=='N' and a.[ch_tues]=='N' and a.[ch_wed]=='N' and a.[ch_thurs]=='N' and a.[ch_friday]=='N' and a.[ch_sat]=='N'))
                            and trim(a.ch_dishno) = @dishNo and a.vch_spec = @spec and coalesce(ch_m_typeno,'') != 'Y'
                            order by dt_operdate desc";
            }
            // A null dish number or spec is sent as an empty string. The values are bound as
            // parameters and are not pasted into the SQL text.
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@dishNo", dishNo ?? ""),
                CreateParameter("@spec", spec ?? "")
            };
            var lst = _specialDishRepository.DatabaseHelper.ExecuteQueryAsList<DishSpecial>(strSql, CommandType.Text, parameters);
            IList<DishSpecialModel> ListModel = Mapper.Map<IList<DishSpecialModel>>(lst);
            if (ListModel != null && ListModel.Count > 0)
            {
                // Date and time-of-day windows are applied in memory, as in GetAllSpecialDish.
                ListModel = ListModel.Where(x => DateTime.Now.IsBetweenDate(x.Begin, x.End) && DateTime.Now.IsBetweenTime(x.Starttime, x.Endtime)).ToList();
                ListModel.ToList().ForEach(s => {
                    s.MTypeno = s.MTypeno ?? "";
                    s.Spec = s.Spec ?? "";
                });
            }
            // Returns the remaining special with the latest OperDate, or null when none is left.
            // For example, two matches operated at different times yield the later one.
            return ListModel.OrderByDescending(x => x.OperDate).FirstOrDefault();

        }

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
