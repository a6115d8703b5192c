/*
 * Holds a paged query and its results and reshapes them for a data grid. The SQL, parameter, order
 * and paging members are carried for callers; only the group, subtotal and result members are read
 * here. Both methods search Subtotal for the row whose first group column holds 合计 and build a
 * JSON footer from it, ToDataGridModel as an anonymous object and ToDataGridModelExport as an
 * ExportDataToModelDto.
 */
using EVMETOR.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// 分页查询模型
    /// </summary>
    [Serializable]
    public class PaginationQueryModel
    {
        /// <summary>
        /// 合计行标识
        /// </summary>
        public const string SUBTOTAL_ROW_FLAG = "IsSubtotalRow";

        /// <summary>
        /// 执行Sql
        /// </summary>
        public string SelectSql { get; set; }

        /// <summary>
        /// 执行Sql
        /// </summary>
        public string BeforeSelectSql { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        public IList<SqlParameter> Parameters { get; set; }

        /// <summary>
        /// 分组字段
        /// 如果是多级分组的话，用逗号分隔
        /// </summary>
        public string GroupField { get; set; }


        /// <summary>
        /// 分组字段集合
        /// </summary>
        public List<string> GroupFields { get; set; }

        /// <summary>
        /// 分组标题字段
        /// </summary>
        public string GroupTitleField { get; set; }

        /// <summary>
        /// 排序字段
        /// 如果是多级排序的话，用逗号分隔
        /// </summary>
        public string OrderByField { get; set; }

        /// <summary>
        /// 排序字段集合
        /// </summary>
        public List<string> OrderByFields { get; set; }

        /// <summary>
        /// 合计字段
        /// </summary>
        public IList<string> SubtotalFields { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 每页多少条
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int TotalRowCount { get; set; }

        /// <summary>
        /// 分页数据
        /// </summary>
        public DataTable PageData { get; set; }

        /// <summary>
        /// 小计数据
        /// </summary>
        public DataTable Subtotal { get; set; }

        /// <summary>
        /// 是否启用分页
        /// </summary>
        public bool EnablePagination { get; set; }

        /// <summary>
        /// Returns {rows, total} when showSummaryFooter is false; when true, returns {rows, total,
        /// footer} only if a total row exists, otherwise null. With a footer, Subtotal,
        /// SubtotalFields and GroupTitleField must be set.
        /// </summary>
        public object ToDataGridModel(bool showSummaryFooter)
        {
            object dataGridModel = null;
            if (showSummaryFooter)
            {
                // The filter column is GroupFields[0] when that list has entries, else the first
                // comma-separated name in GroupField: GroupField branch_no,item_no gives the
                // filter branch_no='合计'.
                var subtotalRow = Subtotal.Select(string.Format("{0}='{1}'", (GroupFields != null && GroupFields.Count > 0) ? GroupFields[0] : GroupField.Split(',')[0], "合计")).FirstOrDefault();
                if (subtotalRow != null)
                {
                    JObject objFooter = new JObject();
                    // Only the first comma-separated name of GroupTitleField carries the label.
                    objFooter[GroupTitleField.Split(',')[0]] = "合计：";
                    foreach (string subtotalField in this.SubtotalFields)
                    {
                        if (Subtotal.Columns.Contains(subtotalField))
                        {
                            // Each cell's text is parsed as JSON, so 12.50 becomes a number; blank
                            // cells become an empty string, and text that is not valid JSON makes
                            // JToken.Parse throw. Listed fields missing from Subtotal are skipped.
                            objFooter[subtotalField] = string.IsNullOrWhiteSpace(subtotalRow[subtotalField].ToString()) ? "" : JToken.Parse(subtotalRow[subtotalField].ToString());
                        }
                    }


                    dataGridModel = new { rows = PageData, total = TotalRowCount, footer = new object[] { objFooter } };
                }
            }
            else
            {
                dataGridModel = new { rows = PageData, total = TotalRowCount };
            }
            return dataGridModel;
        }

        public ExportDataToModelDto ToDataGridModelExport()
        {
            ExportDataToModelDto exportDataToModelDto = null;

            // Unlike ToDataGridModel, GroupTitleField is used whole, not split at
            // commas, and the footer row is always required.
            var subtotalRow = Subtotal.Select(string.Format("{0}='{1}'", (GroupFields != null && GroupFields.Count > 0) ? GroupFields[0] : GroupField.Split(',')[0], "合计")).FirstOrDefault();
            // No total row means a null result, not a DTO without a footer.
            if (subtotalRow != null)
            {
                JObject objFooter = new JObject();
                objFooter[GroupTitleField] = "合计：";
                foreach (string subtotalField in this.SubtotalFields)
                {
                    if (Subtotal.Columns.Contains(subtotalField))
                    {
                        // Same per-cell rule as the grid footer: JSON-parsed text, blanks as empty
                        // strings.
                        objFooter[subtotalField] = string.IsNullOrWhiteSpace(subtotalRow[subtotalField].ToString()) ? "" : JToken.Parse(subtotalRow[subtotalField].ToString());
                    }
                }

                // The footer is a one-item List<JObject> here rather than an object array.
                exportDataToModelDto = new ExportDataToModelDto { rows = PageData, total = TotalRowCount, footer = new List<JObject> { objFooter } };
            }

            return exportDataToModelDto;
        }
    }
}
