using System.Collections.Generic;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;

namespace EVMETOR.Client.Common.Business.Sys
{
    /// <summary>
    /// The contract's forms: the print settings of dishes ("" : the items' settings, saved as
    /// SaveProject does; the "buchu" (补出) and 退菜 kinds are kept by no table of the branch, so
    /// they are refused), and the record of the kitchen prints, which the kitchen printer hands
    /// to the head office's service (服务端日志记录).
    /// </summary>
    public partial class CpDishPrintService
    {
        public bool SaveProject(List<CpDishPrintModel> project, string doType = "")
        {
            if (string.IsNullOrEmpty(doType))
                return SaveProject(project);
            Logger.WriteKitchenPrintLogs("打印设置[" + doType + "]：门店未保存此类设置");
            return false;
        }

        public bool SaveInsertOrderDishsPrint(List<OrderDishsPrintInsertInfo> list)
        {
            var server = ServiceProxy.Create<ICpDishPrintService>(ClientConfig.Current.ServerAddress);
            return server != null && server.SaveInsertOrderDishsPrint(list);
        }
    }
}
