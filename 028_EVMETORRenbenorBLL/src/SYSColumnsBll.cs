/*
 * Business layer for per-operator, per-form column settings, backed by one SYSColumnsDal instance.
 * Each query and change is forwarded to that instance, and Insert, Update and Delete succeed when
 * the data layer reports at least one affected row. DataRowToIEntity maps a settings row into a
 * t_sys_columns model.
 */
using System.Linq;
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class SYSColumnsBll : IBaseBll
    {
        /// <summary>
        /// One data-layer object per SYSColumnsBll instance, shared by every method.
        /// </summary>
        private SYSColumnsDal _dal = new SYSColumnsDal();

        /// <summary>
        /// 查询指定表ID的字段信息
        /// </summary>
        /// <param name="oper_id">操作员编号</param>
        /// <param name="frm_id">窗体编号</param>
        /// <param name="table_id">表ID</param>
        /// <returns></returns>
        public DataTable SelectTableColumn(string oper_id, string frm_id, int table_id)
        {
            return _dal.SelectTableColumn(oper_id, frm_id, table_id);
        }


        /// <summary>
        /// 根据参数，来获取字段名
        /// 限 t_rm_vip_info 和 query_sale_head两个表
        /// </summary>
        /// <param name="oper_id">操作员</param>
        /// <param name="frm_id">窗体ID</param>
        /// <param name="table_id">表ID</param>
        /// <returns>DataTable</returns>
        public DataTable GetExConditionCol(string oper_id, string frm_id, int table_id)
        {
            // Only oper_id and frm_id are passed on to the data layer.
            return _dal.GetExConditionCol(oper_id, frm_id);
        }

        /// <summary>
        /// 保存列设置（各项按列的顺序以逗号分隔）
        /// </summary>
        public void SaveTableColumn(string oper_id, string frm_id, int table_id, string frm_name,
            string col_id, string col_name, string col_visible, string col_print, string col_width)
        {
            _dal.SaveTableColumn(oper_id, frm_id, table_id, frm_name, col_id, col_name, col_visible, col_print, col_width);
        }

        /// <summary>
        /// 删除列设置（恢复默认）
        /// </summary>
        public void DeleteTableColumn(string oper_id, string frm_id, int table_id)
        {
            // Removing the stored settings for this operator, form and table leaves the defaults
            // in effect.
            _dal.DeleteTableColumn(oper_id, frm_id, table_id);
        }

        public DataTable GetDataByComSql(string sql)
        {
            return _dal.GetDataByComSql(sql);
        }
        #region

        public bool Exists(IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(IEntity entity)
        {
            // A positive affected-row count from the data layer means success.
            return _dal.Insert(entity) > 0;
        }

        public bool Update(IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }

        public bool Delete(IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }

        public DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        public IEntity DataRowToIEntity(DataRow row)
        {
            // Every column is read by name, so the row must contain all of them or the DataRow
            // indexer throws.
            t_sys_columns model = new t_sys_columns();
            model.frm_id = SIString.TryStr(row["frm_id"]);
            // table_id and both page sizes are converted to integers, while the column widths stay
            // as text.
            model.table_id = SIString.TryInt(row["table_id"]);
            model.oper_id = SIString.TryStr(row["oper_id"]);
            model.frm_name = SIString.TryStr(row["frm_name"]);
            model.oper_date = SIString.TryDateTime(row["oper_date"]);
            model.page_size = SIString.TryInt(row["page_size"]);
            model.def_page_size = SIString.TryInt(row["def_page_size"]);
            model.col_id = SIString.TryStr(row["col_id"]);
            model.col_order = SIString.TryStr(row["col_order"]);
            model.col_name = SIString.TryStr(row["col_name"]);
            model.col_flag = SIString.TryStr(row["col_flag"]);
            model.col_format = SIString.TryStr(row["col_format"]);
            model.col_defname = SIString.TryStr(row["col_defname"]);
            model.col_width = SIString.TryStr(row["col_width"]);
            model.col_defwidth = SIString.TryStr(row["col_defwidth"]);
            model.col_visible = SIString.TryStr(row["col_visible"]);
            model.col_defvisible = SIString.TryStr(row["col_defvisible"]);
            return model;

        }
        #endregion

    }
}
