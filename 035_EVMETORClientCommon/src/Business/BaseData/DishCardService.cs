/*
 * Builds the menus (dish cards) shown by the client and keeps a menu's dish list up to date in the
 * local database that the repository opens from ClientConfig. GetAllDishCards reads every active
 * card and then runs one query per card to load its dishes, dropping stopped dishes and dishes
 * outside their daily time window. The save and delete methods build plain SQL text with single
 * quotes doubled by EscapeSql. Where the text uses ifnull, it is rewritten to coalesce when the
 * database is not SQLite. Dispose releases the helper only when ClientType is not "0".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Core;
using System.Data.Common;
using System.Data;
using EVMETOR.Middleware.Data;
using AutoMapper;
using EVMETOR.PGSQLServer;
namespace EVMETOR.Client.Common.Business.BaseData
{
    public partial class DishCardService :IDishCardService, IDisposable
    {
        /// <summary>
        /// Repository over the local item data file; every method reaches the database through its
        /// DatabaseHelper.
        /// </summary>
        private IRepository<DishCard> _dishCardService = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DishCardService()
        {
            // The file path and password are read from ClientConfig.Current when the service is
            // built, not on each call.
            _dishCardService = new LocalRepository<DishCard>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so a value stays inside its SQL literal, e.g. O'Neil
            // becomes O''Neil; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 获取所有的菜谱
        /// </summary>
        /// <returns>菜谱集合</returns>
        public IList<DishCardModel> GetAllDishCards()
        {
            // Reads all cards and drops those whose stop flag is set, before any dishes are
            // loaded.
            IList<DishCard> listCards = _dishCardService.DatabaseHelper.GetAll<DishCard>().Where(c=>!c.Stopflag.IsTrue()).ToList();
            IList<DishCardModel> modelCards = Mapper.Map<IList<DishCard>, IList<DishCardModel>>(listCards);
            string sql = string.Empty;

            foreach (var modelCard in modelCards)
            {

                // Both sides of the join are trimmed and a null spec counts as an empty string.
                // Padded or null values in either table still match, e.g. dish "A01 " with a null
                // spec matches "A01" with spec ''.
                sql = string.Format("select a.* from v_bt_dish a left join selrofen_bt_dish_self b on trim(a.ch_dishno) = trim(b.ch_dishno) and trim(ifnull(a.vch_spec,'')) = trim(ifnull(b.vch_spec,'')) where trim(b.ch_menuno)  = '{0}' order by a.ch_dishno ", EscapeSql(modelCard.Menuno.Trim()));
                if (!ClientConfig.Current.IsSqlite)
                {
                    // SQLite has ifnull but PostgreSQL does not; coalesce gives the same result
                    // there.
                    sql = sql.Replace("ifnull", "coalesce");

                } 
                IList<Dish> Dishes = _dishCardService.DatabaseHelper.ExecuteQueryAsList<Dish>(sql, CommandType.Text, null);
                IList<DishModel> modelDishes = Mapper.Map<IList<Dish>, IList<DishModel>>(Dishes);
                // Stopped dishes are removed after mapping, so the SQL itself returns stopped
                // dishes too.
                modelDishes = modelDishes.Where(d=>!d.ChStopflag.IsTrue()).ToList();
                foreach (var modelDish in modelDishes)
                {
                    modelDish.DishCardNo = modelCard.Menuno;
                    // A dish with no start or end time gets today's 00:00:00 to 23:59:00, so it
                    // counts as valid for the whole day.
                    modelDish.ch_time1 = modelDish.ch_time1 ?? Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00");
                    modelDish.ch_time2 = modelDish.ch_time2 ?? Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:00");

                }//商品有效期过滤
                // Keeps only dishes whose window contains the current time, so the same card can
                // show different dishes at different hours.
                modelCard.Dishes = modelDishes.Where(d=>
                    DateTime.Now.IsBetweenTime(Convert.ToDateTime(d.ch_time1),Convert.ToDateTime(d.ch_time2))).ToList();

            }//菜谱中的商品通过商品卡加载

            return modelCards;
        }
        /// <summary>
        /// 保存菜谱信息
        /// </summary>
        /// <param name="model">菜谱模型</param>
        /// <returns>成功标志</returns>
        public bool SaveDishCard(DishCardModel model)
        {
            // The insert statement and its parameters come from the entity mapping registered
            // under the entity's full type name.
            DishCard dishCard = Mapper.Map<DishCardModel, DishCard>(model);
            EntityMapping mapping = EntityMappingCollection.Mappings[dishCard.GetType().FullName];
            IDictionary<string, DbParameter[]> sqlParamsPair = new Dictionary<string, DbParameter[]>();
            DbParameter[] parameters = this._dishCardService.GetParametersFromEntity(dishCard, mapping.InsertSql);
            sqlParamsPair.Add(mapping.InsertSql, parameters);
            bool result = _dishCardService.DatabaseHelper.ExecuteNonQuery(sqlParamsPair);
            return result;
        }
        /// <summary>
        /// 删除菜谱信息
        /// </summary>
        /// <param name="cardNo">菜谱号</param>
        /// <returns>成功标志</returns>
        public bool DeleteDishCard(string cardNo)
        {
            // Deletes from the menu type table only; dish rows linked to the menu in
            // selrofen_bt_dish_self are not touched here.
            string sql1 = string.Format("delete  from selrofen_bt_dish_type_self WHERE ch_menuno='{0}'", EscapeSql(cardNo));

            // Returns true only when at least one type row was deleted, so an unknown card number
            // gives false.
            int count1 = _dishCardService.DatabaseHelper.ExecuteNonQuery(sql1, CommandType.Text);

            return count1 > 0;
        }
        /// <summary>
        /// 判断菜谱号是否存在
        /// </summary>
        /// <param name="cardNo">菜谱号</param>
        /// <returns>存在标志</returns>
        public bool IfExistDishCard(string cardNo)
        { 
             string sql1 = string.Format("select count(*) from selrofen_bt_dish_type_self WHERE ch_menuno='{0}'", EscapeSql(cardNo));

            object o = _dishCardService.DatabaseHelper.ExecuteQueryAsSingle(sql1, CommandType.Text);
            // Convert.ToInt32 turns the scalar count into an int, since its type can differ by
            // database.
            return Convert.ToInt32(o) > 0;
        }
        /// <summary>
        /// 保存菜谱中的商品信息
        /// </summary>
        /// <param name="cardNo">菜谱号</param>
        /// <param name="lst">商品明细</param>
        /// <returns>成功标志</returns>
        public bool SaveDishForCard(string cardNo, List<DishModel> lst)
        {
            // One SQL text per dish, used as the key with no parameters. Dictionary.Add throws
            // ArgumentException if the list holds the same dish and spec twice, before anything is
            // executed.
            IDictionary<string, DbParameter[]> sqlParamsPair = new Dictionary<string, DbParameter[]>();
            string sql = string.Empty;
            foreach (DishModel modelDish in lst)
            {
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = string.Format(@"insert into selrofen_bt_dish_self(ch_menuno,ch_dishno,vch_spec)
                values ('{0}','{1}','{2}')",
                   EscapeSql(cardNo.Trim()), EscapeSql(modelDish.ChDishno.Trim()), modelDish.VchSpec == null ? "" : EscapeSql(modelDish.VchSpec.Trim()));
                }
                else
                {
                    // INSERT OR IGNORE makes SQLite skip a row that breaks a constraint instead of
                    // failing. The other branch uses a plain insert.
                    sql = string.Format(@"insert or ignore into selrofen_bt_dish_self(ch_menuno,ch_dishno,vch_spec)
                values ('{0}','{1}','{2}')",
              EscapeSql(cardNo.Trim()), EscapeSql(modelDish.ChDishno.Trim()), modelDish.VchSpec == null ? "" : EscapeSql(modelDish.VchSpec.Trim()));
                }

                sqlParamsPair.Add(sql, null);
            }
            // The whole batch goes to ExecuteNonQuery in one call, and its flag is returned
            // unchanged.
            bool result = _dishCardService.DatabaseHelper.ExecuteNonQuery(sqlParamsPair);
            return result;
        }
        /// <summary>
        /// 删除菜谱中的商品信息
        /// </summary>
        /// <param name="cardNo">菜谱号</param>
        /// <param name="dishNo">商品代码</param>
        /// <returns>成功标志</returns>
        public bool DeleteDishForCard(string cardNo, string dishNo,string spec)
        {
            // The row is matched on the trimmed dish number and on the spec with null treated as
            // ''. Callers therefore pass "" for a dish without a spec; a null spec would throw on
            // Trim.
            string sql = string.Format("delete from selrofen_bt_dish_self where ch_menuno='{0}' and trim(ch_dishno)='{1}' and trim(ifnull(vch_spec,''))='{2}' ",
                EscapeSql(cardNo.Trim()), EscapeSql(dishNo.Trim()),EscapeSql(spec.Trim()));

            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");

            } 
            int count = _dishCardService.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text);

            return count > 0;
        }

        public void Dispose()
        {
            // Disposes the helper as a PGSqlHelper only when ClientType is not "0".
            if (ClientConfig.Current.ClientType != "0")
            {
               ( _dishCardService.DatabaseHelper as PGSqlHelper).Dispose();
            }
        }
    }
}
