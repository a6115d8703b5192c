/*
 * Reads the cooking practices and paid add-ons available for a dish from the local item database,
 * and tells whether a dish has any dish-specific entries. GetDishMemo runs one dish-filtered query
 * for all practices and add-ons, each marked as linked to the dish or not. A second,
 * dish-independent query for every practice and add-on type is handed back through the ref
 * parameter. GetDishPrivateMemo only forwards to it. The SQL is written in SQLite form and adapted
 * for PostgreSQL by text replacement.
 */
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EVMETOR.Core;
using Newtonsoft.Json;
using Npgsql;
using System.Data.SQLite;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 品项做法BLL
    /// </summary>
    public class DishMemoService : IDishMemoService
    {
        //<summary>
		//品项做法Repository
		//</summary>
        private IRepository<OrderDishMemo> _dishMemoRepository = null;

        /// <summary>
        /// 构造
        /// </summary>
        public DishMemoService()
        {
            _dishMemoRepository = new LocalRepository<OrderDishMemo>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// 根据品项编号获取品项做法
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        public IList<CpMemoModel> GetDishMemo(string dishNo, ref IList<CpMemoTypeModel> memoTypes)
        {

            // The first half lists every practice whose type is not a whole-order memo. Because
            // that type test sits in WHERE, practices with no matching type row or a null
            // ch_sheetmemo are dropped too. The left join to selrofen_cp_dish_memo supplies a
            // dish-specific price and sets IsPrivate to 1 when a 做法 link exists for this dish;
            // otherwise the base price is used, so base 2.00 with link price 1.50 gives 1.50. The
            // second half lists all add-ons the same way through 加料 links, with IsMemo 0 plus
            // material, department and rate.
            string sql = @" SELECT  TRIM(a.ch_no) AS ChNo,                   --做法
                     TRIM(a.vch_print_memo) AS VchPrintMemo ,
                     TRIM(a.ch_typeno) AS ChTypeno,
                     ifnull(c.num_price,a.num_price) * 1.00 AS NumPrice,
                     TRIM(a.vch_spell) AS VchSpell,
                     TRIM(a.ch_qtyflag) AS ChQtyflag,
                     (CASE WHEN c.ch_dishno IS NULL THEN 0 ELSE 1 END) AS IsPrivate,
                     TRIM(a.vch_py) AS VchPy,
                     1 AS IsMemo,
                     '' AS MaterialNo, 
                     '' AS DeptNo,
                     0 *1.00 AS Rate,
                     c.ch_type as Type
                     FROM selrofen_cp_memo a 
                     LEFT JOIN selrofen_cp_memo_type b ON b.ch_typeno = a.ch_typeno
                     LEFT JOIN selrofen_cp_dish_memo c ON c.ch_memono = a.ch_no AND trim(c.ch_dishno) = @ch_dishno and c.ch_type='做法'
             WHERE b.ch_sheetmemo <> 'Y'
             UNION ALL
             SELECT  TRIM(e.ch_no) AS ChNo,                                 --加料
                TRIM(e.vch_print_memo) AS VchPrintMemo,
                TRIM(e.ch_typeno) AS ChTypeno,
                ifnull(f.num_price,e.num_price) * 1.00 AS NumPrice,
                TRIM(e.vch_spell) AS VchSpell,
                TRIM(e.ch_qtyflag) AS ChQtyflag,                
                (CASE WHEN f.ch_dishno IS NULL THEN 0 ELSE 1 END) AS IsPrivate, --是否关联品项，1：关联  0：未关联
                TRIM(e.vch_py) AS VchPy,
                0 AS IsMemo, 
                TRIM(e.ch_materialno) AS MaterialNo,
                TRIM(e.ch_deptno) AS DeptNo,
                e.num_rate *1.00 AS Rate,
                f.ch_type as Type
                FROM selrofen_cp_material e          
                LEFT JOIN selrofen_cp_dish_memo f ON f.ch_memono = e.ch_no AND trim(f.ch_dishno) = @ch_dishno and f.ch_type='加料'";
            DbParameter[] dbParameters = null;
            if (!ClientConfig.Current.IsSqlite)
            {
                // Only the function name differs between the dialects here, so every lowercase
                // ifnull becomes coalesce. The single parameter serves both halves of the UNION.
                sql = sql.Replace("ifnull", "coalesce");
                dbParameters  = new DbParameter[] {
                                 new NpgsqlParameter("@ch_dishno", dishNo.Trim())
                         };
            }
            else
            {
                dbParameters = new DbParameter[] {
                                 new SQLiteParameter("@ch_dishno", dishNo.Trim())
                         };
            }



            // dishNo is trimmed when building the parameter, so it must be non-null.
            IList<CpMemoModel> list = _dishMemoRepository.DatabaseHelper.ExecuteQueryAsList<CpMemoModel>(sql, CommandType.Text, dbParameters);

            // The type list does not depend on the dish. Practice types carry IsMemo 1 and their
            // multi-select flag, while add-on types carry IsMemo 0 and an empty multi-select flag,
            // matching the IsMemo values of the rows above.
            memoTypes = _dishMemoRepository.DatabaseHelper.ExecuteQueryAsList<CpMemoTypeModel>(@"
                select  a.ch_typeno AS ChTypeno,
                        a.vch_typename AS VchTypename,
                        a.ch_sheetmemo AS ChSheetmemo,
                        a.ch_multiselect AS ChMultiSelect, 1 AS IsMemo from selrofen_cp_memo_type a 
                UNION ALL 
                select  a.ch_typeno AS ChTypeno,
                        a.vch_typename AS VchTypename,
                        a.ch_sheetmemo AS ChSheetmemo,
                        '' AS ChMultiSelect, 0 AS IsMemo from selrofen_cp_material_type a", CommandType.Text);

            return list;
        }

        /// <summary>
        /// The kiosk's practice screen asks for the dish's memos under this name: every memo and
        /// add-on with IsPrivate marking those linked to the dish (its fixed "private" button),
        /// and all memo types, as GetDishMemo gives them.
        /// </summary>
        public IList<CpMemoModel> GetDishPrivateMemo(string dishNo, ref IList<CpMemoTypeModel> memoTypes)
        {
            return GetDishMemo(dishNo, ref memoTypes);
        }

        /// <summary>
        /// 判断品项是否存在独立做法
        /// </summary>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        public bool CheckDishExistsPrivatePractices(string dishNo)
        {
            // Returns true when the dish has at least one link row of either kind, practice or
            // add-on; COUNT yields 0 when none exist. dishNo is trimmed, so it must be non-null,
            // and it is sent as a non-Unicode string parameter.
            if (!ClientConfig.Current.IsSqlite)
            {
                object obj = _dishMemoRepository.DatabaseHelper.ExecuteQueryAsSingle(@"
                    SELECT COALESCE(COUNT(0), 0) FROM selrofen_cp_dish_memo 
                    WHERE trim(ch_dishno) = @ch_dishno", CommandType.Text, new DbParameter[] {
                        new NpgsqlParameter("ch_dishno", dishNo.Trim()) { DbType = DbType.AnsiString }
                    });
                return Convert.ToInt32(obj) > 0;
            }
            else
            {
                object obj = _dishMemoRepository.DatabaseHelper.ExecuteQueryAsSingle(@"
                SELECT ifnull(COUNT(0), 0) FROM selrofen_cp_dish_memo 
                WHERE trim(ch_dishno) = @ch_dishno", CommandType.Text, new DbParameter[] {
                        new SQLiteParameter("ch_dishno", dishNo.Trim()) { DbType = DbType.AnsiString }
                    });
                return Convert.ToInt32(obj) > 0;
            }
           
        }
    }
}
