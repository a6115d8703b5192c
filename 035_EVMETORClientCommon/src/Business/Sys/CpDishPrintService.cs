/*
 * Reads and saves per-dish print and output settings in the client's local database.
 * QueryCpDishPrint builds one SQL string that joins active dishes to their print settings and
 * series and narrows it by series or type and by a search text. It then fills printer-project and
 * area display names from two lookup tables held in memory. SaveDishOut and SaveProject map models
 * to entities, load all existing rows once, choose insert or update for each item by matching
 * keys, and send the whole batch in one ExecuteNonQuery call.
 */
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware.Data;
using EVMETOR.Core.Data.Mapping;
using AutoMapper;
using System.Data.Common;

namespace EVMETOR.Client.Common.Business.Sys
{
    /// <summary>
    /// 点菜打印设置
    /// </summary>
    public partial class CpDishPrintService : ICpDishPrintService
    {
        /// <summary>
        /// Every query and save below runs through this repository's DatabaseHelper, including the
        /// DishOut and lookup-table reads.
        /// </summary>
        IRepository<CpDishPrint> _dishPrintRepository = null;
        IRepository<OperPurview> _purviewRepository = null;
        public CpDishPrintService()
        {
            // Both repositories open the item data file with the local password taken from
            // ClientConfig.Current, so that configuration must be loaded before this service is
            // constructed.
            _dishPrintRepository = new LocalRepository<CpDishPrint>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            _purviewRepository = new LocalRepository<OperPurview>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }
        /// <summary>
        /// 点菜打印设置
        /// </summary>
        /// <param name="level">1 系列 2 类别</param>
        public List<CpDishPrintModel> QueryCpDishPrint(string clsNo, string strfilter, int level)
        {
            // The LEFT JOINs keep dishes that have no print row or no series, and their joined
            // columns come back null. Only dishes whose ch_stopflag is 'N' are returned. zdflag
            // inverts zd_printflag: a value of 1 gives 0, and any other value, including null,
            // gives 1.
            var sql = "";
            sql += @"
SELECT  a.vch_dishname AS DishName ,
        a.ch_typeno AS TypeNo ,
        trim(a.ch_dishno) AS Dishno ,
        b.ch_kind AS Kind ,
        b.ch_cpmode AS CPMode,
        a.ch_seriesno AS SeriesNo,
        d.vch_seriesname AS SeriesName,
        ifnull(ch_outflag,'0')as Outflag,
        ifnull(int_outminute,0) as Outminute,
        ifnull(int_outminute2,0) as Outminute2,
        b.int_id as Id,
        b.int_id2 as Id2,
        b.int_id3 as Id3,
        b.int_areaid as Areaid,
        b.int_areaid2 as Areaid2,  
        b.int_areaid3 as Areaid3,
        b.int_outid1 as OutId1,
        b.int_outid2 as OutId2,
        b.int_outid3 as OutId3,
        b.int_areaout1 as Areaout1,
        b.int_areaout2 as Areaout2,
        b.int_areaout3 as Areaout3,
        b.ch_outmode as Outmode,
        b.vch_outMachineNo AS OutMachineNo,
        b.vch_outMachineNo2 AS OutMachineNo2   ---一个品项可设置两台出品机器
        ,b.zd_printflag
        ,(CASE cast(b.zd_printflag as int) WHEN 1 THEN 0 ELSE 1 END) AS zdflag
        ,b.ch_fd_outprint_flag as FdOutprintFlag
        ,b.ch_fd_kitchenprint_flag as FdKitchenPrintFlag
        ,b.KPrintSaleMode     --厨打营业模式
FROM    selrofen_bt_dish AS a
        LEFT JOIN selrofen_cp_dish_print b ON trim(a.ch_dishno) = trim(b.ch_dishno)
        LEFT JOIN selrofen_bt_dish_series d ON a.ch_seriesno = d.ch_seriesno Where a.ch_stopflag='N' ";

            // clsNo is ignored when it is empty or when level is neither 1 nor 2. Single quotes
            // are doubled so the value stays inside its SQL literal.
            if (!string.IsNullOrEmpty(clsNo))
            {
                //一级分类：系列
                if (level == 1)
                {
                    sql += " and  trim(a.ch_seriesno) = '" + clsNo.Replace("'", "''") + "' ";
                }
                //二级类:类别
                else if (level == 2)
                {
                    sql += " and  trim(a.ch_typeno) = '" + clsNo.Replace("'", "''") + "' ";
                }
            }

            if (!string.IsNullOrEmpty(strfilter))
            {
                // The trimmed filter is matched as a substring of either the trimmed dish number
                // or the dish name. For example, "12" matches dish number 0120 and any name
                // containing 12.
                sql += string.Format(" and ( trim(a.ch_dishno) like '%{0}%' or a.vch_dishname  like '%{0}%' )", strfilter.Trim().Replace("'", "''"));
            }

            // Rows come back ordered by dish number.
            sql += " order by a.ch_dishno";
            // Outside SQLite, every occurrence of "ifnull" in the finished string is replaced with
            // "coalesce". This includes any occurrence inside the filter text.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }

            // The as cast yields null if the helper returns something other than a List, and null
            // is returned to the caller unchanged.
            var list = _dishPrintRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CpDishPrintModel>(sql) as List<CpDishPrintModel>;
            
            #region 匹配名称

            // The project and area tables are each read once per call and searched in memory for
            // every row, rather than being queried per dish.
            if (list != null && list.Count > 0)
            {
                var cpprojects = _dishPrintRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CpProject>("select * from selrofen_cp_project") as List<CpProject>;
                var cpareas = _dishPrintRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CpArea>("select * from selrofen_cp_area") as List<CpArea>;
                foreach (var item in list)
                {
                    #region 打印机
                    // Find returns the first project with a matching Id. When no project matches,
                    // ProjectName stays at its default. The same pattern applies to the second and
                    // third print ids and to the three output ids.
                    var first = cpprojects.Find(x => x.Id == item.Id);
                    if (first != null)
                    {
                        item.ProjectName = first.ProjectName;
                    }
                    var second = cpprojects.Find(x => x.Id == item.Id2);
                    if (second != null)
                    {
                        item.ProjectName2 = second.ProjectName;
                    }
                    var three = cpprojects.Find(x => x.Id == item.Id3);
                    if (three != null)
                    {
                        item.ProjectName3 = three.ProjectName;
                    }
                    var out1 = cpprojects.Find(x => x.Id == item.Outid1);
                    if (out1 != null)
                    {
                        item.OutName = out1.ProjectName;
                    }
                    var out2 = cpprojects.Find(x => x.Id == item.Outid2);
                    if (out2 != null)
                    {
                        item.OutName2 = out2.ProjectName;
                    }
                    var out3 = cpprojects.Find(x => x.Id == item.Outid3);
                    if (out3 != null)
                    {
                        item.OutName3 = out3.ProjectName;
                    }
                    #endregion
                    #region 出品区域
                    // When the area table is empty, every area and output-area name stays at its
                    // default.
                    if (cpareas.Count > 0)
                    {
                        // Areas are matched by IntAreaid against the three print areas and then
                        // the three output areas, and the first match supplies ChName.
                        var CpAreafirst = cpareas.Find(x => x.IntAreaid == item.Areaid);
                        if (CpAreafirst != null)
                        {
                            item.AreaProjectName = CpAreafirst.ChName;
                        }
                        var CpAreasecc = cpareas.Find(x => x.IntAreaid == item.Areaid2);
                        if (CpAreasecc != null)
                        {
                            item.AreaProjectName2 = CpAreasecc.ChName;
                        }
                        var CpAreathree = cpareas.Find(x => x.IntAreaid == item.Areaid3);
                        if (CpAreathree != null)
                        {
                            item.AreaProjectName3 = CpAreathree.ChName;
                        }

                        var CpAreaout = cpareas.Find(x => x.IntAreaid == item.Areaout1);
                        if (CpAreaout != null)
                        {
                            item.AreaOutName = CpAreaout.ChName;
                        }
                        var CpAreaoutsecc = cpareas.Find(x => x.IntAreaid == item.Areaout2);
                        if (CpAreaoutsecc != null)
                        {
                            item.AreaOutName2 = CpAreaoutsecc.ChName;
                        }
                        var CpAreaoutthree = cpareas.Find(x => x.IntAreaid == item.Areaout3);
                        if (CpAreaoutthree != null)
                        {
                            item.AreaOutName3 = CpAreaoutthree.ChName;
                        }

                    }
                    #endregion
                }

            }
            #endregion
            return list;
        }


