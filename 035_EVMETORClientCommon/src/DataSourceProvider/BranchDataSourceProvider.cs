/*
 * Supplies branches as a control's data source, first appending each branch number in parentheses
 * to the company name.
 */
using System.Windows.Forms;

using EVMETOR.Win;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Stm;
using EVMETOR.Middleware;

namespace EVMETOR.Client.Common.DataSourceProvider
{
    /// <summary>
    /// 分店数据源提供器
    /// 数据源为数据库中的分店数据表
    /// </summary>
    public class BranchDataSourceProvider : IDataSourceProvider
    {
        public object GetDataSource(Control control)
        {
            ISystemInfoService service = ServiceProxy.Create<ISystemInfoService>();
            var list = service.GetBranches();
            foreach (var item in list)
            {
                // Example: company "East" with branch number "01" is shown as "East(01)"; the
                // change is made on the returned items.
                item.VchCompany = item.VchCompany + "(" + item.ChBranchno + ")";
            }
            return list;
        }
    }
}
