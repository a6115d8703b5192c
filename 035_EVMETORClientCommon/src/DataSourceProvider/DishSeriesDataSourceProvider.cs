/*
 * Returns dish series for a bound control, split by the control's caption. A caption containing
 * "大类" gets the series with no ParentNo; any other caption gets the series that have one.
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
    /// 菜式系列数据源提供器
    /// 数据源为数据库中的菜式系列表
    /// </summary>
    public class DishSeriesDataSourceProvider
    {
        public object GetDataSource(Control control)
        {
            // The caption decides the filter, so a control that is not an IBindingControl gets
            // null and no service call is made.
            IBindingControl ctrl = control as IBindingControl;
            if (ctrl == null)
            {
                return null;
            }

            IDishService service = ServiceProxy.Create<IDishService>(ClientConfig.Current.ServerAddress);
            IList<DishSeriesModel> source = service.GetDishSeries();
            if (ctrl.Caption.Contains("大类"))
            {
                // A ParentNo of null or "" both count as top level.
                source = source.Where(s => string.IsNullOrEmpty(s.ParentNo)).ToList();
            }
            else
            {
                // Only series with a non-empty ParentNo remain, as a new list.
                source = source.Where(s => !string.IsNullOrEmpty(s.ParentNo)).ToList();
            }
            return source;
        }
    }
}
