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
        /// 保存操作员在窗体一个表格中的列设置：一行，各项按列的顺序以逗号分隔（FrmBase 读取的格式）
        /// </summary>
        public void SaveTableColumn(string oper_id, string frm_id, int table_id, string frm_name,
            string col_id, string col_name, string col_visible, string col_print, string col_width)
        {
            DeleteTableColumn(oper_id, frm_id, table_id);
            DBHelper.ExecuteSql(@"insert into t_sys_columns (oper_id, frm_id, table_id, frm_name, col_id, col_name, col_visible, col_print, col_width)
                                  values (@oper_id, @frm_id, @table_id, @frm_name, @col_id, @col_name, @col_visible, @col_print, @col_width)",
                new SqlParameter("@oper_id", oper_id ?? string.Empty),
                new SqlParameter("@frm_id", frm_id ?? string.Empty),
                new SqlParameter("@table_id", table_id),
                new SqlParameter("@frm_name", frm_name ?? string.Empty),
                new SqlParameter("@col_id", col_id),
                new SqlParameter("@col_name", col_name),
                new SqlParameter("@col_visible", col_visible),
                new SqlParameter("@col_print", col_print),
                new SqlParameter("@col_width", col_width));
        }

        /// <summary>
        /// 删除操作员在窗体一个表格中的列设置（恢复默认）
        /// </summary>
        public void DeleteTableColumn(string oper_id, string frm_id, int table_id)
        {
            DBHelper.ExecuteSql("delete from t_sys_columns where oper_id = @oper_id and frm_id = @frm_id and table_id = @table_id",
                new SqlParameter("@oper_id", oper_id ?? string.Empty),
                new SqlParameter("@frm_id", frm_id ?? string.Empty),
                new SqlParameter("@table_id", table_id));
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
