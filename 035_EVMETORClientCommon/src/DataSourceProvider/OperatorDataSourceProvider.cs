/*
 * Fetches the operator list from the system information service and returns it unchanged as a
 * control's data source.
 */
using System.Windows.Forms;

using EVMETOR.Win;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware;

namespace EVMETOR.Client.Common.DataSourceProvider
{
    /// <summary>
    /// 操作员数据源提供器
    /// 数据源为数据库中的操作员数据表
    /// </summary>
    public class OperatorDataSourceProvider : IDataSourceProvider
    {
        public object GetDataSource(Control control)
        {
            // The control argument plays no part in the result.
            ISystemInfoService service = ServiceProxy.Create<ISystemInfoService>();
            var list = service.GetOperators();
            return list;
        }
    }
}
