using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 采购单据：PO 采购订单、PI 进货、RT 退货、RO 暂退、YH 要货（主表 t_pm_sheet_master，明细 t_pm_sheet_detail）
    /// </summary>
    public class PMSheetMasterDal : SheetMasterDal<t_pm_sheet_master, t_pm_sheet_detail>
    {
    }
}
