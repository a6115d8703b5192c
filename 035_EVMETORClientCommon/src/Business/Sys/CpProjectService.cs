/*
 * Maintains kitchen print projects, the per-dish settings in the cp_dish_print table, and the area
 * projects that map table areas to print projects, and uses them to decide which projects each
 * order line prints to. Reads and edits go through one local repository whose DatabaseHelper runs
 * raw SQL, and in the queries that use ifnull that function is rewritten to coalesce when the
 * client is not on SQLite. GetCurrentOrderCp and GetCurrentOrderOut combine QueryCpProject,
 * GetAllCpArea and GetCpAreaDetail to turn order lines into CpProjectModel copies that carry the
 * line's id and grouping fields. SaveProjectData groups such copies into print job rows inside a
 * separate PGSqlHelper transaction, and the abnormal_kitchen methods store and report print
 * failure reasons.
 */
using AutoMapper;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.Client.Common.Business.Sys
{
    /// <summary>
    /// Every member shares the repository held in _CpProjectRepository. Its DatabaseHelper queries
    /// the dish-print, area, table and dish tables as well as cp_project, so the repository's
    /// entity type does not limit what is read or written.
    /// </summary>
    public class CpProjectService : ICpProjectService
    {
        /// <summary>
        /// Set once in the constructor and never replaced. Its GetParametersFromEntity also builds
        /// parameters for BtCp, CpArea, CpAreaDetail and the print job entities, not only for
        /// CpProject.
        /// </summary>
        private IRepository<EVMETOR.Middleware.Entities.Sys.CpProject> _CpProjectRepository = null;
        public CpProjectService()
        {
            // Takes the data file path and password from ClientConfig.Current when the service is
            // constructed, so that configuration must already be loaded before any instance is
            // created.
            _CpProjectRepository = new LocalRepository<CpProject>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit between quotes in SQL text; for example
        /// B'2 becomes B''2. Null comes back as null, which C# interpolation renders as nothing,
        /// giving the literal ''. Only string values pass through here; numeric ids are
        /// concatenated directly.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询360打印方案
        /// </summary>
        /// <returns></returns>
        public List<CpProjectModel> QueryCpReceiptAreaPrintProject()
        {
            // Keeps only projects whose IsReceiptPrintAreaProject equals 'Y' exactly as stored.
            // string.Format over the interpolated text changes nothing because the text has no
            // braces; any braces added later would be read as format items.
            string sql = string.Format($@" select * from selrofen_cp_project where IsReceiptPrintAreaProject is not null and IsReceiptPrintAreaProject = 'Y' ");

            IList<EVMETOR.Middleware.Entities.Sys.CpProject> list = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<EVMETOR.Middleware.Entities.Sys.CpProject>(sql);
            // The mapped IList is cast with as. If the result is not a List<CpProjectModel>, the
            // cast gives null and the method falls through to a new empty list, so callers always
            // receive a non-null list.
            List<CpProjectModel> listModel = Mapper.Map<IList<CpProjectModel>>(list) as List<CpProjectModel>;
            if (listModel != null && listModel.Count > 0)
            {
                return listModel;
            }
            return new List<CpProjectModel>();
        }
        /// <summary>
        /// Returns the projects used for kitchen and out printing. All rows are loaded with GetAll
        /// and filtered in memory to those whose IsReceiptPrintAreaProject is null, empty or
        /// whitespace, so a project with 'Y' or any other non-blank flag is left out.
        /// GetCurrentOrderCp and GetCurrentOrderOut resolve project ids only against this list.
        /// </summary>
        public List<CpProjectModel> QueryCpProject()
        {
            try
            {
                var list = _CpProjectRepository.DatabaseHelper.GetAll<EVMETOR.Middleware.Entities.Sys.CpProject>();
                var listModel = Mapper.Map<IList<CpProjectModel>>(list) as List<CpProjectModel>;
                if (listModel != null && listModel.Count > 0)
                {
                    var listData = listModel.Where(p => string.IsNullOrWhiteSpace(p.IsReceiptPrintAreaProject));
                    if (listData != null && listData.Count() > 0)
                    {
                        return listData.ToList();
                    }
                }
                return new List<CpProjectModel>();
            }
            catch (Exception ex)
            {
                // The step tag #8.3.1 follows the #8.3 entry that GetCurrentOrderOut logs just
                // before calling here. An error returns an empty list, which callers cannot tell
                // apart from having no projects, so every line then resolves to no project.
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#8.3.1】{ex.ToString()}");
                return new List<CpProjectModel>();
            }
        }

        /// <summary>
        /// 保存厨打方案
        /// </summary>
        /// <param name="project"></param>
        /// <param name="isNew"></param>
        /// <returns></returns>
        public bool SaveProject(CpProjectModel project, bool isNew)
        {
            // The model is mapped first, and the lookup by project.Id alone chooses between Insert
            // and Update, so project must be non-null. Exceptions from the lookup or from the
            // write are not caught here and reach the caller, so a normal return is always true.
            CpProject entity = Mapper.Map<CpProject>(project);
            bool result = false;
            var ent = _CpProjectRepository.GetById(new CpProject { Id = project.Id });
            result = true;
            if (ent == null)
            {
                _CpProjectRepository.Insert(entity);
            }
            else
            {
                _CpProjectRepository.Update(entity);
            }
            return result;
        }

        /// <summary>
        /// Collects the statements in a dictionary keyed by SQL text and runs them in one
        /// ExecuteNonQuery call. Each key must be distinct, and that holds here because every
        /// statement differs. Any exception is logged and reported as false.
        /// </summary>
        public bool DeleteProject(CpProjectModel project)
        {
            try
            {
                CpProject entity = Mapper.Map<CpProject>(project);
                Dictionary<string, DbParameter[]> sqlList = new Dictionary<string, DbParameter[]>();
                // Removes dish-print rows whose int_id column equals the project id. Rows that
                // refer to the project through int_id2, int_id3 or the out-id columns stay as they
                // are. The id is an int, so concatenating it cannot break the quoting.
                string strSql = "delete from  selrofen_cp_dish_print   where int_id = " + project.Id;
                sqlList.Add(strSql, null);

                // This C# check ignores case, so 'y' also counts, while the SQL in
                // QueryCpReceiptAreaPrintProject matches 'Y' as stored. For such projects, both
                // table columns that can name the project are reset to 0 before the project row is
                // deleted.
                if (!string.IsNullOrWhiteSpace(entity.IsReceiptPrintAreaProject) && entity.IsReceiptPrintAreaProject.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                {
                    strSql = string.Format($" update selrofen_bt_table set ReceiptPrePrintProjectId = 0 where ReceiptPrePrintProjectId = {project.Id} ");
                    sqlList.Add(strSql, null);
                    strSql = string.Format($" update selrofen_bt_table set ReceiptTotalPrintProjectId = 0 where ReceiptTotalPrintProjectId = {project.Id} ");
                    sqlList.Add(strSql, null);
                }

                // The project row is added last, after every statement that touches rows referring
                // to it.
                strSql = string.Format($" delete from selrofen_cp_project where int_id = {entity.Id} ");
                sqlList.Add(strSql, null);

                bool result = _CpProjectRepository.DatabaseHelper.ExecuteNonQuery(sqlList);
                return result;
            }
            catch (Exception ex)
            {
                EVMETOR.Middleware.Logger.ErrorLog("DeleteProject 发生异常！", ex);
                return false;
            }
        }

        /// <summary>
        /// Each row returned by the Select 1 query is mapped to a CpProject whose fields stay
        /// unset. Only whether at least one row came back matters: the result is true when the id
        /// exists and false otherwise, including when the helper returns null.
        /// </summary>
        public bool CheckID(int Id)
        {
            string sql = "Select 1 From selrofen_cp_project where int_id = " + Id;
            IList<EVMETOR.Middleware.Entities.Sys.CpProject> list = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<EVMETOR.Middleware.Entities.Sys.CpProject>(sql);
            if (list != null && list.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lists dishes with a non-empty zd_printflag together with a boolean that inverts it: '1'
        /// gives false, and any other value, such as '0', gives true. The WHERE clause excludes
        /// rows whose flag is null or empty. Errors are logged and give an empty list.
        /// </summary>
        public List<CpDishPrintModel> GetZDFlag()
        {
            try
            {
                string sql = "SELECT ch_dishno as Dishno,  (CASE ifnull(zd_printflag, '0')  WHEN '1' THEN false ELSE true END) AS zdflag  FROM selrofen_cp_dish_print WHERE ifnull(zd_printflag,'') !='' ";
                // SQLite provides ifnull, and the other engine is given COALESCE instead; both
                // take a value and a fallback here, so the result is the same. Replace is
                // case-sensitive, so only lowercase ifnull is rewritten, and the SQL must keep
                // that spelling.
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "COALESCE");
                }
                IList<CpDishPrintModel> list = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CpDishPrintModel>(sql);
                if (list != null && list.Count > 0)
                {
                    return list.ToList();
                }
                return new List<CpDishPrintModel>();
            }
            catch (Exception ex)
            {
                EVMETOR.Middleware.Logger.ErrorLog("GetZDFlag 发生异常！", ex);
                return new List<CpDishPrintModel>();
            }
        }

        /// <summary>
        /// Returns every dish-print row mapped to CpDishPrintModel. An error or an empty table
        /// gives an empty list.
        /// </summary>
        public List<CpDishPrintModel> GetAllDishProjectInfo()
        {
            try
            {
                string sql = " SELECT * FROM selrofen_cp_dish_print ";
                IList<CpDishPrint> list = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CpDishPrint>(sql);
                List<CpDishPrintModel> listModel = Mapper.Map<IList<CpDishPrintModel>>(list) as List<CpDishPrintModel>;
                if (listModel != null && listModel.Count > 0)
                {
                    return listModel;
                }
                return new List<CpDishPrintModel>();
            }
            catch (Exception ex)
            {
                EVMETOR.Middleware.Logger.ErrorLog("GetAllDishProjectInfo 发生异常！", ex);
                return new List<CpDishPrintModel>();
            }
        }

        /// <summary>
        /// 根据品项获取厨打方案
        /// </summary>
        /// <returns></returns>
        public List<CpProjectModel> GetDishProject()
        {
            // The inner UNION ALL turns the three project slots int_id, int_id2 and int_id3 of
            // each mode '1' dish into one row per slot. Null or non-positive slots become 0 and
            // are then dropped by P.int_id > 0; the union's column takes its name from the first
            // SELECT, so that filter covers all three branches. Example: a dish with int_id 5,
            // int_id2 0 and int_id3 7 yields rows for projects 5 and 7, while the same id in two
            // slots yields two rows. Each -- comment must stay on its own line, or the rest of the
            // statement becomes comment.
            string sql = @"
SELECT  trim(a.ch_dishno) as DishNo,
        a.KPrintSaleMode as KPrintSaleMode,
        trim(ifnull(c.ch_seriesno,'')) as SeriesNo,--取SeriesNo用于找到临时菜对应的厨打方案
        b.*
FROM    ( SELECT    *
          FROM      ( SELECT    trim(ch_dishno) as ch_dishno,
                                KPrintSaleMode as KPrintSaleMode,
                                CASE WHEN int_id IS NOT  NULL
                                          AND int_id > 0 THEN int_id
                                     ELSE 0
                                END AS int_id
                      FROM      selrofen_cp_dish_print
                      WHERE     ch_cpmode = '1'
                      UNION ALL
                      SELECT    trim(ch_dishno) as  ch_dishno,
                                KPrintSaleMode as KPrintSaleMode,
                                CASE WHEN int_id2 IS NOT  NULL
                                          AND int_id2 > 0 THEN int_id2
                                     ELSE 0
                                END AS int_id2
                      FROM      selrofen_cp_dish_print
                      WHERE     ch_cpmode = '1'
                      UNION ALL
                      SELECT    trim(ch_dishno) as ch_dishno ,
                                KPrintSaleMode as KPrintSaleMode,
                                CASE WHEN int_id3 IS NOT  NULL
                                          AND int_id3 > 0 THEN int_id3
                                     ELSE 0
                                END AS int_id3
                      FROM      selrofen_cp_dish_print
                      WHERE     ch_cpmode = '1'
                    ) AS P
          WHERE     P.int_id > 0
        ) AS a
        LEFT JOIN selrofen_cp_project b ON a.int_id = b.int_id
        LEFT JOIN selrofen_bt_dish    c ON trim(a.ch_dishno) = trim(c.ch_dishno)";
            // Both joins are LEFT joins, so a slot id with no matching project still returns a row
            // with empty project columns. SeriesNo falls back to '' when the dish has no row in
            // the dish table.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }

            IList<EVMETOR.Middleware.Entities.Sys.CpProject> list = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<EVMETOR.Middleware.Entities.Sys.CpProject>(sql);
            List<CpProjectModel> listModel = Mapper.Map<IList<CpProjectModel>>(list) as List<CpProjectModel>;
            if (listModel != null && listModel.Count > 0)
            {
                return listModel;
            }
            return new List<CpProjectModel>();
        }

        /// <summary>
        /// 根据品项获取出品区域方案
        /// </summary>
        /// <returns></returns>
        public List<CpProjectModel> GetDishOutProject()
        {
            // Works like GetDishProject, but over the out slots int_outid1 to int_outid3 of dishes
            // whose ch_outmode is '1', joined to the project table by int_id. The second branch
            // has no ELSE, so a missing or non-positive slot becomes NULL there, and the > 0
            // filter drops it just as it drops the 0 from the other branches. KPrintSaleMode is
            // not selected, so it stays unset on these models.
            string sql = @"
SELECT  trim(a.ch_dishno) as DishNo,
        trim(ifnull(c.ch_seriesno, '')) as SeriesNo,--取SeriesNo用于找到临时菜对应的出品方案
        b.*
FROM    ( SELECT    *
          FROM      ( SELECT    trim(ch_dishno) as ch_dishno,
                                CASE WHEN int_outid1 IS NOT  NULL
                                          AND int_outid1 > 0 THEN int_outid1
                                     ELSE 0
                                END AS int_outid
                      FROM      selrofen_cp_dish_print
                      WHERE     ch_outmode = '1'
                      UNION ALL
                      SELECT    trim(ch_dishno) as  ch_dishno,
                                CASE WHEN int_outid2 IS NOT  NULL
                                          AND int_outid2 > 0 THEN int_outid2
                                END AS int_outid2
                      FROM      selrofen_cp_dish_print
                      WHERE     ch_outmode = '1'
                      UNION ALL
                      SELECT    trim(ch_dishno) as ch_dishno ,
                                CASE WHEN int_outid3 IS NOT  NULL
                                          AND int_outid3 > 0 THEN int_outid3
                                     ELSE 0
                                END AS int_outid3
                      FROM      selrofen_cp_dish_print
                      WHERE     ch_outmode = '1'
                    ) AS P
          WHERE     P.int_outid > 0
        ) AS a
        LEFT JOIN selrofen_cp_project b ON a.int_outid = b.int_id
        LEFT JOIN selrofen_bt_dish    c ON trim(a.ch_dishno) = trim(c.ch_dishno)";
            // Same lowercase ifnull rewrite as in the other queries; a different spelling would
            // reach the non-SQLite engine unchanged.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }

            IList<EVMETOR.Middleware.Entities.Sys.CpProject> list = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<EVMETOR.Middleware.Entities.Sys.CpProject>(sql);
            List<CpProjectModel> listModel = Mapper.Map<IList<CpProjectModel>>(list) as List<CpProjectModel>;
            if (listModel != null && listModel.Count > 0)
            {
                return listModel;
            }
            return new List<CpProjectModel>();
        }

        /// <summary>
        /// 根据品项获取厨打方案
        /// </summary>
        /// <returns></returns>
        public string GetCpProjectByDishno(string dishno)
        {
            // Returns ch_cpmode for the row whose ch_dishno equals dishno exactly, without the
            // trimming the other queries apply. No row, a null result or an empty value all give
            // "0". If the helper returns DBNull for a NULL column, its ToString is empty, so that
            // case also gives "0".
            object obj = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsSingle($@"select ch_cpmode from selrofen_cp_dish_print where ch_dishno = '{EscapeSqlText(dishno)}'");
            if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
            {
                return obj.ToString();
            }
            return "0";
        }

        /// <summary>
        /// 品项大类list
        /// </summary>
        /// <returns></returns>
        public List<BtCpModel> GetBtCpList()
        {
            // Loads every row of the bt_cp table. An empty result gives an empty list, while query
            // errors are not caught and reach the caller.
            string sql = "select * from selrofen_bt_cp";
            IList<BtCp> list = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<BtCp>(sql);
            List<BtCpModel> listModel = Mapper.Map<IList<BtCpModel>>(list) as List<BtCpModel>;
            if (listModel != null && listModel.Count > 0)
            {
                return listModel;
            }
            return new List<BtCpModel>();
        }

        /// <summary>
        /// 保存品项大类list
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool SaveBtCpList(List<BtCpModel> list)
        {
            // Each item becomes the mapping's UpdateSql with its own parameters. The dictionary
            // needs unique keys, so the i-th statement gets i trailing spaces: with three items
            // the keys are the SQL followed by zero, one and two spaces, and the database ignores
            // the extra spaces. The bool returned by the batch is passed back as it is.
            var listbtcp = Mapper.Map<IList<BtCp>>(list) as List<BtCp>;
            Dictionary<string, DbParameter[]> multiSql = new Dictionary<string, DbParameter[]>();
            EntityMapping mapping = EntityMappingCollection.Mappings[typeof(BtCp).FullName];
            string strSql = mapping.UpdateSql;
            int i = 0;
            foreach (var m in listbtcp)
            {
                DbParameter[] paras = _CpProjectRepository.GetParametersFromEntity(m, strSql);
                multiSql.Add(strSql + "".PadLeft(i, ' '), paras);
                i++;
            }
            bool result = false;
            result = _CpProjectRepository.DatabaseHelper.ExecuteNonQuery(multiSql);
            return result;

        }

        /// <summary>
        /// 获取所有新菜分类名称
        /// </summary>
        public string GetBtCpNewName(string typeno)
        {
            // Looks up vch_typenewname for one vch_typeno, and a null result gives an empty
            // string. The type number is escaped because it sits inside quotes.
            string sql = "select vch_typenewname from selrofen_bt_cp where vch_typeno = '" + EscapeSqlText(typeno) + "'";
            object obj = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsSingle(sql);
            return obj == null ? "" : obj.ToString();
        }

        /// <summary>
        /// 重置cybr_bt_cp表的新分类名称
        /// </summary>
        /// <returns></returns>
        public bool ResetBtcp()
        {

            // Clears vch_typenewname on every row of the bt_cp table. The method returns true
            // whatever the affected count is, and an exception from the statement reaches the
            // caller.
            string sql = "update selrofen_bt_cp set  vch_typenewname = ''";
            int count = _CpProjectRepository.DatabaseHelper.ExecuteNonQuery(sql);
            return true;
        }

        //cp area

        public List<CpProjectModel> QueryCpProjectIPAddress()
        {
            // Selects only the id, name and IP address of projects whose ch_printer_mode is '2'
            // and whose ch_ipaddress is not empty, aliased to Id, ProjectName and Ipaddress. Every
            // other field of the returned models keeps its default. The -- comments end at their
            // line breaks inside the verbatim string, so each must stay on its own line.
            string sql = string.Format($@"SELECT int_id as Id, --厨打编码
                                                vch_name as ProjectName, --厨q打名称
                                                ch_ipaddress as Ipaddress --对应IP地址
                                        FROM  selrofen_cp_project
                                        WHERE ch_printer_mode = '2' and ifnull(ch_ipaddress, '') != '' ");
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            IList<EVMETOR.Middleware.Entities.Sys.CpProject> list = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<EVMETOR.Middleware.Entities.Sys.CpProject>(sql);
            List<CpProjectModel> listModel = Mapper.Map<IList<CpProjectModel>>(list) as List<CpProjectModel>;
            if (listModel != null && listModel.Count > 0)
            {
                return listModel;
            }
            return new List<CpProjectModel>();
        }

        /// <summary>
        /// Loads all area projects and sorts them by IntAreaid; a null mapping result is returned
        /// as it is. On error the #8.2.1 step is logged, following the #8.2 entry that
        /// GetCurrentOrderOut writes before calling here, and an empty list is returned.
        /// </summary>
        public List<CpAreaModel> GetAllCpArea()
        {
            try
            {
                var list = _CpProjectRepository.DatabaseHelper.GetAll<CpArea>();
                var listModel = Mapper.Map<List<CpAreaModel>>(list);
                if (listModel != null)
                {
                    listModel = listModel.OrderBy(x => x.IntAreaid).ToList();
                }
                return listModel;
            }
            catch (Exception ex)
            {
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#8.2.1】{ex.ToString()}");
                return new List<CpAreaModel>();
            }

        }

        /// <summary>
        /// Checks that the area id is free when isNew is true and already stored when isNew is
        /// false. If not, it writes a message into strError and returns false without writing
        /// anything; for example, isNew true with area 4 already stored returns false. Only after
        /// this check is the insert or update statement taken from the CpArea mapping.
        /// </summary>
        public bool SaveCpArea(CpAreaModel model, bool isNew, ref string strError)
        {
            var entity = Mapper.Map<CpArea>(model);
            Dictionary<string, DbParameter[]> multiSql = new Dictionary<string, DbParameter[]>();
            EntityMapping mapping = EntityMappingCollection.Mappings[typeof(CpArea).FullName];
            string strSql = string.Empty;

            // count(1) comes back as an object, so TryInt converts it to an int before it is
            // compared with zero.
            var k = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsSingle($@"select count(1) from selrofen_cp_area where int_areaid = " + entity.IntAreaid);

            bool result = true;
            if (isNew)
            {
                if (EVMETOR.Core.Extensions.TryInt(k) > 0)
                {
                    strError = "方案id：" + entity.IntAreaid.ToString() + "已经存在，请重新输入！";
                    return false;
                }
                strSql = mapping.InsertSql;
            }
            else
            {
                if (EVMETOR.Core.Extensions.TryInt(k) == 0)
                {
                    strError = "方案id：" + entity.IntAreaid.ToString() + "不存在，请检查界面数据或退出刷新后重新修改！";
                    return false;
                }
                strSql = mapping.UpdateSql;
            }
            var paras = _CpProjectRepository.GetParametersFromEntity(entity, strSql);
            // PadLeft(0) adds nothing, so the area statement keeps its plain text as its key. The
            // detail inserts start at one trailing space, so none of their identical keys repeat.
            multiSql.Add(strSql + "".PadLeft(0, ' '), paras);
            // Detail rows are replaced only when ListDetail has entries. The delete of the area's
            // old detail rows is added before the inserts so the new rows are not removed. A null
            // or empty ListDetail leaves the stored detail rows unchanged.
            if (model.ListDetail != null && model.ListDetail.Count > 0)
            {
                multiSql.Add($@" delete from selrofen_cp_area_detail where int_areaid = {model.IntAreaid}", null);
                var typeMapping = EntityMappingCollection.Mappings[typeof(CpAreaDetail).FullName];
                strSql = typeMapping.InsertSql;
                var listDetail = Mapper.Map<List<CpAreaDetail>>(model.ListDetail);
                int i = 1;
                foreach (var m in listDetail)
                {
                    paras = _CpProjectRepository.GetParametersFromEntity(m, strSql);
                    multiSql.Add(strSql + "".PadLeft(i, ' '), paras);
                    i++;
                }
            }
            // All statements, with the area row first, go to one ExecuteNonQuery call, and its
            // bool is returned. Exceptions are not caught here.
            result = _CpProjectRepository.DatabaseHelper.ExecuteNonQuery(multiSql);
            return result;
        }

        /// <summary>
        /// Refuses to delete, and sets strError, when the area id is no longer stored or when any
        /// dish-print row refers to it through int_areaid, int_areaid2 or int_areaid3. The out-area
        /// columns are not checked. Detail rows are deleted before the area row in the same batch.
        /// </summary>
        public bool DeleteCpArea(CpAreaModel model, ref string strError)
        {
            var id = model.IntAreaid;
            var k = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsSingle($@"select count(1) from selrofen_cp_area where int_areaid = " + id.ToString());
            if (EVMETOR.Core.Extensions.TryInt(k) == 0)
            {
                strError = "方案id：" + id.ToString() + "不存在，可能已经删除，请刷新界面！";
                return false;
            }

            k = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsSingle($@"SELECT COUNT(1) FROM selrofen_cp_dish_print where int_areaid={id} or int_areaid2={id}  or int_areaid3={id} ");
            if (EVMETOR.Core.Extensions.TryInt(k) > 0)
            {
                strError = "当前区域方案存在餐桌资料，不能删除！";
                return false;
            }
            Dictionary<string, DbParameter[]> multiSql = new Dictionary<string, DbParameter[]>();

            multiSql.Add("delete from selrofen_cp_area_detail where int_areaid = " + id.ToString(), null);
            multiSql.Add("delete from selrofen_cp_area where int_areaid = " + id.ToString(), null);

            bool result = _CpProjectRepository.DatabaseHelper.ExecuteNonQuery(multiSql);
            return result;
        }

        /// <summary>
        /// Returns one row for each area in the bt_table_area table for the given area project.
        /// IntId is the project assigned to that area in the area detail table, or 0 where none is
        /// assigned. Example: areas A1 and A2 with only (5, A1, 12) stored give (5, A1, 12) and (5,
        /// A2, 0) for areaid 5.
        /// </summary>
        public List<CpAreaDetailModel> GetCpAreaDetail(int areaid)
        {
            string sql = $@"SELECT {areaid} AS IntAreaid,a.ch_areano AS AreaNo , coalesce(b.int_id,0) AS IntId  FROM selrofen_bt_table_area AS a
LEFT JOIN selrofen_cp_area_detail b ON a.ch_areano = b.ch_areano and b.int_areaid = {areaid} ";
            // With areaid 0 the join is skipped, and every area comes back with IntId 0, so detail
            // rows stored under id 0 are never read.
            if (areaid == 0)
            {
                sql = $@"SELECT {areaid} AS IntAreaid,a.ch_areano AS AreaNo , 0 AS IntId  FROM selrofen_bt_table_area AS a";
            }
            IList<CpAreaDetailModel> list = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CpAreaDetailModel>(sql);
            return list == null ? new List<CpAreaDetailModel>() : list.ToList();
        }

        /// <summary>
        /// Resolves which kitchen print projects each order line goes to. It returns one
        /// CpProjectModel copy per line and matched slot, stamped with the line's DishNo, SeriesNo,
        /// TypeNo, IntId, Spec and KPrintSaleMode. Lines that match nothing, are switched off, or
        /// belong to another sale mode are put into notPrintDishList.
        /// </summary>
        public List<CpProjectModel> GetCurrentOrderCp(List<OrderDishModel> listDish, ref List<OrderDishModel> notPrintDishList)
        {
            List<CpProjectModel> listSource = new List<CpProjectModel>();

            // notPrintDishList is always replaced, so any list the caller passed in is discarded
            // before any work starts. listDish must not be null.
            notPrintDishList = new List<OrderDishModel>();

            // An empty order returns early with both lists empty.
            if (listDish.Count == 0) return listSource;

            //是否包括临时菜
            bool isContainsLSC = false;

            string dishnoes = string.Empty;

            // Builds the IN list from trimmed, escaped dish codes, and notes whether any line has
            // the code lsc99, compared after trimming and without regard to case. Those lines and
            // lines with a blank code are left out of the list. Example: codes 'A01 ', 'LSC99' and
            // B'2 give 'A01','B''2' once the trailing comma is trimmed below.
            listDish.ForEach(x =>
            {
                if (!string.IsNullOrWhiteSpace(x.ChDishno))
                {
                    if (x.ChDishno.Trim().ToLower() != "lsc99")
                    {
                        dishnoes += "'" + EscapeSqlText(x.ChDishno.Trim()) + "',";
                    }
                    else
                    {
                        isContainsLSC = true;
                    }
                }
            });

            dishnoes = dishnoes.TrimEnd(',');

            List<CpDishPrint> printList = new List<CpDishPrint>();

            // When every line is lsc99 or blank, the list is empty and the query is skipped,
            // because IN () is not valid SQL.
            if (!string.IsNullOrWhiteSpace(dishnoes))
            {
                string sql1 = $@"select * from selrofen_cp_dish_print where ch_dishno in ({dishnoes}) ";
                printList = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CpDishPrint>(sql1).ToList();
            }

            try
            {
                // Each lsc99 line with an LscSeriesNo borrows the settings of one dish in that
                // series: the first dish-print row, by dish number, whose mode has at least one
                // positive slot. Its Dishno is overwritten with the line's own code so the
                // per-line lookup below can find it.
                if (isContainsLSC)
                {
                    foreach (var temp in listDish)
                    {
                        if (temp.ChDishno.Trim().ToLower() == "lsc99" && !string.IsNullOrWhiteSpace(temp.LscSeriesNo))
                        {
                            string sql = $@"   select a.*
                                                        from   selrofen_cp_dish_print a
                                                                inner join selrofen_bt_dish b on trim(a.ch_dishno) = trim(b.ch_dishno)
                                                        where  b.ch_seriesno = '{EscapeSqlText(temp.LscSeriesNo)}' 
                                                                and (      (a.ch_cpmode = '1' and  (a.int_id > 0 or a.int_id2 > 0 or a.int_id3 > 0) )
                                                                        or (a.ch_cpmode = '2' and  (a.int_areaid > 0 or a.int_areaid2 > 0 or a.int_areaid3 > 0) )
                                                                    )
                                                        order by b.ch_dishno
                                                        limit 1 ";
                            CpDishPrint cp = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CpDishPrint>(sql).FirstOrDefault();
                            if (printList == null)
                            {
                                printList = new List<CpDishPrint>();
                            }
                            if (cp != null)
                            {
                                cp.Dishno = temp.ChDishno;
                                printList.Add(cp);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged. Lines already matched carry on, and lsc99 lines
                // that found nothing fall into notPrintDishList later.
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogs($@"区域厨打：临时菜方案发生异常！{ex.ToString()}");
            }

            // With no settings at all, notPrintDishList becomes the caller's listDish itself, not
            // a copy, so changes made through one list are seen through the other.
            if (printList == null || printList.Count == 0)
            {
                notPrintDishList = listDish;
                return listSource;
            }

            // mealType is '2' when the sale mode is table, '1' for pos, and '3' otherwise; the
            // comparison ignores case. SaleMode must not be null.
            string mealType = "3";

            if (ClientConfig.Current.SaleMode.ToLower().Equals("table"))
            {
                mealType = "2";
            }
            else if (ClientConfig.Current.SaleMode.ToLower().Equals("pos"))
            {
                mealType = "1";
            }

            // These three lists are loaded once per call and searched in memory for every line.
            // GetCpAreaDetail, by contrast, runs a query again for every area slot of every line.
            var areaList = GetAllCpArea();
            var cpList = QueryCpProject();
            var bttablelist = (_CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DiningTable>(@"select * from selrofen_bt_table", CommandType.Text).ToList());
            foreach (var item in listDish)
            {
                // Lines are matched to settings by trimmed dish code using a case-sensitive
                // comparison, and the first matching row wins.
                var print = printList.Find(x => x.Dishno.Trim() == item.ChDishno.Trim());
                if (print == null)
                {
                    notPrintDishList.Add(item);
                    continue;
                }
                // A line is skipped when its Cpmode is '0', or when its KPrintSaleMode is neither
                // '3' nor the current mealType. Example: in table mode (mealType '2') a dish set
                // to '1' is skipped and one set to '2' or '3' goes on. When mealType itself is
                // '3', only dishes set to '3' pass.
                if (print.Cpmode == "0" || (print.KPrintSaleMode != "3" && print.KPrintSaleMode != mealType))
                {
                    notPrintDishList.Add(item);
                    continue;
                }

                bool fitDish = false;
                bool fitDish2 = false;
                bool fitDish3 = false;


                // By-dish mode checks each of the three slots on its own, so one line can yield up
                // to three entries, and the same project named in two slots yields two. A slot id
                // missing from cpList adds nothing; this includes any project with a non-blank
                // IsReceiptPrintAreaProject.
                if (print.Cpmode == "1")//设定出单模式为按品项出单
                {
                    if (print.Id > 0)
                    {
                        var use = cpList.Find(x => x.Id == print.Id);
                        if (use != null)
                        {
                            // The per-line fields are written onto the object returned by
                            // CloneSingle, not onto the cpList entry that later lines search.
                            // IntId carries the order line id as text, and SaveProjectData
                            // compares it with IntId.ToString() to find the line again.
                            var usec = ClientConfig.Current.CloneSingle<CpProjectModel>(use);
                            usec.DishNo = item.ChDishno.Trim();
                            // A line without Dish data gets empty SeriesNo and TypeNo, so it is
                            // grouped with other such lines when SaveProjectData splits jobs by
                            // type or series.
                            usec.SeriesNo = item.Dish == null ? "" : item.Dish.ChSeriesno;
                            usec.TypeNo = item.Dish == null ? "" : item.Dish.ChTypeno;
                            usec.IntId = item.IntId.ToString();
                            usec.Spec = item.VchSpec;
                            usec.KPrintSaleMode = print.KPrintSaleMode;
                            fitDish = true;
                            listSource.Add(usec);
                        }
                    }
                    if (print.Id2 > 0)
                    {
                        var use = cpList.Find(x => x.Id == print.Id2);
                        if (use != null)
                        {
                            var usec = ClientConfig.Current.CloneSingle<CpProjectModel>(use);
                            usec.DishNo = item.ChDishno.Trim();
                            usec.SeriesNo = item.Dish == null ? "" : item.Dish.ChSeriesno;
                            usec.TypeNo = item.Dish == null ? "" : item.Dish.ChTypeno;
                            usec.IntId = item.IntId.ToString();
                            usec.Spec = item.VchSpec;
                            usec.KPrintSaleMode = print.KPrintSaleMode;
                            fitDish2 = true;
                            listSource.Add(usec);
                        }
                    }
                    if (print.Id3 > 0)
                    {
                        var use = cpList.Find(x => x.Id == print.Id3);
                        if (use != null)
                        {
                            var usec = ClientConfig.Current.CloneSingle<CpProjectModel>(use);
                            usec.DishNo = item.ChDishno.Trim();
                            usec.SeriesNo = item.Dish == null ? "" : item.Dish.ChSeriesno;
                            usec.TypeNo = item.Dish == null ? "" : item.Dish.ChTypeno;
                            usec.IntId = item.IntId.ToString();
                            usec.Spec = item.VchSpec;
                            usec.KPrintSaleMode = print.KPrintSaleMode;
                            fitDish3 = true;
                            listSource.Add(usec);
                        }
                    }

                    // Only a line that resolved no slot at all goes to notPrintDishList. A line
                    // with at least one hit prints only through the slots that resolved.
                    if (!fitDish && !fitDish2 && !fitDish3)
                    {
                        notPrintDishList.Add(item);
                        continue;
                    }

                }
                else if (print.Cpmode == "2")
                {
                    // By-area mode works in three steps: the slot names an area project, the
                    // line's table gives its area number, and the area detail row for that number
                    // names the print project. Example: Areaid 4, with table T5 in area A2 and
                    // detail (4, A2, 9), selects project 9. An IntId of 0 means the area has no
                    // project and adds nothing.
                    if (print.Areaid > 0)
                    {
                        var area = areaList.Find(x => x.IntAreaid == print.Areaid);
                        if (area != null)
                        {
                            var detailList = GetCpAreaDetail(area.IntAreaid);
                            // The table is matched by exact table number against every row of the
                            // table list.
                            var table = bttablelist.Find(x => x.Tableno == item.ChTableno);


                            // Table "Q000", and any table not found in selrofen_bt_table, is treated
                            // as area "Q1".
                            var extDish = detailList.Find(x => x.AreaNo == (item.ChTableno == "Q000" ? "Q1" : (table == null ? "Q1" : table.Areano)));
                            // extDish is null when the area number has no row in the area list
                            // returned by GetCpAreaDetail, and IntId is 0 when no project is
                            // assigned to it. Either way this slot adds no entry.
                            if (extDish != null && extDish.IntId > 0)
                            {
                                var cpdish = cpList.Find(x => x.Id == extDish.IntId);
                                if (cpdish != null)
                                {
                                    var usec = ClientConfig.Current.CloneSingle<CpProjectModel>(cpdish);

                                    // Only area mode fills AreaProjectid, AreaProjectName and
                                    // Areano, and SaveProjectData copies all three onto its print
                                    // job header.
                                    usec.AreaProjectid = area.IntAreaid;
                                    usec.AreaProjectName = area.ChName;
                                    usec.Areano = extDish.AreaNo;

                                    usec.DishNo = item.ChDishno.Trim();
                                    usec.SeriesNo = item.Dish == null ? "" : item.Dish.ChSeriesno;
                                    usec.TypeNo = item.Dish == null ? "" : item.Dish.ChTypeno;
                                    usec.IntId = item.IntId.ToString();
                                    usec.Spec = item.VchSpec;
                                    usec.KPrintSaleMode = print.KPrintSaleMode;
                                    fitDish = true;
                                    listSource.Add(usec);
                                }
                            }
                        }
                    }

                    // The second and third area slots repeat the same steps with Areaid2 and
                    // Areaid3, each adding its own entry, so a line can reach the same project
                    // through several slots.
                    if (print.Areaid2 > 0)
                    {
                        var area = areaList.Find(x => x.IntAreaid == print.Areaid2);
                        if (area != null)
                        {
                            var detailList = GetCpAreaDetail(area.IntAreaid);
                            var table = bttablelist.Find(x => x.Tableno == item.ChTableno);
                            var extDish = detailList.Find(x => x.AreaNo == (item.ChTableno == "Q000" ? "Q1" : (table == null ? "Q1" : table.Areano)));
                            if (extDish != null && extDish.IntId > 0)
                            {
                                var cpdish = cpList.Find(x => x.Id == extDish.IntId);
                                if (cpdish != null)
                                {
                                    var usec = ClientConfig.Current.CloneSingle<CpProjectModel>(cpdish);

                                    usec.AreaProjectid = area.IntAreaid;
                                    usec.AreaProjectName = area.ChName;
                                    usec.Areano = extDish.AreaNo;

                                    usec.DishNo = item.ChDishno.Trim();
                                    usec.SeriesNo = item.Dish == null ? "" : item.Dish.ChSeriesno;
                                    usec.TypeNo = item.Dish == null ? "" : item.Dish.ChTypeno;
                                    usec.IntId = item.IntId.ToString();
                                    usec.Spec = item.VchSpec;
                                    usec.KPrintSaleMode = print.KPrintSaleMode;
                                    fitDish2 = true;
                                    listSource.Add(usec);
                                }
                            }
                        }
                    }

                    if (print.Areaid3 > 0)
                    {
                        var area = areaList.Find(x => x.IntAreaid == print.Areaid3);
                        if (area != null)
                        {
                            var detailList = GetCpAreaDetail(area.IntAreaid);

                            var table = bttablelist.Find(x => x.Tableno == item.ChTableno);
                            var extDish = detailList.Find(x => x.AreaNo == (item.ChTableno == "Q000" ? "Q1" : (table == null ? "Q1" : table.Areano)));
                            if (extDish != null && extDish.IntId > 0)
                            {
                                var cpdish = cpList.Find(x => x.Id == extDish.IntId);
                                if (cpdish != null)
                                {
                                    var usec = ClientConfig.Current.CloneSingle<CpProjectModel>(cpdish);

                                    usec.AreaProjectid = area.IntAreaid;
                                    usec.AreaProjectName = area.ChName;
                                    usec.Areano = extDish.AreaNo;

                                    usec.DishNo = item.ChDishno.Trim();
                                    usec.SeriesNo = item.Dish == null ? "" : item.Dish.ChSeriesno;
                                    usec.TypeNo = item.Dish == null ? "" : item.Dish.ChTypeno;
                                    usec.IntId = item.IntId.ToString();
                                    usec.Spec = item.VchSpec;
                                    usec.KPrintSaleMode = print.KPrintSaleMode;
                                    fitDish3 = true;
                                    listSource.Add(usec);
                                }
                            }
                        }
                    }

                    if (!fitDish && !fitDish2 && !fitDish3)
                    {
                        notPrintDishList.Add(item);
                        continue;
                    }

                }
                else
                {
                    // A Cpmode other than '0', '1' or '2' drops the line without adding it to
                    // notPrintDishList, so the line appears in neither list.
                    continue;
                }
            }
            return listSource;
        }

        /// <summary>
        /// 获取批量厨打
        /// </summary>
        /// <param name="tableNos"></param>
        /// <returns></returns>
        public List<CpProjectModel> GetAreaCpProjectModelList(List<string> tableNos)
        {
            // Returns area-mode print projects for the dishes on the given tables. A null or empty
            // table list returns an empty list without running a query.
            if (tableNos == null || tableNos.Count <= 0)
            {
                return new List<CpProjectModel>();
            }
            // Each table number is escaped, and the numbers are joined into a quoted,
            // comma-separated list. Example: A1 and B'2 give 'A1','B''2'.
            string tableNoString = $@"'{string.Join(@"','", tableNos.Select(t => EscapeSqlText(t)).ToArray())}'";
            // The UNION ALL spreads the three area slots of each mode '2' dish into separate rows,
            // named by the first SELECT's int_areaid, and keeps those above 0. Subquery e links
            // each listed table's area to the area detail rows for that area number. The inner
            // join then keeps only slots whose area project has a detail row there, and e.int_id
            // selects the print project. Several listed tables in the same area repeat the rows
            // once per table.
            string sql = $@"
        SELECT  trim(a.ch_dishno) as DishNo,
                a.KPrintSaleMode as KPrintSaleMode,
                trim(ifnull(c.ch_seriesno,'')) as SeriesNo,--取SeriesNo用于找到临时菜对应的厨打方案
                b.*
        FROM    ( SELECT    *
                  FROM      ( SELECT    trim(ch_dishno) as ch_dishno,
                                        KPrintSaleMode as KPrintSaleMode,
                                        CASE WHEN int_id IS NOT  NULL
                                                  AND int_areaid > 0 THEN int_areaid
                                             ELSE 0
                                        END AS int_areaid
                              FROM      selrofen_cp_dish_print
                              WHERE     ch_cpmode = '2'
                              UNION ALL
                              SELECT    trim(ch_dishno) as  ch_dishno,
                                        KPrintSaleMode as KPrintSaleMode,
                                        CASE WHEN int_id2 IS NOT  NULL
                                                  AND int_areaid2 > 0 THEN int_areaid2
                                             ELSE 0
                                        END AS int_areaid2
                              FROM      selrofen_cp_dish_print
                              WHERE     ch_cpmode = '2'
                              UNION ALL
                              SELECT    trim(ch_dishno) as ch_dishno ,
                                        KPrintSaleMode as KPrintSaleMode,
                                        CASE WHEN int_id3 IS NOT  NULL
                                                  AND int_areaid3 > 0 THEN int_areaid3
                                             ELSE 0
                                        END AS int_areaid3
                              FROM      selrofen_cp_dish_print
                              WHERE     ch_cpmode = '2'
                            ) AS P
                  WHERE     P.int_areaid > 0
                ) AS a

                inner join
                ( select ifnull(d.int_id,0) as int_id, d.int_areaid as int_areaid from  selrofen_bt_table_area  c
                                                  inner join  selrofen_bt_table t on t.ch_areano = c.ch_areano and t.ch_tableno in ({tableNoString})
                                                  LEFT JOIN selrofen_cp_area_detail d ON c.ch_areano = d.ch_areano
                ) e on a.int_areaid = e.int_areaid
                LEFT JOIN selrofen_cp_project b ON e.int_id = b.int_id
                LEFT JOIN selrofen_bt_dish    c ON trim(a.ch_dishno) = trim(c.ch_dishno) ";
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }

            IList<EVMETOR.Middleware.Entities.Sys.CpProject> list = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<EVMETOR.Middleware.Entities.Sys.CpProject>(sql);

            List<CpProjectModel> listModel = Mapper.Map<IList<CpProjectModel>>(list) as List<CpProjectModel>;

            // An empty mapping result is replaced by a new list, so the result is never null.
            if (listModel != null && listModel.Count > 0) { } else { listModel = new List<CpProjectModel>(); }
            return listModel;
        }

        /// <summary>
        /// Resolves out print projects per order line the same way GetCurrentOrderCp resolves
        /// kitchen ones, but using Outmode, Outid1 to Outid3 and Areaout1 to Areaout3. It copies
        /// FdOutprintFlag instead of TypeNo and the area fields, and keeps no list of unprinted
        /// lines. Each numbered step goes to the kitchen print step log, and any exception produces
        /// the #999 entry and an empty list.
        /// </summary>
        public List<CpProjectModel> GetCurrentOrderOut(List<OrderDishModel> listDish)
        {
            try
            {
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#1】");
                List<CpProjectModel> listSource = new List<CpProjectModel>();

                if (listDish.Count == 0) return listSource;
                //是否包括临时菜
                bool isContainsLSC = false;

                string dishnoes = string.Empty;
                string LscSeriesNos = "";

                listDish.ForEach(x =>
                {
                    if (!string.IsNullOrWhiteSpace(x.ChDishno))
                    {
                        if (x.ChDishno.Trim().ToLower() == "lsc99")
                        {
                            // LscSeriesNos is built only for the step log and is not used in any
                            // SQL, so it is not escaped.
                            LscSeriesNos += "'" + x.LscSeriesNo.TryStr() + "',";
                            isContainsLSC = true;
                        }
                        else
                        {
                            dishnoes += "'" + EscapeSqlText(x.ChDishno.Trim()) + "',";
                        }
                    }
                });

                dishnoes = dishnoes.TrimEnd(',');
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#2】。品项：{dishnoes}临时菜类别：{LscSeriesNos}");
                List<CpDishPrint> printList = new List<CpDishPrint>();

                if (!string.IsNullOrWhiteSpace(dishnoes))
                {
                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#2.1】");
                    string sql1 = $@"select * from selrofen_cp_dish_print where ch_dishno in ({dishnoes})";
                    printList = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CpDishPrint>(sql1).ToList();
                }
                // The whole settings list is serialized into the log on every call.
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#3】。selrofen_cp_dish_print：{JsonConvert.SerializeObject(printList)}");
                try
                {
                    if (isContainsLSC)
                    {
                        EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#4】");
                        foreach (var temp in listDish)
                        {
                            if (temp.ChDishno.Trim().ToLower() == "lsc99" && !string.IsNullOrWhiteSpace(temp.LscSeriesNo))
                            {
                                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#5】");
                                // Same series lookup as in GetCurrentOrderCp, except that a row
                                // qualifies through its out settings: out slots in mode '1' or
                                // out-area slots in mode '2'.
                                string sql = $@"   select a.*
                                                            from   selrofen_cp_dish_print a
                                                                    inner join selrofen_bt_dish b on trim(a.ch_dishno) = trim(b.ch_dishno)
                                                            where  b.ch_seriesno = '{EscapeSqlText(temp.LscSeriesNo)}' 
                                                                    and (      (a.ch_outmode = '1' and  (a.int_outid1 > 0 or a.int_outid2 > 0 or a.int_outid3 > 0) )
                                                                            or (a.ch_outmode = '2' and  (a.int_areaout1 > 0 or a.int_areaout2 > 0 or a.int_areaout3 > 0) )
                                                                        )
                                                            order by b.ch_dishno
                                                            limit 1 ";
                                CpDishPrint cp = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CpDishPrint>(sql).FirstOrDefault();
                                if (printList == null)
                                {
                                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#6】");
                                    printList = new List<CpDishPrint>();
                                }
                                if (cp != null)
                                {
                                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#7】{JsonConvert.SerializeObject(cp)}");
                                    cp.Dishno = temp.ChDishno;
                                    printList.Add(cp);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogs($@"区域厨打：临时菜方案发生异常！{ex.ToString()}");
                }

                // Without settings, nothing is returned; unlike GetCurrentOrderCp, there is no
                // list of unprinted lines to fill.
                if (printList == null || printList.Count == 0)
                {
                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#8】");
                    return listSource;
                }

                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#8.1】{JsonConvert.SerializeObject(printList)}");
                string mealType = "3";

                if (ClientConfig.Current.SaleMode.ToLower().Equals("table"))
                {
                    mealType = "2";
                }
                else if (ClientConfig.Current.SaleMode.ToLower().Equals("pos"))
                {
                    mealType = "1";
                }
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#8.2】");
                var areaList = GetAllCpArea();
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#8.3】");
                var cpList = QueryCpProject();
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#8.4】");
                var bttablelist = (_CpProjectRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<DiningTable>(@"select * from selrofen_bt_table", CommandType.Text).ToList());
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#8.5】");
                foreach (var item in listDish)
                {
                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#8.6】");
                    // Unlike GetCurrentOrderCp, this match ignores case as well as surrounding
                    // spaces, so settings stored as 'a01' apply to a line coded 'A01'.
                    var print = printList.Find(x => x.Dishno.Trim().ToLower() == item.ChDishno.Trim().ToLower());
                    if (print == null)
                    {
                        EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#8.7】");
                        continue;
                    }
                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#9】");
                    // Same sale-mode filter as for kitchen printing, applied to Outmode '0' and
                    // KPrintSaleMode.
                    if (print.Outmode == "0" || (print.KPrintSaleMode != "3" && print.KPrintSaleMode != mealType))
                    {
                        EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#10】");
                        continue;
                    }
                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#11.1】");
                    bool fitDish = false;
                    bool fitDish2 = false;
                    bool fitDish3 = false;

                    // Each out slot adds a clone carrying the line's fields and the dish's
                    // FdOutprintFlag. TypeNo is not set, so SaveProjectData's type grouping sees
                    // whatever TypeNo the cloned project already carries.
                    if (print.Outmode == "1")//设定出品模式为按品项出品
                    {
                        EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#11】");
                        if (print.Outid1 > 0)
                        {
                            var use = cpList.Find(x => x.Id == print.Outid1);
                            if (use != null)
                            {
                                var usec = ClientConfig.Current.CloneSingle<CpProjectModel>(use);
                                usec.DishNo = item.ChDishno.Trim();
                                usec.SeriesNo = item.Dish == null ? "" : item.Dish.ChSeriesno;
                                usec.IntId = item.IntId.ToString();
                                usec.Spec = item.VchSpec;
                                usec.KPrintSaleMode = print.KPrintSaleMode;
                                usec.FdOutprintFlag = print.FdOutprintFlag;
                                fitDish = true;
                                listSource.Add(usec);
                            }
                        }
                        if (print.Outid2 > 0)
                        {
                            var use = cpList.Find(x => x.Id == print.Outid2);
                            if (use != null)
                            {
                                var usec = ClientConfig.Current.CloneSingle<CpProjectModel>(use);
                                usec.DishNo = item.ChDishno.Trim();
                                usec.SeriesNo = item.Dish == null ? "" : item.Dish.ChSeriesno;
                                usec.IntId = item.IntId.ToString();
                                usec.Spec = item.VchSpec;
                                usec.KPrintSaleMode = print.KPrintSaleMode;
                                usec.FdOutprintFlag = print.FdOutprintFlag;
                                fitDish2 = true;
                                listSource.Add(usec);
                            }
                        }
                        if (print.Outid3 > 0)
                        {
                            var use = cpList.Find(x => x.Id == print.Outid3);
                            if (use != null)
                            {
                                var usec = ClientConfig.Current.CloneSingle<CpProjectModel>(use);
                                usec.DishNo = item.ChDishno.Trim();
                                usec.SeriesNo = item.Dish == null ? "" : item.Dish.ChSeriesno;
                                usec.IntId = item.IntId.ToString();
                                usec.Spec = item.VchSpec;
                                usec.KPrintSaleMode = print.KPrintSaleMode;
                                usec.FdOutprintFlag = print.FdOutprintFlag;
                                fitDish3 = true;
                                listSource.Add(usec);
                            }
                        }

                        if (!fitDish && !fitDish2 && !fitDish3)
                        {
                            continue;
                        }
                    }
                    else if (print.Outmode == "2")//设定出品模式为按区域出品
                    {
                        // Out-area mode uses the same area detail table and table lookup as
                        // kitchen area mode, but Areano, AreaProjectid and AreaProjectName are not
                        // set on these entries.
                        EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#12】");
                        if (print.Areaout1 > 0)
                        {
                            EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#13】");
                            var area = areaList.Find(x => x.IntAreaid == print.Areaout1);
                            if (area != null)
                            {
                                var detailList = GetCpAreaDetail(area.IntAreaid);

                                var table = bttablelist.Find(x => x.Tableno == item.ChTableno);
                                var extDish = detailList.Find(x => x.AreaNo == (item.ChTableno == "Q000" ? "Q1" : (table == null ? "Q1" : table.Areano)));
                                if (extDish != null && extDish.IntId > 0)
                                {
                                    EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#14】");
                                    var cpdish = cpList.Find(x => x.Id == extDish.IntId);


                                    if (cpdish != null)
                                    {
                                        EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#15】");
                                        var usec = ClientConfig.Current.CloneSingle<CpProjectModel>(cpdish);

                                        usec.DishNo = item.ChDishno.Trim();
                                        usec.SeriesNo = item.Dish == null ? "" : item.Dish.ChSeriesno;
                                        usec.IntId = item.IntId.ToString();
                                        usec.Spec = item.VchSpec;
                                        usec.KPrintSaleMode = print.KPrintSaleMode;
                                        usec.FdOutprintFlag = print.FdOutprintFlag;
                                        fitDish = true;
                                        listSource.Add(usec);
                                    }
                                }
                            }
                        }

                        if (print.Areaout2 > 0)
                        {
                            EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#16】");
                            var area = areaList.Find(x => x.IntAreaid == print.Areaout2);
                            if (area != null)
                            {
                                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#17】");
                                var detailList = GetCpAreaDetail(area.IntAreaid);

                                var table = bttablelist.Find(x => x.Tableno == item.ChTableno);
                                var extDish = detailList.Find(x => x.AreaNo == (item.ChTableno == "Q000" ? "Q1" : (table == null ? "Q1" : table.Areano)));
                                if (extDish != null && extDish.IntId > 0)
                                {
                                    var cpdish = cpList.Find(x => x.Id == extDish.IntId);
                                    if (cpdish != null)
                                    {
                                        var usec = ClientConfig.Current.CloneSingle<CpProjectModel>(cpdish);

                                        usec.DishNo = item.ChDishno.Trim();
                                        usec.SeriesNo = item.Dish == null ? "" : item.Dish.ChSeriesno;
                                        usec.IntId = item.IntId.ToString();
                                        usec.Spec = item.VchSpec;
                                        usec.KPrintSaleMode = print.KPrintSaleMode;
                                        usec.FdOutprintFlag = print.FdOutprintFlag;
                                        fitDish2 = true;
                                        listSource.Add(usec);
                                    }
                                }
                            }
                        }

                        if (print.Areaout3 > 0)
                        {
                            EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#18】");
                            var area = areaList.Find(x => x.IntAreaid == print.Areaout3);
                            if (area != null)
                            {
                                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#19】");
                                var detailList = GetCpAreaDetail(area.IntAreaid);
                                var table = bttablelist.Find(x => x.Tableno == item.ChTableno);
                                var extDish = detailList.Find(x => x.AreaNo == (item.ChTableno == "Q000" ? "Q1" : (table == null ? "Q1" : table.Areano)));
                                if (extDish != null && extDish.IntId > 0)
                                {
                                    var cpdish = cpList.Find(x => x.Id == extDish.IntId);
                                    if (cpdish != null)
                                    {
                                        var usec = ClientConfig.Current.CloneSingle<CpProjectModel>(cpdish);

                                        usec.DishNo = item.ChDishno.Trim();
                                        usec.SeriesNo = item.Dish == null ? "" : item.Dish.ChSeriesno;
                                        usec.IntId = item.IntId.ToString();
                                        usec.Spec = item.VchSpec;
                                        usec.KPrintSaleMode = print.KPrintSaleMode;
                                        usec.FdOutprintFlag = print.FdOutprintFlag;
                                        fitDish3 = true;
                                        listSource.Add(usec);
                                    }
                                }
                            }
                        }


                        if (!fitDish && !fitDish2 && !fitDish3)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // An Outmode other than '0', '1' or '2' skips the line without any log
                        // entry.
                        continue;
                    }
                }
                return listSource;
            }
            catch (Exception ex)
            {
                EVMETOR.Middleware.Logger.WriteKitchenPrintLogsStep($"【出品步骤--#999】{ex.ToString()}");
                return new List<CpProjectModel>();
            }
        }


        //入库cp_u表
        public bool SaveProjectData(string printType, List<CpProjectModel> listCp, List<OrderDishModel> listDish, OrderMasterModel Order)
        {
            // Writes print jobs for the resolved projects into the job header, detail and memo
            // tables, and returns true at once when either list is empty. Entries are grouped by
            // project Id, the project's BillType decides how each group is split into jobs, and
            // each job gets the next flow id.
            if (listDish.Count == 0 || listCp.Count == 0) return true;

            var listParent = new List<EVMETOR.Middleware.Entities.Sys.UCp>();
            var listChild = new List<EVMETOR.Middleware.Entities.Sys.UCpDetail>();
            var listMemo = new List<EVMETOR.Middleware.Entities.Sys.CpOrderdishMemo>();
            ArrayList listDishno, listTypeno;

            // This helper uses GlobalConfig's connection string, separate from the local
            // repository. Every insert below runs inside its transaction, so a failure leaves none
            // of them stored.
            using (PGSqlHelper helper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings))
            {
                helper.BeginTransaction();
                helper.ReNameParams = true;

                try
                {
                    EntityMapping mapping = EntityMappingCollection.Mappings[typeof(EVMETOR.Middleware.Entities.Sys.UCp).FullName];
                    EntityMapping mappingChild = EntityMappingCollection.Mappings[typeof(EVMETOR.Middleware.Entities.Sys.UCpDetail).FullName];
                    EntityMapping mappingMemo = EntityMappingCollection.Mappings[typeof(EVMETOR.Middleware.Entities.Sys.CpOrderdishMemo).FullName];

                    var listEmps = helper.Query<SysEmp>("select vch_empno,vch_empname from selrofen_sys_emp").ToList();
                    // Flow ids continue from the highest one stored. Each job increments flowID
                    // before using it, so with a stored maximum of 40 the first new job gets 41.
                    int flowID = helper.ExecuteScalar<int>("select max(int_flowid) from selrofen_u_cp");
                    // Distinct keeps first-seen order, so projects are processed in the order
                    // their entries appear in listCp.
                    var projectIds = listCp.Select(x => x.Id).Distinct().ToList();

                    foreach (int projectid in projectIds)
                    {
                        listDishno = new ArrayList();
                        listTypeno = new ArrayList();
                        var projectData = listCp.FindAll(x => x.Id == projectid);

                        if (projectData.Count == 0)
                        {
                            continue;
                        }
                        // The first entry of the group supplies the project fields of the header
                        // template: area, name, space, id and area project. Bill, table, memo,
                        // person and order date come from Order.Tables[0], so the order must have
                        // at least one table.
                        var project = projectData[0];
                        EVMETOR.Middleware.Entities.Sys.UCp ucp = new EVMETOR.Middleware.Entities.Sys.UCp();
                        ucp.FlowID = flowID;
                        ucp.Amount = 0;
                        ucp.Areaname = project.Areaname;
                        ucp.Areano = project.Areano;
                        ucp.Billno = Order.Tables[0].Billno;
                        ucp.Dinner = 1;
                        ucp.Finishflag = "Y";
                        ucp.Flag = "0";
                        ucp.Getfoodno = Order.GetFoodNo;
                        ucp.Memo = Order.Tables[0].Memo;
                        ucp.Name = project.ProjectName;
                        ucp.Operdate = System.DateTime.Now;
                        ucp.OperID = Order.OperID;
                        ucp.Orderdate = Order.Tables[0].DtOperdate;
                        ucp.Person = Order.Tables[0].Person;
                        ucp.PrintId = project.Id;
                        ucp.ProjectAreaId = project.AreaProjectid;
                        ucp.ProjectAreaName = project.AreaProjectName;
                        ucp.Space = project.Space;
                        ucp.Tablename = Order.Tables[0].TableName;
                        ucp.Tableno = Order.Tables[0].TableNo;
                        ucp.Type = printType;

                        // Opername is set only when OperID matches an employee number; otherwise
                        // it keeps its default.
                        var vipname = listEmps.Find(x => x.Empno == ucp.OperID);
                        if (vipname != null)
                        {
                            ucp.Opername = vipname.Empname;
                        }

                        foreach (var item in projectData)
                        {
                            // BillType '1' gives one job per entry. Each entry gets a fresh flow
                            // id, a cloned header, one detail row with Id 1, and an Amount from
                            // that dish's cost. An entry whose line is not found in listDish adds
                            // nothing but still uses up a flow id.
                            if (project.BillType == "1")
                            {
                                flowID += 1;
                                var useucp = ClientConfig.Current.CloneSingle<EVMETOR.Middleware.Entities.Sys.UCp>(ucp);
                                useucp.FlowID = flowID;
                                int i = 1;
                                // Entries point back to order lines through IntId text, which must
                                // equal the line's IntId.ToString().
                                var dish = listDish.Find(x => x.IntId.ToString() == item.IntId);
                                if (dish == null) continue;
                                {
                                    var child = new EVMETOR.Middleware.Entities.Sys.UCpDetail();
                                    child.Allowanceflag = dish.ChAllowanceflag;
                                    child.Billno = dish.ChBillno;
                                    child.Consult = dish.ChConsult;
                                    child.Dishname = dish.Dish == null ? "" : dish.Dish.VchDishname;
                                    child.Dishno = dish.ChDishno;
                                    child.English = dish.Dish == null ? "" : dish.Dish.VchEnglish;
                                    child.Faviurable = dish.ChFaviurable;
                                    child.FlowID = flowID;
                                    child.Id = i;
                                    child.Mcountflag = dish.ChMcountflag;
                                    child.Memo = dish.VchMemo;
                                    child.Num = dish.NumNum;
                                    child.Orderdate = dish.DtOperdate;
                                    child.Orderid = dish.IntId;
                                    child.Presentflag = dish.ChPresentflag;
                                    child.Price = dish.NumPrice;
                                    child.PriceAdd = dish.NumPriceAdd;
                                    child.Serice = dish.Dish == null ? "" : dish.Dish.ChSeriesName;
                                    child.Type = dish.Dish == null ? "" : dish.Dish.ChTypeName;
                                    child.Unit = dish.Dish == null ? "" : dish.Dish.UnitName;
                                    useucp.Amount = new List<OrderDishModel> { dish }.CalcuateCostAmount();

                                    if (dish.Memo != null && dish.Memo.Count > 0)
                                    {
                                        int j = 1;
                                        foreach (var memo in dish.Memo)
                                        {
                                            EVMETOR.Middleware.Entities.Sys.CpOrderdishMemo memo1 = new EVMETOR.Middleware.Entities.Sys.CpOrderdishMemo();
                                            memo1.Back = memo.NumBack;
                                            memo1.Flowid = flowID;
                                            memo1.Hand = memo.ChHand;
                                            // Each memo row shares its dish's flow id and detail
                                            // Id. PmId numbers the memos of that dish from 1, and
                                            // Type is '1' for memos and '2' otherwise.
                                            memo1.Id = child.Id;
                                            memo1.No = memo.ChNo;
                                            memo1.Num = memo.NumNum;
                                            memo1.PmId = j;
                                            memo1.PriceAdd = memo.NumPriceAdd;
                                            memo1.PrintMemo = memo.VchPrintMemo;
                                            memo1.Type = memo.IsMemo ? "1" : "2";
                                            listMemo.Add(memo1);
                                            j++;
                                        }
                                    }
                                    listParent.Add(useucp);
                                    listChild.Add(child);
                                    i++;
                                }
                            }
                            else if (project.BillType == "2")
                            {
                                // BillType '2' gives one job per TypeNo. The first entry of a type
                                // collects every entry of that type into one job, with detail Ids
                                // 1, 2 and so on, and listTypeno makes later entries of the same
                                // type skip. Example: types T1, T2, T1 give two jobs, the first
                                // holding both T1 lines.
                                if (listTypeno.Contains(item.TypeNo))
                                {
                                    continue;
                                }
                                flowID += 1;
                                int i = 1;
                                var useucp = ClientConfig.Current.CloneSingle<EVMETOR.Middleware.Entities.Sys.UCp>(ucp);
                                useucp.FlowID = flowID;
                                var usedishProject = projectData.FindAll(x => x.TypeNo == item.TypeNo);
                                var useDish = new List<OrderDishModel>();

                                foreach (var pro in usedishProject)
                                {
                                    var dish = listDish.Find(x => x.IntId.ToString() == pro.IntId);
                                    if (dish == null) continue;
                                    {
                                        useDish.Add(dish);
                                        var child = new EVMETOR.Middleware.Entities.Sys.UCpDetail();
                                        child.Allowanceflag = dish.ChAllowanceflag;
                                        child.Billno = dish.ChBillno;
                                        child.Consult = dish.ChConsult;
                                        child.Dishname = dish.Dish == null ? "" : dish.Dish.VchDishname;
                                        child.Dishno = dish.ChDishno;
                                        child.English = dish.Dish == null ? "" : dish.Dish.VchEnglish;
                                        child.Faviurable = dish.ChFaviurable;
                                        child.FlowID = flowID;
                                        child.Id = i;
                                        child.Mcountflag = dish.ChMcountflag;
                                        child.Memo = dish.VchMemo;
                                        child.Num = dish.NumNum;
                                        child.Orderdate = dish.DtOperdate;
                                        child.Orderid = dish.IntId;
                                        child.Presentflag = dish.ChPresentflag;
                                        child.Price = dish.NumPrice;
                                        child.PriceAdd = dish.NumPriceAdd;
                                        child.Serice = dish.Dish == null ? "" : dish.Dish.ChSeriesName;
                                        child.Type = dish.Dish == null ? "" : dish.Dish.ChTypeName;
                                        child.Unit = dish.Dish == null ? "" : dish.Dish.UnitName;
                                        useucp.Amount = new List<OrderDishModel> { dish }.CalcuateCostAmount();
                                        listChild.Add(child);
                                        i++;

                                        if (dish.Memo != null && dish.Memo.Count > 0)
                                        {
                                            int j = 1;
                                            foreach (var memo in dish.Memo)
                                            {
                                                EVMETOR.Middleware.Entities.Sys.CpOrderdishMemo memo1 = new EVMETOR.Middleware.Entities.Sys.CpOrderdishMemo();
                                                memo1.Back = memo.NumBack;
                                                memo1.Flowid = flowID;
                                                memo1.Hand = memo.ChHand;
                                                memo1.Id = child.Id;
                                                memo1.No = memo.ChNo;
                                                memo1.Num = memo.NumNum;
                                                memo1.PmId = j;
                                                memo1.PriceAdd = memo.NumPriceAdd;
                                                memo1.PrintMemo = memo.VchPrintMemo;
                                                memo1.Type = memo.IsMemo ? "1" : "2";
                                                listMemo.Add(memo1);
                                                j++;
                                            }
                                        }
                                    }
                                }
                                // Amount ends as the cost of all lines collected for the job; the
                                // per-line values assigned inside the loop are replaced here.
                                useucp.Amount = useDish.CalcuateCostAmount();
                                listParent.Add(useucp);
                                listTypeno.Add(item.TypeNo);
                            }
                            else if (project.BillType == "3")
                            {
                                // BillType '3' groups the same way by SeriesNo, tracked in
                                // listDishno. Both tracking lists are reset for each project.
                                if (listDishno.Contains(item.SeriesNo))
                                {
                                    continue;
                                }
                                flowID += 1;
                                int i = 1;
                                var useucp = ClientConfig.Current.CloneSingle<EVMETOR.Middleware.Entities.Sys.UCp>(ucp);
                                useucp.FlowID = flowID;
                                var usedishProject = projectData.FindAll(x => x.SeriesNo == item.SeriesNo);
                                var useDish = new List<OrderDishModel>();
                                foreach (var pro in usedishProject)
                                {
                                    var dish = listDish.Find(x => x.IntId.ToString() == pro.IntId);
                                    if (dish == null) continue;
                                    {
                                        useDish.Add(dish);
                                        var child = new EVMETOR.Middleware.Entities.Sys.UCpDetail();
                                        child.Allowanceflag = dish.ChAllowanceflag;
                                        child.Billno = dish.ChBillno;
                                        child.Consult = dish.ChConsult;
                                        child.Dishname = dish.Dish == null ? "" : dish.Dish.VchDishname;
                                        child.Dishno = dish.ChDishno;
                                        child.English = dish.Dish == null ? "" : dish.Dish.VchEnglish;
                                        child.Faviurable = dish.ChFaviurable;
                                        child.FlowID = flowID;
                                        child.Id = i;
                                        child.Mcountflag = dish.ChMcountflag;
                                        child.Memo = dish.VchMemo;
                                        child.Num = dish.NumNum;
                                        child.Orderdate = dish.DtOperdate;
                                        child.Orderid = dish.IntId;
                                        child.Presentflag = dish.ChPresentflag;
                                        child.Price = dish.NumPrice;
                                        child.PriceAdd = dish.NumPriceAdd;
                                        child.Serice = dish.Dish == null ? "" : dish.Dish.ChSeriesName;
                                        child.Type = dish.Dish == null ? "" : dish.Dish.ChTypeName;
                                        child.Unit = dish.Dish == null ? "" : dish.Dish.UnitName;
                                        useucp.Amount = new List<OrderDishModel> { dish }.CalcuateCostAmount();
                                        listChild.Add(child);
                                        i++;

                                        if (dish.Memo != null && dish.Memo.Count > 0)
                                        {
                                            int j = 1;
                                            foreach (var memo in dish.Memo)
                                            {
                                                EVMETOR.Middleware.Entities.Sys.CpOrderdishMemo memo1 = new EVMETOR.Middleware.Entities.Sys.CpOrderdishMemo();
                                                memo1.Back = memo.NumBack;
                                                memo1.Flowid = flowID;
                                                memo1.Hand = memo.ChHand;
                                                memo1.Id = child.Id;
                                                memo1.No = memo.ChNo;
                                                memo1.Num = memo.NumNum;
                                                memo1.PmId = j;
                                                memo1.PriceAdd = memo.NumPriceAdd;
                                                memo1.PrintMemo = memo.VchPrintMemo;
                                                memo1.Type = memo.IsMemo ? "1" : "2";
                                                listMemo.Add(memo1);
                                                j++;
                                            }
                                        }
                                    }
                                }
                                useucp.Amount = useDish.CalcuateCostAmount();
                                listParent.Add(useucp);
                                listDishno.Add(item.SeriesNo);
                            }
                            else if (project.BillType == "4")
                            {
                                // BillType '4' puts every entry of the project into a single job
                                // and then breaks out of the entry loop, so the project yields one
                                // job. A BillType other than '1' to '4' yields no job for that
                                // project.
                                flowID += 1;
                                int i = 1;
                                var useucp = ClientConfig.Current.CloneSingle<EVMETOR.Middleware.Entities.Sys.UCp>(ucp);
                                useucp.FlowID = flowID;
                                var useDish = new List<OrderDishModel>();
                                foreach (var pro in projectData)
                                {
                                    var dish = listDish.Find(x => x.IntId.ToString() == pro.IntId);
                                    if (dish == null) continue;
                                    {
                                        useDish.Add(dish);
                                        var child = new EVMETOR.Middleware.Entities.Sys.UCpDetail();
                                        child.Allowanceflag = dish.ChAllowanceflag;
                                        child.Billno = dish.ChBillno;
                                        child.Consult = dish.ChConsult;
                                        child.Dishname = dish.Dish == null ? "" : dish.Dish.VchDishname;
                                        child.Dishno = dish.ChDishno;
                                        child.English = dish.Dish == null ? "" : dish.Dish.VchEnglish;
                                        child.Faviurable = dish.ChFaviurable;
                                        child.FlowID = flowID;
                                        child.Id = i;
                                        child.Mcountflag = dish.ChMcountflag;
                                        child.Memo = dish.VchMemo;
                                        child.Num = dish.NumNum;
                                        child.Orderdate = dish.DtOperdate;
                                        child.Orderid = dish.IntId;
                                        child.Presentflag = dish.ChPresentflag;
                                        child.Price = dish.NumPrice;
                                        child.PriceAdd = dish.NumPriceAdd;
                                        child.Serice = dish.Dish == null ? "" : dish.Dish.ChSeriesName;
                                        child.Type = dish.Dish == null ? "" : dish.Dish.ChTypeName;
                                        child.Unit = dish.Dish == null ? "" : dish.Dish.UnitName;
                                        useucp.Amount = new List<OrderDishModel> { dish }.CalcuateCostAmount();
                                        listChild.Add(child);
                                        i++;

                                        if (dish.Memo != null && dish.Memo.Count > 0)
                                        {
                                            int j = 1;
                                            foreach (var memo in dish.Memo)
                                            {
                                                EVMETOR.Middleware.Entities.Sys.CpOrderdishMemo memo1 = new EVMETOR.Middleware.Entities.Sys.CpOrderdishMemo();
                                                memo1.Back = memo.NumBack;
                                                memo1.Flowid = flowID;
                                                memo1.Hand = memo.ChHand;
                                                memo1.Id = child.Id;
                                                memo1.No = memo.ChNo;
                                                memo1.Num = memo.NumNum;
                                                memo1.PmId = j;
                                                memo1.PriceAdd = memo.NumPriceAdd;
                                                memo1.PrintMemo = memo.VchPrintMemo;
                                                memo1.Type = memo.IsMemo ? "1" : "2";
                                                listMemo.Add(memo1);
                                                j++;
                                            }
                                        }
                                    }
                                }
                                useucp.Amount = useDish.CalcuateCostAmount();
                                listParent.Add(useucp);
                                listDishno.Add(item.SeriesNo);
                                break;
                            }
                        }
                    }
                    // Headers are inserted first, then detail rows, then memos, one statement at a
                    // time through each mapping's InsertSql. Parameters are built by the local
                    // repository's GetParametersFromEntity.
                    if (listParent.Count > 0)
                    {
                        foreach (var item in listParent)
                        {
                            string strSql = mapping.InsertSql;
                            DbParameter[] paras = _CpProjectRepository.GetParametersFromEntity(item, strSql);
                            var result = helper.Execute(strSql, paras);

                        }
                    }

                    if (listChild.Count > 0)
                    {
                        foreach (var item in listChild)
                        {
                            string strSql = mappingChild.InsertSql;
                            DbParameter[] paras = _CpProjectRepository.GetParametersFromEntity(item, strSql);
                            helper.Execute(strSql, paras);
                        }
                    }

                    if (listMemo.Count > 0)
                    {
                        foreach (var item in listMemo)
                        {
                            string strSql = mappingMemo.InsertSql;
                            DbParameter[] paras = _CpProjectRepository.GetParametersFromEntity(item, strSql);
                            helper.Execute(strSql, paras);
                        }
                    }
                    // The commit happens only after every insert has succeeded. Any exception
                    // aborts the whole transaction, is logged, and gives false.
                    helper.CompleteTransaction();
                }
                catch (Exception ex)
                {
                    helper.AbortTransaction();
                    EVMETOR.Middleware.Logger.Error(ex, true);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Records one reason per order line and project in abnormal_kitchen. For each line, a
        /// DELETE of any earlier row with the same bill, table, line id and project_id comes before
        /// an INSERT with the reason, so only the newest reason remains. projectId is -999 when the
        /// caller gives none.
        /// </summary>
        public bool SavePrintAbnormalReason(OrderMasterModel model = null, List<OrderDishModel> listDish = null, string reason = "", int projectId = -999)
        {
            StringBuilder sql = new StringBuilder();
            // When listDish is given, even if empty, only its lines are written and the method
            // returns from this block, so model is ignored.
            if (listDish != null)
            {
                foreach (var t in listDish)
                {
                    sql.AppendFormat($@"DELETE FROM abnormal_kitchen WHERE ch_billno='{{0}}' AND ch_tableno='{{1}}' AND int_id={{2}} AND project_id={{3}};
                    INSERT INTO abnormal_kitchen (ch_billno,ch_tableno,int_id,project_id,print_abnormal_reason) VALUES ('{{0}}','{{1}}',{{2}},{{3}},'{{4}}');", EscapeSqlText(t.ChBillno), EscapeSqlText(t.ChTableno), t.IntId, projectId, EscapeSqlText(reason));
                }

                using (PGSqlHelper helper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings))
                {
                    try
                    {
                        helper.BeginTransaction();

                        // All statements, separated by semicolons, are sent in one Execute call
                        // inside the transaction. A failure aborts the transaction, is logged, and
                        // returns false.
                        helper.Execute(sql.ToString());

                        helper.CompleteTransaction();

                        return true;
                    }
                    catch (Exception ex)
                    {
                        helper.AbortTransaction();
                        EVMETOR.Middleware.Logger.Error(ex, true);
                        return false;
                    }
                }
            }

            // With neither listDish nor model there is nothing to write, and false is returned.
            if (model == null)
            {
                return false;
            }

            // Otherwise every dish of every table in the order is recorded with the same reason
            // and project id.
            foreach (var t in model.Tables)
            {
                foreach (var o in t.OrderDishes)
                {
                    sql.AppendFormat($@"DELETE FROM abnormal_kitchen WHERE ch_billno='{{0}}' AND ch_tableno='{{1}}' AND int_id={{2}} AND project_id={{3}};
                    INSERT INTO abnormal_kitchen (ch_billno,ch_tableno,int_id,project_id,print_abnormal_reason) VALUES ('{{0}}','{{1}}',{{2}},{{3}},'{{4}}');", EscapeSqlText(o.ChBillno), EscapeSqlText(o.ChTableno), o.IntId, projectId, EscapeSqlText(reason));
                }
            }

            using (PGSqlHelper helper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    helper.BeginTransaction();

                    helper.Execute(sql.ToString());

                    helper.CompleteTransaction();

                    return true;
                }
                catch (Exception ex)
                {
                    helper.AbortTransaction();
                    EVMETOR.Middleware.Logger.Error(ex, true);
                    return false;
                }
            }
        }

        /// <summary>
        /// 清除测试打印记录:测试打印以固定单号 Test00000000000 记在 abnormal_kitchen
        /// </summary>
        public bool ClearTestPrintHistoryData()
        {
            // Removes every abnormal_kitchen row filed under the test bill number, using the local
            // repository helper. Exceptions are logged and give false.
            try
            {
                _CpProjectRepository.DatabaseHelper.ExecuteNonQuery("DELETE FROM abnormal_kitchen WHERE ch_billno='Test00000000000'", CommandType.Text);
                return true;
            }
            catch (Exception ex)
            {
                EVMETOR.Middleware.Logger.Error(ex, true);
                return false;
            }
        }

        /// <summary>
        /// Builds a five-column table with one row per given project, in the given order, reporting
        /// whether test printing left a reason for that project.
        /// </summary>
        public DataTable GetTestPrintAbnormalReason(IList<CpProjectModel> projects)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("projectId", typeof(int)));
            dt.Columns.Add(new DataColumn("projectName", typeof(string)));
            dt.Columns.Add(new DataColumn("printerName", typeof(string)));
            dt.Columns.Add(new DataColumn("state", typeof(string)));
            dt.Columns.Add(new DataColumn("reason", typeof(string)));
            // Reasons are read only for the test bill and for the given project ids, joined with
            // commas.
            string sql = string.Format($@"SELECT project_id,print_abnormal_reason FROM abnormal_kitchen WHERE ch_billno='Test00000000000' AND project_id IN ({string.Join(",", projects.Select(p => p.Id).ToList())});");

            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "COALESCE");
            }
            DataTable values = _CpProjectRepository.DatabaseHelper.ExecuteQueryAsDataTable(sql);

            foreach (var p in projects)
            {
                // The first reason row whose project_id equals the project's Id is used.
                // Field<int> requires the column to come back as a 32-bit integer; otherwise the
                // cast throws.
                var row = values.AsEnumerable().FirstOrDefault(t => t.Field<int>("project_id") == p.Id);

                string reason = row != null ? row.Field<string>("print_abnormal_reason") : "";

                var newRow = dt.NewRow();

                newRow["projectId"] = p.Id;
                newRow["projectName"] = p.ProjectName;
                newRow["printerName"] = p.Printtruename;
                newRow["reason"] = reason;
                // A stored reason marks the project as failed (失败) and no stored reason marks it
                // as succeeded (成功), so the state depends only on whether abnormal_kitchen holds a
                // row for it.
                newRow["state"] = row == null ? "成功" : "失败";

                dt.Rows.Add(newRow);
            }
            return dt;
        }
    }
}