        /// <summary>
        /// 保存出品设置
        /// </summary>
        public bool SaveDishOut(List<DishOutModel> listDish)
        {
            // AutoMapper converts the incoming models into DishOut entities in the same order.
            List<DishOut> entitylist = Mapper.Map<List<DishOut>>(listDish);
            IDictionary<string, DbParameter[]> sqls = new Dictionary<string, DbParameter[]>();
            var entityMapping = EntityMappingCollection.Mappings[typeof(DishOut).FullName];
            int index = 0;
            // All DishOut rows are loaded once, and each item is then matched in memory on dish
            // number, bill number, IntId and table number together.
            var findlist = _dishPrintRepository.DatabaseHelper.GetAll<DishOut>();
            foreach (var item in entitylist)
            {
                // SingleOrDefault throws if more than one existing row shares the same four-field
                // key. A match switches that item to the mapped UpdateSql; otherwise it uses
                // InsertSql.
                DishOut find = findlist.Where(x => x.Dishno == item.Dishno && x.Billno == item.Billno && x.IntId == item.IntId && x.Tableno == item.Tableno).ToList().SingleOrDefault();
                string sql = entityMapping.InsertSql;
                if (find != null)
                {
                    sql = entityMapping.UpdateSql;
                }
                var parameters = _dishPrintRepository.GetParametersFromEntity(item, sql);
                // The dictionary needs unique keys, but the same SQL text repeats for each item.
                // Item 0 adds no spaces, item 1 adds one and item 2 adds two, so the keys stay
                // distinct while the SQL runs the same.
                sqls.Add(sql + "".PadLeft(index, ' '), parameters);
                index++;
            }
            // The whole batch goes to a single ExecuteNonQuery call, and its boolean result is
            // returned as is.
            bool success = _dishPrintRepository.DatabaseHelper.ExecuteNonQuery(sqls);
            return success;
        }

