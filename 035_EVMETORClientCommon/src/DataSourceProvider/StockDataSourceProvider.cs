/*
 * Fetches stock locations from the department service at the configured server address and returns
 * them unchanged as a control's data source.
 */
using System.Windows.Forms;

using EVMETOR.Win;
using EVMETOR.Middleware.Services.Stm;
using EVMETOR.Middleware;

namespace EVMETOR.Client.Common.DataSourceProvider
{
    /// <summary>
    /// 仓库数据源提供器
    /// 数据源为数据库中的经营部门表
    /// </summary>
    public class StockDataSourceProvider : IDataSourceProvider
    {
        public object GetDataSource(Control control)
        {
            ITSysDeptService service = ServiceProxy.Create<ITSysDeptService>(ClientConfig.Current.ServerAddress);
            var list = service.GetStocks();

            return list;
        }
    }
}
