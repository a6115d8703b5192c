using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSColumnsDal (table t_sys_columns, key frm_id,table_id,column_name)
    /// </summary>
    public class SYSColumnsDal : TableDal
    {
        public SYSColumnsDal()
            : base(typeof(t_sys_columns), "frm_id", "table_id", "oper_id", "col_id")
        {
        }

        /// <summary>
        /// 操作员在窗体一个表格中的列设置，按列顺序
        /// </summary>
        public DataTable SelectTableColumn(string oper_id, string frm_id, int table_id)
        {
            return DBHelper.GetData(@"select * from t_sys_columns
                                      where oper_id = @oper_id and frm_id = @frm_id and table_id = @table_id
                                      order by col_order",
                new SqlParameter("@oper_id", oper_id ?? string.Empty),
                new SqlParameter("@frm_id", frm_id ?? string.Empty),
                new SqlParameter("@table_id", table_id));
        }

        /// <summary>
        /// 可作为扩展查询条件的列（操作员在该窗体中设为显示的列）
        /// </summary>
        public DataTable GetExConditionCol(string oper_id, string frm_id)
        {
            return DBHelper.GetData(@"select distinct col_id, col_name from t_sys_columns
                                      where oper_id = @oper_id and frm_id = @frm_id and col_visible = '1'",
                new SqlParameter("@oper_id", oper_id ?? string.Empty),
                new SqlParameter("@frm_id", frm_id ?? string.Empty));
        }

        /// <summary>
        /// 执行调用方组好的查询语句
        /// </summary>
        public DataTable GetDataByComSql(string sql)
        {
            return DBHelper.GetData(sql);
        }
    }
}
