using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 操作员在各窗体表格上的列设置（t_sys_columns）
    /// </summary>
    public class SYSColumnsDal : EntityDal<t_sys_columns>
    {
        public SYSColumnsDal() : base("oper_id", "frm_id", "table_id", "col_id") { }

        /// <summary>
        /// 操作员在窗体某表格上的列，没有本人的设置时取默认（oper_id 为空）的
        /// </summary>
        public DataTable SelectTableColumn(string oper_id, string frm_id, int table_id)
        {
            SqlParameter[] parms = ColumnParms(oper_id, frm_id, table_id);
            DataTable dt = DBHelper.GetData("select * from t_sys_columns where oper_id = @oper_id and frm_id = @frm_id and table_id = @table_id order by col_order", parms);
            if (dt.Rows.Count == 0)
            {
                dt = DBHelper.GetData("select * from t_sys_columns where isnull(oper_id, '') = '' and frm_id = @frm_id and table_id = @table_id order by col_order",
                    ColumnParms(oper_id, frm_id, table_id));
            }
            return dt;
        }

        /// <summary>
        /// 窗体上可作为扩展查询条件的列（col_flag 为 1）
        /// </summary>
        public DataTable GetExConditionCol(string oper_id, string frm_id)
        {
            return DBHelper.GetData(@"select * from t_sys_columns where frm_id = @frm_id and col_flag = '1'
                                      and (oper_id = @oper_id or isnull(oper_id, '') = '') order by col_order",
                new SqlParameter("@frm_id", frm_id ?? string.Empty), new SqlParameter("@oper_id", oper_id ?? string.Empty));
        }

        /// <summary>
        /// 执行窗体给出的查询语句
        /// </summary>
        public DataTable GetDataByComSql(string sql)
        {
            return DBHelper.GetData(sql);
        }

        private static SqlParameter[] ColumnParms(string oper_id, string frm_id, int table_id)
        {
            return new[]
            {
                new SqlParameter("@oper_id", oper_id ?? string.Empty), new SqlParameter("@frm_id", frm_id ?? string.Empty),
                new SqlParameter("@table_id", table_id)
            };
        }
    }
}
