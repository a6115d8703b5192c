using EVMETOR.Mobile.Common.ServiceModel;

namespace EVMETOR.Mobile.Common.Services
{
    /// <summary>
    /// 账单查询接口
    /// </summary>
    public interface IBillService
    {
        /// <summary>
        /// 账单查询
        /// </summary>
        /// <param name="table">桌台编号</param>
        /// <returns></returns>
        ReturnModel BillQuery(TableManageTable table);

        /// <summary>
        /// 账单预打印
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        ReturnModel BillAdvancePrint(TableManageTable table);

        /// <summary>
        /// 桌台账单复制
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        ReturnModel TableBillCopy(TableManageChangeTable table);
    }
}
