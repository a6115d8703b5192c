using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 现金收支单（主表 t_fm_cash_master，明细 t_fm_cash_detail）
    /// </summary>
    public class FMCashMasterDal : SheetMasterDal<t_fm_cash_master, t_fm_cash_detail>
    {
    }
}
