using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 批发单据：SO 批发订单、SS 批发出库、RI 批发退货（主表 t_wm_sheet_master，明细 t_wm_sheet_detail）
    /// </summary>
    public class WMSheetMasterDal : SheetMasterDal<t_wm_sheet_master, t_wm_sheet_detail>
    {
    }
}
