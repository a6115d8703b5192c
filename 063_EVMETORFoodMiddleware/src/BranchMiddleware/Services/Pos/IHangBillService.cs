/*
 * Manages hang bills: the maximum flow number, saving an operator's dish list with the bill number
 * handed back through ref, listing masters, reading one bill's dishes, and deleting by bill
 * number.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    public interface IHangBillService
    {
        int GetMaxHangBillFlow();
        bool SaveHangBill(string operId, IList<OrderDishModel> dishList,ref string hangBillNo);
        IList<HangBillModel> GetHangBillMaster();

        IList<OrderDishModel> GetHangBillDetail(string billNo);
        /// <summary>
        /// 删除挂单明细
        /// </summary>
        /// <param name="billNo"></param>
        /// <returns></returns>
        bool DeleteHangBill(string billNo);
    }
}
