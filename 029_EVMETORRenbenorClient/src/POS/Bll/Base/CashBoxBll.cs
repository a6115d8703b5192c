/*
 * Raises by one the stored count of cash-drawer openings for the given cashier, passing the id
 * straight to the local data layer with no checks.
 */
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    /// <summary>
    /// 零售收银机表
    /// </summary>
    public class CashBoxBll
    {

        /// <summary>
        /// 打开钱箱次数增加一次
        /// </summary>
        /// <param name="cashierId"></param>
        public void OpenCashBoxNumberAdd(string cashierId)
        {
            GConn.LocalDal.OpenCashBoxNumberAdd(cashierId);
        }
    }
}
