/*
 * Cleans item_no and item_subno values in t_bd_item_info rows by passing them through
 * RemoveSpecialCharacter, and adds no error messages.
 */
using System.Data;
using EVMETOR.DataImport.Utils;

namespace EVMETOR.DataImport.Checkers
{
    [CheckData("t_bd_item_info")]
    public class ItemInfoChecker : IDataChecker
    {
        public void CheckData(DataRow row, DataColumn dc)
        {
            // This is a substring test on the list, so a column named item or no also matches, not
            // only the two full names.
            if ("item_no,item_subno".IndexOf(dc.ColumnName, System.StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                row[dc] = row[dc].ToString().RemoveSpecialCharacter();
            }
        }
    }
}
