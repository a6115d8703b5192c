/*
 * Validates category rows for t_bd_item_cls. item_clsno must contain only ASCII letters and digits
 * and be at most 12 characters long, and item_clsname must not be blank. Each failure is added to
 * the end of the row's existing ErrorMsg text, so a single value can produce two messages.
 */
using System.Data;
using System.Text.RegularExpressions;
using EVMETOR.DataImport.Utils;

namespace EVMETOR.DataImport.Checkers
{
    [CheckData("t_bd_item_cls")]
    public class ItemClsChecker : IDataChecker
    {
        public void CheckData(DataRow row, DataColumn dc)
        {
            // Column names are compared ignoring case under the current culture; every other
            // column is left untouched.
            if (dc.ColumnName.Equals("item_clsno", System.StringComparison.CurrentCultureIgnoreCase))
            {
                Regex reg = new Regex("^[0-9a-zA-Z]*$");
                if (!reg.IsMatch(row[dc].ToString()))
                {
                    row["ErrorMsg"] = string.Format("{0} 错误数据：类别编号存在有非法字符。", row["ErrorMsg"].ToString());
                }
                if (row[dc].ToString().Length > 12)
                {
                    row["ErrorMsg"] = string.Format("{0} 类别编号长度不能超过12位。", row["ErrorMsg"].ToString());
                }
            }
            if (dc.ColumnName.Equals("item_clsname", System.StringComparison.CurrentCultureIgnoreCase))
            {
                // DBNull, empty and whitespace-only names all fail, and the message names the
                // column.
                if (string.IsNullOrWhiteSpace(row[dc].ToString()))
                {
                    row["ErrorMsg"] = string.Format("{0} 列：[{1}]不能为空。", row["ErrorMsg"].ToString(), dc.ColumnName);
                }
            }
        }
    }
}
