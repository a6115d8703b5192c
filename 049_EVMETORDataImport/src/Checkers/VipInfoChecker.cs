/*
 * Registers a checker for t_rm_vip_info whose CheckData leaves every row and column unchanged.
 */
using System.Data;
using EVMETOR.DataImport.Utils;

namespace EVMETOR.DataImport.Checkers
{
    [CheckData("t_rm_vip_info")]
    public class VipInfoChecker : IDataChecker
    {
        public void CheckData(DataRow row, DataColumn dc)
        {
        }
    }
}
