/*
 * Reads and updates how dishes use materials, with SQL run through a local repository's database
 * helper. GetDishMaterial combines each dish's main materials, with names and units, and its
 * non-main rows, each labelled '辅料汇总', in one UNION ALL. It then filters by spec in memory.
 * SaveDishMaterial changes only the department of existing rows. The two AutoDishWarn methods read
 * all main-material settings and the unprocessed order consumption rows. SQL built as text has its
 * quotes doubled by EscapeSql and, where it uses ifnull, that is rewritten to coalesce when the
 * database is not SQLite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.BaseData;
using AutoMapper;
using System.Data;
using System.Data.Common;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.PGSQLServer;

namespace EVMETOR.Client.Common.Business.BaseData
{
    public class DishMaterialService :IDishMaterialService, IDisposable
    {
        /// <summary>
        /// Repository on the same item data file; only its DatabaseHelper is used.
        /// </summary>
        private IRepository<DishMaterial> _dishMaterialService = null;
         /// <summary>
        /// 构造函数
        /// </summary>
        public DishMaterialService()
        {
            _dishMaterialService = new LocalRepository<DishMaterial>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 获取商品辅料
        /// </summary>
        /// <param name="dishNo">商品代码</param>
        /// <returns>辅料集合</returns>
        public IList<DishMaterialModel> GetDishMaterial(string dishNo,string spec="")
        {
            // The first branch inner-joins material and unit, so a main row whose material or unit
            // is missing is left out. The second branch takes non-main rows as they are, with Num
            // 0, MinRate 1.00 and empty unit fields. Only placeholder {0} appears in the text, so
            // spec never reaches the SQL.
            string sql = string.Format(@"SELECT   trim(a.ch_dishno) AS Dishno,   
                                 trim(a.ch_materialno) AS Materialno,   
                                 a.num_num AS Num,   
                                 a.num_amount AS Amount,   
                                 ifnull(a.ch_master,'N') AS Master,
                                 ifnull(a.ch_numtype,'N') AS Numtype,
	                             a.ch_deptno AS Deptno,
                                 b.vch_materialname AS MaterialNmae,
	                             b.ch_min_unitno AS MaterialUnitNo ,
	                             c.vch_material_unitname AS MaterialUnitName,
	                             ifnull(a.ch_reduce_flag,'N') AS ReduceFlag,
                                 ifnull(a.vch_spec,'') as Spec,
                                 b.num_min_rate as MinRate
                            FROM t_stbr_dish_material a,   
                                 t_stbr_material b ,
                                 t_stbr_material_unit c
                           WHERE ( trim(a.ch_materialno) = trim(b.ch_materialno)) AND (b.ch_min_unitno=c.ch_material_unitno) AND 
			                     ( a.ch_master = 'Y' ) and  
			                     ( TRIM(a.ch_dishno) = '{0}' ) "+
                        @"
                        Union all
                          Select trim(ch_dishno) AS Dishno,   
                                 trim(ch_materialno) AS Materialno,   
                                 0 AS Num,   
                                 num_amount AS Amount,   
                                 ifnull(ch_master,'N') AS Master,
                                 ifnull(ch_numtype,'N') AS Numtype,
		   	                     ch_deptno AS Deptno,
                                 '辅料汇总' AS MaterialNmae,   
                                 '' AS MaterialUnitNo,
                                 '' AS MaterialUnitName,
			                     ifnull(ch_reduce_flag,'N') AS ReduceFlag,
                                 ifnull(vch_spec,'') as Spec,
                                 1.00 as MinRate
                           FROM  t_stbr_dish_material
                           WHERE TRIM(ch_dishno) = '{0}' and ch_master = 'N' ",EscapeSql(dishNo.Trim()),spec.Trim());
            // Every ifnull in the text, in both branches, becomes coalesce for PostgreSQL.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            } 
            IList<DishMaterialModel> lst = _dishMaterialService.DatabaseHelper.ExecuteQueryAsList< DishMaterialModel>(sql, CommandType.Text);

            // An empty spec returns rows of all specs. Otherwise a row is kept only when its
            // trimmed Spec equals the trimmed spec, e.g. spec " L" keeps Spec "L".
            if (!string.IsNullOrEmpty(spec))
            {
                lst = lst.ToList().FindAll(x => x.Spec != null && x.Spec.Trim() == spec.Trim());
            }
            return lst;

        }
        /// <summary>
        /// 保存商品辅料信息
        /// </summary>
        /// <param name="lstDishMaterial">辅料集合</param>
        /// <returns>成功标志</returns>
        public bool SaveDishMaterial(List<DishMaterialModel> lstDishMaterial)
        {
            IDictionary<string, DbParameter[]> sqlParamsPair = new Dictionary<string, DbParameter[]>();
            foreach (var m in lstDishMaterial)
            {
                // A null Deptno writes '' rather than NULL. Dishno and Materialno must be
                // non-null, or Trim throws.
                string sql = string.Format("update t_stbr_dish_material set ch_deptno='{0}' where trim(ch_dishno)='{1}' and trim(ch_materialno)='{2}'", m.Deptno == null ? "" : EscapeSql(m.Deptno.Trim()),EscapeSql(m.Dishno.Trim()), EscapeSql(m.Materialno.Trim()));

                // Identical SQL strings collide as dictionary keys, so the same dish, material and
                // department twice in one list is written once.
                if (!sqlParamsPair.ContainsKey(sql))
                {
                    sqlParamsPair.Add(sql, null);
                }
            }
            // The distinct updates go to ExecuteNonQuery as one batch, and its result flag is
            // returned.
            bool result = _dishMaterialService.DatabaseHelper.ExecuteNonQuery(sqlParamsPair);
            return result;
        }
        /// <summary>
        /// 获取自动领料沽清用的菜品原料配置:所有商品的主料
        /// </summary>
        public List<DishMaterialModel> GetAllDishMaterialForAutoDishWarn()
        {
            // Uses coalesce directly with no rewrite, because both SQLite and PostgreSQL accept
            // it. Every dish is read, with no filter on dish number or spec.
            string sql = @"SELECT trim(a.ch_dishno) AS Dishno, trim(a.ch_materialno) AS Materialno, a.num_num AS Num, a.num_amount AS Amount,
                                  coalesce(a.ch_master,'N') AS Master, coalesce(a.ch_numtype,'N') AS Numtype, a.ch_deptno AS Deptno,
                                  coalesce(a.ch_reduce_flag,'N') AS ReduceFlag, coalesce(a.vch_spec,'') as Spec
                             FROM t_stbr_dish_material a
                            WHERE a.ch_master = 'Y'";
            return _dishMaterialService.DatabaseHelper.ExecuteQueryAsList<DishMaterialModel>(sql, CommandType.Text).ToList();
        }

        /// <summary>
        /// 获取待扣减口库存的菜品信息:尚未处理(ch_state 'N')的点菜耗料
        /// </summary>
        public List<OrderDishMaterialFlowModel> GetOrderdishMaterialFlowForAutoDishWarn()
        {
            // Only rows with ch_state 'N' are returned; this method does not change the state.
            string sql = "select * from t_st_orderdish_material where ch_state = 'N'";
            return _dishMaterialService.DatabaseHelper.ExecuteQueryAsList<OrderDishMaterialFlowModel>(sql, CommandType.Text).ToList();
        }
        public void Dispose()
        {
            // Same rule as the other services: the helper is disposed as a PGSqlHelper only when
            // ClientType is not "0".
            if (ClientConfig.Current.ClientType != "0")
            {
                (_dishMaterialService.DatabaseHelper as PGSqlHelper).Dispose();
            }
        }
    }
}
