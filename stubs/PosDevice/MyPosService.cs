// Stand-in for the till's take-out slip printing (MyPosService, not in the source): the slip's
// blocks (GPosDevice.MobileShopPrintData) go to the receipt printer, and with no printer attached
// (see GPosDevice) nothing is printed and the answer is the failure.
using System.Collections.Generic;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Client.Common
{
    public class MyPosService
    {
        /// <summary>
        /// Prints a take-out order's slip: there is no printer, so nothing prints; <paramref name="faild"/> says why.
        /// </summary>
        public bool TakeOutPrint(List<MobilePrintBlock> blocks, UTogoModel togo, OrderDishSettingModel setting, out string faild, bool isOpenCash)
        {
            faild = "小票打印机未连接";
            Logger.WriteWCT3Log($"外送单未打印(单号[{togo?.ChBillno}] {blocks?.Count ?? 0}份)");
            return false;
        }
    }
}
