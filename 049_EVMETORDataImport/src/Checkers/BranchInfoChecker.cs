/*
 * Flags a t_bd_branch_info row when its branch_no value, matched without regard to case, has fewer
 * than 4 characters.
 */
using System;

namespace EVMETOR.DataImport.Checkers
{
    [CheckData("t_bd_branch_info")]
    public class BranchInfoChecker : IDataChecker
    {
        public void CheckData(System.Data.DataRow row, System.Data.DataColumn dc)
        {
            if (dc.ColumnName.Equals("branch_no", StringComparison.CurrentCultureIgnoreCase))
            {
                //机构编码不能小于4位
                if (row[dc].ToString().Length < 4)
                {
                    // Earlier text is kept in front, so messages accumulate, and an empty or null
                    // cell is flagged as well.
                    row["ErrorMsg"] = string.Format("{0} 机构编码长度不能少于4位", row["ErrorMsg"].ToString());
                }
            }
        }
    }
}
