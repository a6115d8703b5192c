/*
 * Returns material series for a bound control, split by the control's caption. A caption
 * containing "大类" gets the series with no ParentNo; any other caption gets the series that have
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Win;

namespace EVMETOR.Client.Common.DataSourceProvider
{
    /// <summary>
    /// 原料系列数据源提供器
    /// 数据源为数据库中的原料系列表
    /// </summary>
    public class MaterialSeriesDataSourceProvider : IDataSourceProvider
    {
        public object GetDataSource(Control control)
        {
            // Without an IBindingControl there is no caption to pick the filter, so null is
            // returned before the service is created.
            IBindingControl ctrl = control as IBindingControl;
            if (ctrl == null)
            {
                return null;
            }

            // No server address is passed here, unlike the dish series provider.
            IMaterialService service = ServiceProxy.Create<IMaterialService>();
            IList<MaterialSeriesModel> source = service.GetMaterialSeries();
            if (ctrl.Caption.Contains("大类"))
            {
                // A ParentNo of null or "" both count as top level.
                source = source.Where(s => string.IsNullOrEmpty(s.ParentNo)).ToList();
            }
            else
            {
                source = source.Where(s => !string.IsNullOrEmpty(s.ParentNo)).ToList();
            }
            return source;
        }
    }
}
