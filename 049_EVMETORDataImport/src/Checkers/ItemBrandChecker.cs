/*
 * Validates the item_brand column of t_bd_item_brand rows. Each problem is added to the end of the
 * row's existing ErrorMsg text rather than thrown, so one value can collect more than one message
 * and the row must have an ErrorMsg column.
 */
using System.Data;
using System.Text.RegularExpressions;
using EVMETOR.DataImport.Utils;

namespace EVMETOR.DataImport.Checkers
{
    [CheckData("t_bd_item_brand")]
    public class ItemBrandChecker : IDataChecker
    {
        public void CheckData(DataRow row, DataColumn dc)
        {
            if (dc.ColumnName.Equals("item_brand", System.StringComparison.CurrentCultureIgnoreCase))
            {
                // Empty and DBNull values become an empty string and pass this test; a
                // seven-character code such as ABC1234 gets the length message.
                if (row[dc].ToString().Length > 6)
                {
                    row["ErrorMsg"] = string.Format("{0} 品牌编码不能超过6位！", row["ErrorMsg"].ToString());
                }
                // The star lets an empty code match; a code such as AB-1 fails and gets the
                // illegal-character message after any length message.
                Regex reg = new Regex("^[0-9a-zA-Z]*$");
                if (!reg.IsMatch(row[dc].ToString()))
                {
                    row["ErrorMsg"] = string.Format("{0} 错误数据：品牌编码存在有非法字符。", row["ErrorMsg"].ToString());
                }
            }
        }
    }
}
