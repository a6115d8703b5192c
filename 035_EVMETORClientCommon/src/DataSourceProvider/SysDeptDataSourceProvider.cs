/*
 * Fetches the department list from the department service and returns it unchanged as a control's
 * data source.
 */
using System.Windows.Forms;

using EVMETOR.Win;
using EVMETOR.Middleware.Services.Stm;
using EVMETOR.Middleware;

namespace EVMETOR.Client.Common.DataSourceProvider
{
    /// <summary>
    /// 部门数据源提供器
    /// 数据源为数据库中的经营部门表
    /// </summary>
    public class SysDeptDataSourceProvider : IDataSourceProvider
    {
        public object GetDataSource(Control control)
        {
            ITSysDeptService service = ServiceProxy.Create<ITSysDeptService>();
            var list = service.GetDepts();
            return list;
        }
    }
}
