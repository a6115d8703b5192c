/*
 * A single-method contract that returns a data source, typed as object, for a given control.
 */
using System.Windows.Forms;

namespace EVMETOR.Win
{
    /// <summary>
    /// 数据源提供器
    /// </summary>
    public interface IDataSourceProvider
    {
        object GetDataSource(Control control);
    }
}
