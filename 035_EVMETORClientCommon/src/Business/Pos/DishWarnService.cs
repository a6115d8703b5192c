/*
 * Reads, writes and uploads dish warn records held in the local item database, switching SQL
 * between SQLite and another engine by ClientConfig.Current.IsSqlite. Every method goes through
 * the single repository built in the constructor. Methods use either the repository's entity
 * Insert/Update or raw SQL through its DatabaseHelper, with AutoMapper converting between DishWarn
 * entities and DishWarnModel objects. Lookups treat a record as active when ch_state is '1' and
 * the current time lies between dt_operdate and dt_end. Two upload methods push records outward:
 * one through a data transfer service proxy, the other as JSON posted over HTTP. The HTTP upload
 * stores its run time in a setting that the next incremental run reads back as its lower bound.
 */
using AutoMapper;
using Newtonsoft.Json;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.DataTransfer;
using EVMETOR.Middleware.Services.Pos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class DishWarnService : IDishWarnService
    {
        /// <summary>
        /// Sole data access point of the class; every query and write below goes through this
        /// repository or its DatabaseHelper.
        /// </summary>
        IRepository<DishWarn> _dishWarnRepository = null;

        public DishWarnService()
        {
            // File path and password are read from ClientConfig.Current once, when the service is
            // constructed.
            _dishWarnRepository = new LocalRepository<DishWarn>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }


        /// <summary>
        /// 获取菜品当前有效的打折信息
        /// </summary>
        /// <param name="dishNo"></param>
        /// <param name="spec"></param>
        /// <returns></returns>
        public DishWarnModel GetDishWarn(string dishNo, string spec)
        {
            // The entity serves only as a parameter source for @ch_dishno and @vch_spec. The dish
            // number is trimmed to match trim(ch_dishno) in the SQL, so dishNo must not be null.
            DishWarn dishWarn = new DishWarn()
            {
                ChDishno = dishNo.Trim(),
                VchSpec = spec
            };
            string sql = string.Empty;
            // Both branches select the same columns; they differ only in null handling (COALESCE
            // vs ifnull) and in how the database's own clock is read, truncated to whole seconds
            // or as local datetime.
            if (!ClientConfig.Current.IsSqlite)
            {
                // Null counts come back as 0 and a null spec as '', so a record with no spec
                // matches only when spec is ''.
                sql = @"SELECT  COALESCE(num_warn, 0) AS NumWarn ,
                        COALESCE(num_sale, 0) AS NumSale,
                        COALESCE(num_awoke, 0) AS NumAwoke
                        ,COALESCE(vch_spec,'') AS VchSpec
                FROM    selrofen_u_dish_warn
                WHERE   trim(ch_dishno) = @ch_dishno
                        AND trim(COALESCE(vch_spec,''))=@vch_spec
                        AND dt_operdate <= date_trunc('second', now())
                        AND dt_end >= date_trunc('second', now())
                        AND ch_state = '1' order by dt_end desc ";
            }
            else
            {
                sql = @"SELECT  ifnull(num_warn, 0) AS NumWarn ,
                        ifnull(num_sale, 0) AS NumSale,
                        ifnull(num_awoke, 0) AS NumAwoke
                        ,ifnull(vch_spec,'') AS VchSpec
                FROM    selrofen_u_dish_warn
                WHERE   trim(ch_dishno) = @ch_dishno
                        AND trim(ifnull(vch_spec,''))=@vch_spec
                        AND dt_operdate <= datetime('now', 'localtime') 
                        AND dt_end >= datetime('now', 'localtime') 
                        AND ch_state = '1' order by dt_end desc ";
            }

            // Parameters are derived from the entity together with the SQL text, so the
            // placeholder names in sql must correspond to the entity's mapped columns.
            DbParameter[] parameters = _dishWarnRepository.GetParametersFromEntity(dishWarn, sql);
            var list = _dishWarnRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DishWarnModel>(sql, CommandType.Text, parameters);
            // Rows are ordered by dt_end descending, so when several active records overlap, the
            // one ending latest is returned. Null means no active record exists for this dish and
            // spec.
            if (list.Count > 0)
            {
                var first = list.First();
                return first;
            }
            else
                return null;
        }

        /// <summary>
        /// 通过菜品列表获取
        /// </summary>
        /// <param name="dishes"></param>
        /// <returns></returns>
        public IList<DishWarnModel> GetDishWarnForDishes(IList<DishModel> dishes)
        {
            // Unlike GetDishWarn, the time window uses the client clock, formatted yyyy-MM-dd
            // HH:mm:ss and inlined as a literal. ch_dishno is also selected so callers can match
            // each result back to its dish.
            var sql = string.Format(@"  SELECT  ch_dishno as ChDishno, 
                                                ifnull(num_warn, 0) AS NumWarn ,
                                                ifnull(num_sale, 0) AS NumSale,
                                                ifnull(num_awoke, 0) AS NumAwoke,
                                                ifnull(vch_spec,'') AS VchSpec
                                        FROM    selrofen_u_dish_warn
                                        WHERE   dt_operdate <= '{0}' 
                                                AND dt_end >= '{0}' 
                                                AND ch_state = '1' ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // With null or empty dishes the number filter is left out, and active records for
            // every dish are returned.
            if (dishes != null && dishes.Count > 0)
            {
                var dihsStrs = string.Empty;
                foreach (var item in dishes)
                {
                    // Each number is trimmed and its single quotes doubled to stay a valid SQL
                    // literal. For example, "A1 " and "B'2" build 'A1','B''2',, and TrimEnd then
                    // drops the final comma.
                    dihsStrs += "'" + item.ChDishno.Trim().Replace("'", "''") + "',";
                }
                sql += string.Format(" and trim(ch_dishno) in ({0})  order by dt_end desc", dihsStrs.TrimEnd(','));
            }
            else
            {
                sql += string.Format(" order by dt_end desc");
            }

            // The query is written with ifnull; for other engines every occurrence is replaced
            // with coalesce, which takes the same two arguments here.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }

            var mappedList = _dishWarnRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DishWarnModel>(sql, CommandType.Text);
            return mappedList;
        }

        /// <summary>
        /// 批量保存
        /// </summary>
        /// <param name="dishWarnModelList"></param>
        /// <returns></returns>
        public bool MultiSave(IList<DishWarnModel> dishWarnModelList)
        {
            try
            {
                // Maps statement text to its parameters; the whole dictionary is handed to
                // ExecuteNonQuery as one batch.
                var sqlParameterDictionary = new Dictionary<string, DbParameter[]>();
                var entityMapping = EntityMappingCollection.Mappings[typeof(DishWarn).FullName];
                var entities = Mapper.Map<IList<DishWarn>>(dishWarnModelList);
                int i = 0;
                foreach (var entity in entities)
                {
                    var parameters = _dishWarnRepository.GetParametersFromEntity(entity, entityMapping.InsertSql);
                    // Every row uses the same InsertSql, but dictionary keys must be unique.
                    // Appending i spaces makes each key distinct while the SQL stays equivalent:
                    // row 0 gets no padding, row 2 gets two spaces.
                    sqlParameterDictionary.Add(entityMapping.InsertSql + "".PadLeft(i, ' '), parameters);
                    i++;
                }

                // An empty list builds no statements and returns true without touching the
                // database.
                if (sqlParameterDictionary.Count > 0)
                {
                    bool success =_dishWarnRepository.DatabaseHelper.ExecuteNonQuery(sqlParameterDictionary);
                    return success;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Failures in mapping, parameter building or execution are logged and reported as
                // false rather than thrown.
                Logger.Error(ex, true);

                return false;
            }
 
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="dishWarnModelList"></param>
        /// <returns></returns>
        public bool MultiUpdate(IList<DishWarnModel> dishWarnModelList)
        {
            try
            {
                // Same padded-key batching as MultiSave, keyed on UpdateSql instead.
                var sqlParameterDictionary = new Dictionary<string, DbParameter[]>();
                var entityMapping = EntityMappingCollection.Mappings[typeof(DishWarn).FullName];
                var entities = Mapper.Map<IList<DishWarn>>(dishWarnModelList);
                int i = 0;
                foreach (var entity in entities)
                {
                    // Each row is stamped with the client time; the incremental micro upload
                    // selects rows by dt_update.
                    entity.DtUpdate = DateTime.Now;
                    var parameters = _dishWarnRepository.GetParametersFromEntity(entity, entityMapping.UpdateSql);
                    sqlParameterDictionary.Add(entityMapping.UpdateSql + "".PadLeft(i, ' '), parameters);
                    i++;
                }

                if (sqlParameterDictionary.Count > 0)
                {
                    bool success = _dishWarnRepository.DatabaseHelper.ExecuteNonQuery(sqlParameterDictionary);
                    return success;
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);

                return false;
            }

        }

        /// <summary>
        /// 保存新打折信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Save(DishWarnModel model)
        {
            // On success, the entity's IntFlowID as it stands after Insert is copied back so the
            // caller's model identifies the stored row.
            DishWarn entity = Mapper.Map<DishWarn>(model);
            var result=_dishWarnRepository.Insert(entity);
            if (result)
            {
                model.IntFlowID = entity.IntFlowID;
            }
            return result;
        }

        public bool Update(DishWarnModel model)
        {
            DishWarn dishWarn = Mapper.Map<DishWarn>(model);
            // Stamping DtUpdate places the row inside the next incremental micro upload's time
            // window.
            dishWarn.DtUpdate = DateTime.Now;
            return _dishWarnRepository.Update(dishWarn);
        }

        /// <summary>
        /// 获取所有打折列表
        /// </summary>
        /// <returns></returns>
        public IList<DishWarnModel> GetAll()
        {
            try
            {
                // Loads every record regardless of state or dates, then attaches Dish and Unit
                // details to each model.
                var entities = _dishWarnRepository.DatabaseHelper.GetAll<DishWarn>();
                var models = Mapper.Map<IList<DishWarnModel>>(entities);
                if (models.Count == 0)
                    return models;
                // Builds a quoted, comma-separated list with quotes doubled, e.g. A1 and B'2 give
                // 'A1','B''2'; only the multi-record branch uses it.
                var dishnos = models.Select(d => d.ChDishno.Trim()).ToArray();
                var dishnosStr = string.Join(",", dishnos.Select(x => "'" + x.Trim().Replace("'", "''") + "'").ToArray());
                // All unit rows are loaded once and matched in memory against each record's
                // ChUnitno.
                var dishUnitEntities = _dishWarnRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DishUnit>("select * from selrofen_bt_dish_unit", CommandType.Text);
                var unitModels = Mapper.Map<IList<DishUnitModel>>(dishUnitEntities);
                //菜品
                if (models.Count == 1)
                {
                    // A single record is looked up by equality instead of an IN list.
                    var dishno = models[0].ChDishno.Trim();
                    var dishEntities = _dishWarnRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<Dish>(string.Format("select * from selrofen_bt_dish where trim(ch_DishNo) ='{0}'", dishno.Replace("'", "''")), CommandType.Text);
                    var dishes = Mapper.Map<IList<DishModel>>(dishEntities);
                    // ToList copies the list but not its elements, so the assignments land on the
                    // model objects being returned. SingleOrDefault throws if two dishes or units
                    // share the trimmed key, and gives null when none matches.
                    models.ToList().ForEach(d =>
                    {
                        d.Dish = dishes.Where(item => item.ChDishno.Trim().Equals(d.ChDishno.Trim())).SingleOrDefault();
                        d.Unit = unitModels.Where(u => u.UnitNo.Trim().Equals(d.ChUnitno.Trim())).SingleOrDefault();
                    });
                }
                else
                {
                    // Fetches all referenced dishes in one query using the IN list built above.
                    var dishEntities = _dishWarnRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<Dish>(string.Format("select * from selrofen_bt_dish where trim(ch_DishNo) in({0})", dishnosStr), CommandType.Text);
                    var dishes = Mapper.Map<IList<DishModel>>(dishEntities);
                    // Same in-memory matching as the single-record branch; a record whose dish or
                    // unit is missing keeps a null Dish or Unit.
                    models.ToList().ForEach(d =>
                    {
                        d.Dish = dishes.Where(item => item.ChDishno.Trim().Equals(d.ChDishno.Trim())).SingleOrDefault();
                        d.Unit = unitModels.Where(u => u.UnitNo.Trim().Equals(d.ChUnitno.Trim())).SingleOrDefault();
                    });
                }
                // Sorts by state string descending, e.g. '1' before '0', then newest operation
                // date first within each state.
                if (models != null && models.Count > 0)
                {
                    models = models.OrderByDescending(d => d.ChState).ThenByDescending(d => d.DtOperdate).ToList();
                }
                return models;
            }
            catch (Exception ex)
            {
                // Any failure yields an empty list instead of an exception.
                Logger.Error(ex, true);
                return new List<DishWarnModel>();
            }
        }


        public DishWarnModel GetModelByDishno(string chDishNo)
        {
            // Loads the whole table and filters in memory by trimmed number and state "1". Dates
            // and spec are not checked, and SingleOrDefault throws if a dish has more than one
            // active record.
            DishWarn dishWarnEntity = _dishWarnRepository.DatabaseHelper.GetAll<DishWarn>()
                .Where(x => x.ChDishno.Trim().Equals(chDishNo.Trim()) && x.ChState.Equals("1"))
                .SingleOrDefault();

            if (dishWarnEntity != null)
            {
                DishWarnModel model = Mapper.Map<DishWarnModel>(dishWarnEntity);
                // The dish number is trimmed and its quotes doubled before being inlined; the dish
                // query is run only when a warn record exists.
                Dish dish = _dishWarnRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<Dish>(string.Format("select * from selrofen_bt_dish where trim(ch_DishNo) ='{0}'", chDishNo.Trim().Replace("'", "''")), CommandType.Text).SingleOrDefault();
                DishModel dishModel = Mapper.Map<DishModel>(dish);
                model.Dish = dishModel;
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 卖出菜品并且还未超过失效时间上传服务器
        /// </summary>
        public bool UploadSellOutAndNotExpiredDishInfo(out int dishWarnCnt)
        {
            // The out value must be assigned before any other statement runs; the service call
            // below overwrites it with its own count.
            dishWarnCnt = 0;
            //缓存输出数据（已经卖出并且还在有效期内）
            string sql = string.Format(@"SELECT  
                                                int_flowID ,
                                                ch_dishno ,
                                                ifnull(vch_spec, '') AS vch_spec ,
                                                0 AS num_warn ,
                                                dt_operdate ,
                                                dt_end ,
                                                ch_state
                                        FROM    selrofen_u_dish_warn AS a
                                        WHERE   trim(ch_state) = '1'
                                                AND ifnull(num_sale, 0) - ifnull(num_warn, 0) >= 0
                                                AND dt_end >= '{0}' ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // Selects active, not-yet-expired records whose sale count has reached the warn count
            // (num_sale - num_warn >= 0); num_warn is sent as 0.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            IList<DishWarn> disWarnList = _dishWarnRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DishWarn>(sql, CommandType.Text);

            var warnInfolist = Mapper.Map<IList<DishWarnModel>>(disWarnList);
            // Exceptions from the query or the remote call are not caught here and reach the
            // caller.
            IDataTransferService service = ServiceProxy.Create<IDataTransferService>(ClientConfig.Current.ServerAddress);
            bool result = service.Upload_selrofen_u_dish_warn(warnInfolist, ClientConfig.Current.BranchNo, out dishWarnCnt);

            return result;
        }
        /// <summary>
        /// 上传微店菜品打折数据
        /// </summary>
        /// <param name="isUploadAll">是否上传全部有效数据</param>
        /// <returns></returns>
        public bool UpLoad_Mirco_selrofen_u_dish_warn(bool isUploadAll)
        {
            // A missing registration or a disabled micro flag skips the upload and still reports
            // success.
            if (ClientConfig.Current.MicroShopRegistInfo == null)
                return true;
            if (!ClientConfig.Current.Is_OpenMicro)
                return true;
            // Captured once: it bounds the incremental query from above and is saved as the next
            // run's lower bound, so rows updated between runs fall into exactly one window.
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            try
            {
                List<MicroDishWarnUpLoadModel> submitModels = new List<MicroDishWarnUpLoadModel>();
                string sql = string.Empty;
                // A full upload sends all active, unexpired records.
                if (isUploadAll)
                {
                    sql = string.Format(@"SELECT  
                                                int_flowID ,
                                                ch_dishno ,
                                                ifnull(vch_spec, '') AS vch_spec ,
                                                0 AS num_warn ,
                                                dt_operdate ,
                                                dt_end ,
                                                ch_state
                                                FROM    selrofen_u_dish_warn AS a
                                                WHERE   trim(ch_state) = '1' AND dt_end >= '{0}' ", time);
                }
                else
                {
                    submitModels.Clear();
                    // An incremental run with no saved time falls back to the full query.
                    // Otherwise it takes rows updated within [saved time, now] whose sale count
                    // has reached the warn count, without a state filter, so deactivated records
                    // are sent too.
                    string modificationTimeString = ClientConfig.Current.GetSetting("UpLoad_MircoDishWarnData");
                    if (string.IsNullOrEmpty(ClientConfig.Current.GetSetting("UpLoad_MircoDishWarnData")))
                    {
                        sql = string.Format(@"SELECT  
                                                int_flowID ,
                                                ch_dishno ,
                                                ifnull(vch_spec, '') AS vch_spec ,
                                                0 AS num_warn ,
                                                dt_operdate ,
                                                dt_end ,
                                                ch_state
                                                FROM    selrofen_u_dish_warn AS a
                                                WHERE   trim(ch_state) = '1' AND dt_end >= '{0}' ", time);
                    }
                    else
                    {
                        sql = string.Format(@"SELECT  
                                                int_flowID ,
                                                ch_dishno ,
                                                ifnull(vch_spec, '') AS vch_spec ,
                                                0 AS num_warn ,
                                                dt_operdate ,
                                                dt_end ,
                                                ch_state
                                        FROM    selrofen_u_dish_warn AS a
                                        WHERE   ifnull(num_sale, 0) - ifnull(num_warn, 0) >= 0 AND dt_update >= '{0}' and dt_update<='{1}'", modificationTimeString.Replace("'", "''"), time);
                    }
                }

                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }

                IList<DishWarn> dishWarnList = _dishWarnRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DishWarn>(sql, CommandType.Text);

                // A row is added only when a shop id is present. With an empty id nothing is
                // posted, yet the method still returns true.
                if (dishWarnList != null)
                {
                    submitModels.Clear();
                    foreach (DishWarn item in dishWarnList)
                    {
                        if (ClientConfig.Current.MicroShopRegistInfo != null)
                        {
                            if (!string.IsNullOrEmpty(ClientConfig.Current.MicroShopRegistInfo.ShopId))
                            {
                                submitModels.Add(new MicroDishWarnUpLoadModel
                                {
                                    branch_no = ClientConfig.Current.BranchNo,
                                    shopid = ClientConfig.Current.MicroShopRegistInfo.ShopId,
                                    dishno = item.ChDishno,
                                    spec = item.VchSpec,
                                    state = item.ChState,
                                    warn_begin = item.DtOperdate,
                                    warn_end = item.DtEnd
                                });
                            }
                        }
                    }
                }
                // The WSTest flag defaults to "true"; if the ini file is missing, it is created
                // with that value.
                string IsTest = "true";
                string uploadUrl = "";
                if (!System.IO.File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
                {
                    IniFileHelper.SetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                }
                else
                {
                    IsTest = IniFileHelper.GetLocalSysParam("para", "WSTest", "true", Application.StartupPath + "\\Data\\HidePara.ini");
                }
                // Full uploads post to the Upload path and incremental ones to the Update path;
                // WSTest chooses which of the two path forms on the host is used.
                if (isUploadAll)
                {
                    if (IsTest.ToLower() == "true")
                    {
                        uploadUrl = "http://cy.shopvendor.example/api/dishes/UploadDishWarn";
                    }
                    else
                    {
                        uploadUrl = "http://cy.shopvendor.example/wxa/api/dishes/UploadDishWarn";
                    }
                }
                else
                {
                    if (IsTest.ToLower() == "true")
                    {
                        uploadUrl = "http://cy.shopvendor.example/api/dishes/UpdateDishWarn";
                    }
                    else
                    {
                        uploadUrl = "http://cy.shopvendor.example/wxa/api/dishes/UpdateDishWarn";
                    }
                }

                // The time setting advances only after a post that returns without throwing; the
                // response itself is not inspected. With nothing to send, the old lower bound
                // stays for the next run.
                if (submitModels.Count > 0)
                {
                    var dishwarnjson = JsonConvert.SerializeObject(submitModels);
                    var result = Middleware.HttpClient.CreatePostHttpResponse(uploadUrl, dishwarnjson);
                    ClientConfig.Current.SaveSetting("UpLoad_MircoDishWarnData", time);
                }

                return true;
            }
            catch (System.Exception ex)
            {
                // Errors from the query, serialization, ini access or HTTP post are logged and
                // reported as false.
                Logger.Error(ex, true);
                return false;
            }
        }
    }
}
