/*
 * Supplies as a control's data source the employees whose Storeflag marks them for stock duties.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using EVMETOR.Win;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware;

namespace EVMETOR.Client.Common.DataSourceProvider
{
    /// <summary>
    /// 仓库管理员数据源提供器
    /// 数据源为数据库中的操作员数据表
    /// </summary>
    public class StockManagerDataSourceProvider : IDataSourceProvider
    {
        public object GetDataSource(Control control)
        {
            ISystemInfoService service = ServiceProxy.Create<ISystemInfoService>();
            // The match is exact and case-sensitive: "y" or " Y" is left out, and a null Storeflag
            // gives false.
            var list = service.GetEmps().Where(x => "Y".Equals(x.Storeflag)).ToList();
            return list;
        }
    }
}
