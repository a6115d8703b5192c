/*
 * Fetches the supplier list for the current client's branch from the configured server and returns
 * it unchanged as a control's data source.
 */
using System.Windows.Forms;

using EVMETOR.Win;
using EVMETOR.Middleware.Services.Stm;
using EVMETOR.Middleware;

namespace EVMETOR.Client.Common.DataSourceProvider
{
    /// <summary>
    /// 分店供应商数据源提供器
    /// 数据源为数据库中的分店供应商数据表
    /// </summary>
    public class BranchProviderDataSourceProvider : IDataSourceProvider
    {
        public object GetDataSource(Control control)
        {
            // The server address and branch number both come from ClientConfig.Current.
            IBranchProviderService service = ServiceProxy.Create<IBranchProviderService>(ClientConfig.Current.ServerAddress);
            var list = service.GetBranchProviderList(ClientConfig.Current.BranchNo);
            return list;
        }
    }
}
