using System;

namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 列表列设置表：一个操作员在一个窗体的一个表格中的一列（显示名、宽度、顺序、是否显示、格式）及表格的分页大小
    /// </summary>
    [Serializable]
    public class t_sys_columns : BaseEntity
    {
        public string frm_id { get; set; }
        public int table_id { get; set; }
        public string frm_name { get; set; }
        public int page_size { get; set; }
        public int def_page_size { get; set; }
        public string col_id { get; set; }
        public string col_order { get; set; }
        public string col_name { get; set; }
        public string col_flag { get; set; }
        public string col_format { get; set; }
        public string col_defname { get; set; }
        public string col_width { get; set; }
        public string col_defwidth { get; set; }
        public string col_visible { get; set; }
        public string col_print { get; set; }
        public string col_defvisible { get; set; }
    }
}