        /// <summary>
        /// 【打印设置】 保存
        /// </summary>
        public bool SaveProject(List<CpDishPrintModel> project)
        {
            // The models are mapped to CpDishPrint entities, and the entity mapping supplies the
            // insert and update SQL text.
            List<CpDishPrint> entitylist = Mapper.Map<List<CpDishPrint>>(project);
            IDictionary<string, DbParameter[]> sqls = new Dictionary<string, DbParameter[]>();
            var entityMapping = EntityMappingCollection.Mappings[typeof(CpDishPrint).FullName];
            int index = 0;
            var findlist = _dishPrintRepository.DatabaseHelper.GetAll<CpDishPrint>();
            foreach (var item in entitylist)
            {
                // An existing print row is matched on Dishno alone, compared exactly without the
                // trimming the query applies. SingleOrDefault throws if two existing rows share a
                // dish number.
                CpDishPrint find = findlist.Where(x => x.Dishno == item.Dishno).ToList().SingleOrDefault();
                string sql = entityMapping.InsertSql;
                if (find != null)
                {
                    sql = entityMapping.UpdateSql;
                }
                else
                {
                    // Only newly inserted rows have Kind forced to "1". An update keeps whatever
                    // Kind the model carried.
                    item.Kind = "1";
                }
                var parameters = _dishPrintRepository.GetParametersFromEntity(item, sql);
                // As in SaveDishOut, trailing spaces make each repeated SQL key unique before the
                // batch runs in one call.
                sqls.Add(sql + "".PadLeft(index, ' '), parameters);
                index++;
            }
            bool success = _dishPrintRepository.DatabaseHelper.ExecuteNonQuery(sqls);
            return success;
        }
    }
}
