using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Device;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// 钱箱业务类
    /// </summary>
    public class CashBoxBll
    {
        /// <summary>
        /// 钱箱打开次数增加
        /// </summary>
        /// <param name="cashierId"></param>
        public void OpenCashBoxNumberAdd(string cashierId)
        {
            // The count is kept locally, one row per cashier.
            GConn.LocalDal.OpenCashBoxNumberAdd(cashierId);
        }

    }
}
